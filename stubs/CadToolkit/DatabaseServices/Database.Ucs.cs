// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): its current viewport, and the base origins of the orthographic coordinate systems.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		readonly Dictionary<OrthographicView, Geometry.Point3d> worldUcsBaseOrigins = new Dictionary<OrthographicView, Geometry.Point3d>();

		/// <summary>The *Active viewport of model space, made the first time it is asked for.</summary>
		public ObjectId CurrentViewportTableRecordId
		{
			get
			{
				var viewports = (ViewportTable)Find(ViewportTableId);
				return viewports.Has("*Active") ? viewports["*Active"] : viewports.Add(new ViewportTableRecord { Name = "*Active" });
			}
		}

		/// <summary>The orthographic view whose coordinate system the current viewport has.</summary>
		public OrthographicView UcsOrthographic => ((ViewportTableRecord)Find(CurrentViewportTableRecordId)).UcsOrthographic;

		public void SetWorldUcsBaseOrigin(Geometry.Point3d origin, OrthographicView view) => worldUcsBaseOrigins[view] = origin;

		/// <summary>The origin of the orthographic view's coordinate system in the world: the world origin until set.</summary>
		public Geometry.Point3d WorldUcsBaseOrigin(OrthographicView view) => worldUcsBaseOrigins.TryGetValue(view, out var origin) ? origin : Geometry.Point3d.Origin;
	}
}
