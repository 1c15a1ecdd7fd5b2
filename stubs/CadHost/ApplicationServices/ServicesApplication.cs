// Stands in for the CAD application's application object under its other name (IntelliCAD.ApplicationServices.Application):
// the same members as Core.Application, which it inherits.
namespace IntelliCAD.ApplicationServices
{
	public sealed class Application : Core.Application
	{
		Application()
		{
		}
	}
}
