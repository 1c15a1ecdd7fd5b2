// Stands in for the toolkit's view records (Teigha.DatabaseServices.AbstractViewTableRecord): what views and viewports share.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A view or viewport; its coordinate system (origin and axes) is saved with it.</summary>
	public abstract partial class AbstractViewTableRecord : SymbolTableRecord
	{
		protected internal AbstractViewTableRecord() : base(IntPtr.Zero, true)
		{
		}

		[Saved]
		internal Point3d UcsOrigin { get; set; }

		[Saved]
		internal Vector3d UcsXAxis { get; set; } = Vector3d.XAxis;

		[Saved]
		internal Vector3d UcsYAxis { get; set; } = Vector3d.YAxis;

		public void SetUcs(Point3d origin, Vector3d xAxis, Vector3d yAxis)
		{
			UcsOrigin = origin;
			UcsXAxis = xAxis;
			UcsYAxis = yAxis;
		}
	}
}
