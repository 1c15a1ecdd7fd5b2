// Stands in for the toolkit's event data (Teigha.DatabaseServices.ProxyResurrectionCompletedEventArgs): proxies turned back into objects of an application.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void ProxyResurrectionCompletedEventHandler(object sender, ProxyResurrectionCompletedEventArgs e);

	public class ProxyResurrectionCompletedEventArgs : EventArgs
	{
		public string ApplicationName { get; internal set; }

		public ObjectIdCollection Ids { get; internal set; }
	}
}
