// Stands in for the toolkit's section plane (Teigha.DatabaseServices.Section): made from its line, and its settings.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Section
	{
		ObjectId settings;

		/// <summary>A section along the line through the points, upright along the vertical direction.</summary>
		public Section(Point3dCollection points, Vector3d verticalDirection) : this()
		{
			foreach (Point3d point in points)
				vertices.Add(point);
			VerticalDirection = verticalDirection;
			elevation = vertices.Count > 0 ? vertices[0].Z : 0;
			if (vertices.Count > 1)
				Normal = verticalDirection.CrossProduct(vertices[1] - vertices[0]).GetNormal();
		}

		/// <summary>The section's settings object, which it owns; made the first time it is asked for in a drawing.</summary>
		public ObjectId Settings => settings.IsNull && !ObjectId.IsNull ? settings = Take(new SectionSettings()) : settings;
	}
}
