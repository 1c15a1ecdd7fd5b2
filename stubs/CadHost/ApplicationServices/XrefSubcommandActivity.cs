// Stands in for the CAD application's stages of an external reference subcommand (IntelliCAD.ApplicationServices.XrefSubcommandActivity).
namespace IntelliCAD.ApplicationServices
{
	public enum XrefSubcommandActivity
	{
		Start,
		StartItem,
		EndItem,
		End,
		Aborted,
		StartXBindBlock,
		StartXBindSymbol
	}
}
