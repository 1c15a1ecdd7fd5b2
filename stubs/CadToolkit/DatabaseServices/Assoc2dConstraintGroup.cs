// Stands in for the toolkit's group of 2D constraints (Teigha.DatabaseServices.Assoc2dConstraintGroup): the geometries and constraints in its plane.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>The group keeps its geometries and constraints; solving them is not rebuilt, so the geometry stays as it is.</summary>
	public class Assoc2dConstraintGroup : DBObject
	{
		readonly List<ConstrainedGeometry> geometries = new List<ConstrainedGeometry>();
		readonly List<GeometricalConstraint> constraints = new List<GeometricalConstraint>();

		public Assoc2dConstraintGroup(Plane plane) : base(IntPtr.Zero, true)
		{
			WorkPlane = plane;
		}

		public Plane WorkPlane { get; }
		public ConstrainedGeometry[] ConstrainedGeometries => geometries.ToArray();

		/// <summary>The group's geometry for the subentity, added the first time.</summary>
		public ConstrainedGeometry AddConstrainedGeometry(FullSubentityPath subentity)
		{
			ConstrainedGeometry geometry = geometries.FirstOrDefault(g => g.Subentity.Equals(subentity));
			if (geometry == null)
				geometries.Add(geometry = new ConstrainedGeometry(subentity));
			return geometry;
		}

		public GeometricalConstraint AddGeometricalConstraint(GeometricalConstraint.ConstraintType type, FullSubentityPath[] subentities)
		{
			return AddGeometricalConstraint(type, subentities.Select(AddConstrainedGeometry).ToArray());
		}

		public GeometricalConstraint AddGeometricalConstraint(GeometricalConstraint.ConstraintType type, ConstrainedGeometry[] constrainedGeometries)
		{
			var constraint = new GeometricalConstraint(type, constrainedGeometries);
			constraints.Add(constraint);
			return constraint;
		}
	}
}
