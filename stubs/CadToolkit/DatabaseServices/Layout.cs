// Stands in for the toolkit's layout (Teigha.DatabaseServices.Layout): a named tab that shows a block.
using System;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A layout: its name, its place among the tabs and the block it shows (model space, or a paper space
	/// block). It lives in the drawing's layout dictionary. The stand-in has no viewport entities, so a
	/// layout has no viewports.
	/// </summary>
	public class Layout : DBObject
	{
		public Layout() : base(IntPtr.Zero, true)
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
				if (BlockTableRecordId.IsNull)
					return new Extents3d();
				var entities = ((BlockTableRecord)BlockTableRecordId.Database.Find(BlockTableRecordId)).Cast<ObjectId>().Select(id => (Entity)id.Database.Find(id)).ToArray();
				return entities.Length == 0 ? new Extents3d() : Extents3d.Of(entities.SelectMany(e => new[] { e.GeometricExtents.MinPoint, e.GeometricExtents.MaxPoint }));
			}
		}

		public ObjectIdCollection GetViewports()
		{
			return new ObjectIdCollection();
		}

		/// <summary>Puts the layout in the drawing's layout dictionary, showing the block.</summary>
		public ObjectId AddToLayoutDictionary(Database database, ObjectId blockTableRecordId)
		{
			BlockTableRecordId = blockTableRecordId;
			var layouts = (DBDictionary)database.Find(database.LayoutDictionaryId);
			return layouts.SetAt(LayoutName.Length > 0 ? LayoutName : "*Layout" + layouts.Count(), this);
		}
	}
}
