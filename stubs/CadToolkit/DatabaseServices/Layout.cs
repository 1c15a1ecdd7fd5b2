// Stands in for the toolkit's layout (Teigha.DatabaseServices.Layout): a named sheet and the block of its space.
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Layouts live in the named objects dictionary under ACAD_LAYOUT, by name. Nothing is shown, so no
	/// viewport of a layout is current.
	/// </summary>
	public partial class Layout : PlotSettings
	{
		public Layout() : base(false)
		{
		}

		public string LayoutName { get; set; } = "";
		public int TabOrder { get; set; }
		public bool TabSelected { get; set; }
		public bool AnnoAllVisible { get; set; }
		public ObjectId BlockTableRecordId { get; set; }
		public ObjectId CurrentViewportId => ObjectId.Null;
		public Extents2d Limits { get; set; } = new Extents2d(new Point2d(0, 0), new Point2d(12, 9));

		/// <summary>The box of the entities in the layout's block.</summary>
		public Extents3d Extents
		{
			get
			{
				var extents = new Extents3d();
				if (!BlockTableRecordId.IsNull)
					foreach (Entity entity in ((BlockTableRecord)BlockTableRecordId.Database.Find(BlockTableRecordId)).Cast<ObjectId>().Select(id => (Entity)id.Database.Find(id)))
						extents.AddExtents(entity.GeometricExtents);
				return extents;
			}
		}

		/// <summary>Puts the layout in the drawing's layout dictionary under its name, showing the block.</summary>
		public ObjectId AddToLayoutDictionary(Database database, ObjectId blockTableRecordId)
		{
			BlockTableRecordId = blockTableRecordId;
			return database.Layouts.SetAt(LayoutName, this);
		}
	}
}
