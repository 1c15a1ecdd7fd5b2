// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): the current entity settings,
// annotation scales and extents of the drawing.
using System.Linq;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		ObjectId celtype;
		ObjectContextManager objectContextManager;
		AnnotationScale cannoscale;

		/// <summary>The current entity linetype: ByLayer until another is set.</summary>
		public ObjectId Celtype
		{
			get => !celtype.IsNull || LinetypeTableId.IsNull || !((LinetypeTable)Find(LinetypeTableId)).Has("ByLayer") ? celtype : ((LinetypeTable)Find(LinetypeTableId))["ByLayer"];
			set => celtype = value;
		}

		/// <summary>The current entity colour and lineweight, and the dimension scale.</summary>
		public Color Cecolor { get; set; } = Color.FromColorIndex(ColorMethod.ByLayer, 256);
		public LineWeight Celweight { get; set; } = LineWeight.ByLayer;
		public double Dimscale { get; set; } = 1;

		public ObjectContextManager ObjectContextManager => objectContextManager ?? (objectContextManager = new ObjectContextManager());

		/// <summary>The current annotation scale: the first of the drawing's annotation scales until another is set.</summary>
		public AnnotationScale Cannoscale
		{
			get => cannoscale ?? ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES").OfType<AnnotationScale>().First();
			set => cannoscale = value;
		}

		/// <summary>The corners of the box around the entities of model space; with none, the box is turned inside out (1e20 and -1e20).</summary>
		public Point3d Extmin => ModelExtents().MinPoint;
		public Point3d Extmax => ModelExtents().MaxPoint;

		Extents3d ModelExtents()
		{
			Point3d[] points = BlockTableId.IsNull ? new Point3d[0] : ((BlockTableRecord)Find(CurrentSpaceId)).SelectMany(id => ((Entity)Find(id)).DefiningPoints).ToArray();
			return points.Length == 0 ? new Extents3d(new Point3d(1e20, 1e20, 1e20), new Point3d(-1e20, -1e20, -1e20)) : Extents3d.Of(points);
		}
	}
}
