// Stands in for the drawing toolkit's lofted surface (Teigha.DatabaseServices.LoftedSurface).
namespace Teigha.DatabaseServices
{
	/// <summary>A surface through cross sections: it keeps the sections, the guides, the path and the options.</summary>
	public class LoftedSurface : Surface
	{
		Entity[] crossSections = new Entity[0], guides = new Entity[0];

		public Entity PathEntity { get; private set; }
		public LoftOptions LoftOptions { get; private set; }
		public int NumCrossSections => crossSections.Length;
		public int NumGuideCurves => guides.Length;

		public void CreateLoftedSurface(Entity[] crossSectionCurves, Entity[] guideCurves, Entity pathCurve, LoftOptions loftOptions)
		{
			crossSections = crossSectionCurves ?? new Entity[0];
			guides = guideCurves ?? new Entity[0];
			PathEntity = pathCurve;
			LoftOptions = loftOptions;
		}
	}
}
