// Stands in for the CAD application's services to the drawing toolkit (the host's HostApplicationServices).
using Teigha.DatabaseServices;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace IntelliCAD.DatabaseServices
{
	/// <summary>What the host tells the toolkit about itself; the host installs it at its start, with the active drawing as the working database.</summary>
	class HostServices : HostApplicationServices
	{
		public override string Product => (string)Application.GetSystemVariable("_PRODUCT");
		public override string VersionString => (string)Application.GetSystemVariable("ICADVER");
	}
}
