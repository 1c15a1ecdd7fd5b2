// Stands in for the toolkit's reference to an edge (Teigha.DatabaseServices.EdgeRef): a curve entity, or nothing.
using System;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public class EdgeRef : RXObject
	{
		public EdgeRef() : base(IntPtr.Zero, true)
		{
			Entity = CompoundObjectId.NullId();
		}

		/// <summary>The edge that is the whole of the curve entity.</summary>
		public EdgeRef(Entity entity) : this()
		{
			Entity = CompoundObjectId.Of(entity.ObjectId);
			Curve = (entity as Curve)?.GetGeCurve();
		}

		public CompoundObjectId Entity { get; private set; }
		public Geometry.Curve3d Curve { get; private set; }
		public SubentityId SubentId => new SubentityId(SubentityType.Edge, IntPtr.Zero);
		public bool IsEmpty => Curve == null;
		public bool IsValid => !IsEmpty;
	}
}
