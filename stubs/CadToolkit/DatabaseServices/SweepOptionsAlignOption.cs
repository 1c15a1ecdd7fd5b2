// Stands in for the drawing toolkit's ways of aligning a swept profile (Teigha.DatabaseServices.SweepOptionsAlignOption).
namespace Teigha.DatabaseServices
{
	public enum SweepOptionsAlignOption
	{
		NoAlignment,
		AlignSweepEntityToPath,
		TranslateSweepEntityToPath,
		TranslatePathToSweepEntity
	}
}
