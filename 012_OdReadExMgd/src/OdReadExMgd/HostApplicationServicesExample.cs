using System.Reflection;
using Teigha.DatabaseServices;

namespace ODASampleCommon
{
	/// <summary>
	/// The program's services to the toolkit: it names the toolkit it runs on, from the toolkit's assembly.
	/// </summary>
	public class HostApplicationServicesExample : HostApplicationServices
	{
		static readonly AssemblyName toolkit = typeof(HostApplicationServices).Assembly.GetName();

		public override string Product => toolkit.Name;

		public override string VersionString => toolkit.Version.ToString();
	}
}
