// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): the header values its callers use beside Database.cs.
using System.Linq;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		ObjectContextManager objectContextManager;
		AnnotationScale cannoscale;

		/// <summary>The current entity linetype, colour and lineweight.</summary>
		public ObjectId Celtype { get; set; }
		public Color Cecolor { get; set; }
		public LineWeight Celweight { get; set; }
		public double Dimscale { get; set; }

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
			Extents3d extents = Extents3d.Empty;
			ObjectId blocks = BlockTableId;
			if (blocks.IsNull)
				return extents;
			foreach (ObjectId id in (BlockTableRecord)Find(((BlockTable)Find(blocks))[BlockTableRecord.ModelSpace]))
				try
				{
					extents.AddExtents(((Entity)Find(id)).GeometricExtents);
				}
				catch (Runtime.Exception)
				{
					// An entity with no geometry of its own (a solid, here) adds nothing.
				}
			return extents;
		}
	}
}
