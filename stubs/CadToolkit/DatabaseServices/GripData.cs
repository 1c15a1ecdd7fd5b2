// Stands in for the toolkit's grip (Teigha.DatabaseServices.GripData): a point of an entity that can be picked and dragged.
using System;
using System.Collections.Generic;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	/// <summary>A grip at a point; a derived grip answers the calls on it (tooltip, hot grip, hover) through its overrides.</summary>
	public class GripData : DisposableWrapper
	{
		public enum Status
		{
			GripStart
		}

		public enum DrawType
		{
		}

		public enum ReturnValue
		{
			Ok,
			Retain
		}

		public enum Context
		{
			GripActivated
		}

		public GripData() : base(IntPtr.Zero, true)
		{
		}

		public Point3d GripPoint { get; set; }

		public virtual void OnGripStatusChanged(ObjectId entityId, Status newStatus)
		{
		}

		/// <summary>Draws the grip; the base grip draws nothing of its own and leaves the drawing to the default.</summary>
		public virtual bool ViewportDraw(GraphicsInterface.ViewportDraw worldDraw, ObjectId entityId, DrawType type, Point3d? imageGripPoint, int gripSizeInPixels)
		{
			return false;
		}

		public virtual string GetTooltip()
		{
			return null;
		}

		public virtual ReturnValue OnHotGrip(ObjectId entityId, Context contextFlags)
		{
			return ReturnValue.Ok;
		}

		public virtual ReturnValue OnHover(ObjectId entityId, Context contextFlags)
		{
			return ReturnValue.Ok;
		}

		/// <summary>The grip's right-click menu; the base grip has none.</summary>
		public virtual IList<IMenuItem> OnRightClick(GripDataCollection hotGrips, ObjectIdCollection entitiesWithHotGrips)
		{
			return null;
		}

		public string CallTooltip()
		{
			return GetTooltip();
		}

		public ReturnValue CallHotGrip(ObjectId entityId, Context contextFlags)
		{
			return OnHotGrip(entityId, contextFlags);
		}

		public ReturnValue CallHoverGrip(ObjectId entityId, Context contextFlags)
		{
			return OnHover(entityId, contextFlags);
		}
	}
}
