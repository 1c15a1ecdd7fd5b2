// Stands in for the drawing toolkit's lofted surface (Teigha.DatabaseServices.LoftedSurface).
namespace Teigha.DatabaseServices
{
	/// <summary>A surface through cross sections: it keeps the sections, the guides, the path and the options.</summary>
	public class LoftedSurface : Surface
	{
		Entity[] crossSections = new Entity[0], guides = new Entity[0];

		public Entity PathEntity { get; private set; }
		public LoftOptions LoftOptions { get; set; }
		public int NumberOfCrossSections => crossSections.Length;
		public int NumGuideCurves => guides.Length;
		public Entity[] CrossSections => (Entity[])crossSections.Clone();
		public Entity[] GuideCurves => (Entity[])guides.Clone();

		/// <summary>The options' closing of the loft.</summary>
		public bool Closed
		{
			get => LoftOptions?.Closed ?? false;
			set => LoftOptions = new LoftOptionsBuilder(LoftOptions) { Closed = value }.ToLoftOptions();
		}

		public void CreateLoftedSurface(Entity[] crossSectionCurves, Entity[] guideCurves, Entity pathCurve, LoftOptions loftOptions)
		{
			crossSections = crossSectionCurves ?? new Entity[0];
			guides = guideCurves ?? new Entity[0];
			PathEntity = pathCurve;
			LoftOptions = loftOptions;
		}
	}
}
