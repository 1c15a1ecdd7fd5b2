// Stands in for the CAD application's services to the drawing toolkit (its HostApplicationServices): its identity; files are found as the toolkit finds them.
using Teigha.DatabaseServices;

namespace IntelliCAD.ApplicationServices
{
	class HostServices : HostApplicationServices
	{
		public override string Product => (string)SystemVariables.Values["_PRODUCT"];
		public override string VersionString => (string)SystemVariables.Values["ICADVER"];
	}
}
