// Stands in for the toolkit's section plane (Teigha.DatabaseServices.Section): made with a viewing direction, its vertices and heights, and the geometry it cuts.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Section
	{
		public Section(Point3dCollection points, Vector3d verticalDirection, Vector3d viewingDirection) : this(points, verticalDirection)
		{
			ViewingDirection = viewingDirection;
		}

		/// <summary>Adds the section line's vertices to the list.</summary>
		public void GetVertices(Point3dCollection points)
		{
			vertices.ForEach(points.Add);
		}

		/// <summary>The heights above and below the section line are the top and bottom planes.</summary>
		public double Height(SectionHeight heightType)
		{
			return heightType == SectionHeight.HeightAboveSectionLine ? TopPlane : BottomPlane;
		}

		public void SetHeight(SectionHeight heightType, double height)
		{
			if (heightType == SectionHeight.HeightAboveSectionLine)
				TopPlane = height;
			else
				BottomPlane = height;
		}

		/// <summary>
		/// The section of a 3D body (solid, region, body or surface). The stand-in models no bodies, so each
		/// list is empty; any other entity is no body to cut (eInvalidInput).
		/// </summary>
		public void GenerateSectionGeometry(Entity entity, out Array intersectionBoundaryEntities, out Array backgroundEntities, out Array foregroundEntities,
			out Array curveTangencyEntities, out Array surfaceTangencyEntities)
		{
			if (!(entity is Solid3d || entity is Region || entity is Body || entity is Surface))
				throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
			intersectionBoundaryEntities = new Entity[0];
			backgroundEntities = new Entity[0];
			foregroundEntities = new Entity[0];
			curveTangencyEntities = new Entity[0];
			surfaceTangencyEntities = new Entity[0];
		}

		public override void TransformBy(Matrix3d transform)
		{
			for (int i = 0; i < vertices.Count; i++)
				vertices[i] = vertices[i].TransformBy(transform);
			Normal = Normal.TransformBy(transform).GetNormal();
			VerticalDirection = VerticalDirection.TransformBy(transform).GetNormal();
			ViewingDirection = ViewingDirection.TransformBy(transform).GetNormal();
			elevation = vertices.Count > 0 ? vertices[0].Z : elevation;
		}
	}
}
