// Stands in for the toolkit's extended data (Teigha.DatabaseServices.DBObject): the data of one application.
using System.Linq;

namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		/// <summary>The application's group (its name first), or null when the object has none of it.</summary>
		public ResultBuffer GetXDataForApplication(string applicationName)
		{
			TypedValue[] group = xdata.FirstOrDefault(values => Equals(values[0].Value, applicationName));
			return group == null ? null : new ResultBuffer(group);
		}
	}
}
