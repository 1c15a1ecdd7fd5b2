// Stands in for the drawing toolkit's boundary representation of a solid, region or surface (Teigha.BoundaryRepresentation.Brep).
using System.Collections.Generic;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Teigha.BoundaryRepresentation
{
	/// <summary>A boundary made from an entity. The stand-in does no solid modelling, so the boundary holds no complexes, shells, faces, edges or vertices.</summary>
	public class Brep : BrepEntity
	{
		public Brep(Entity entity)
		{
		}

		public Brep(FullSubentityPath subentityPath) : base(subentityPath)
		{
		}

		public BrepComplexCollection Complexes => new BrepComplexCollection();
		public IEnumerable<Shell> Shells => new Shell[0];
		public BrepFaceCollection Faces => new BrepFaceCollection();
		public IEnumerable<Edge> Edges => new Edge[0];
		public IEnumerable<Vertex> Vertices => new Vertex[0];

		/// <summary>Whether the boundary is placed by a transform of its own; an empty one is not.</summary>
		public bool HasTransformation(out Matrix3d transformation)
		{
			transformation = Matrix3d.Identity;
			return false;
		}
	}
}
