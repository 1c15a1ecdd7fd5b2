// Stands in for what the toolkit's world and viewport drawing contexts share (Teigha.GraphicsInterface.CommonDraw); nothing is rendered.
using System;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public abstract class CommonDraw : RXObject
	{
		protected internal CommonDraw() : base(IntPtr.Zero, true)
		{
		}

		public abstract Geometry RawGeometry { get; }
		public abstract SubEntityTraits SubEntityTraits { get; }

		/// <summary>The drawing context; a draw of the host has no database of its own to name.</summary>
		public virtual Context Context => null;
		public virtual RegenType RegenType => RegenType.StandardDisplay;
		public virtual bool RegenAbort => false;
		public virtual bool IsDragging => false;

		/// <summary>Isolines per surface: the ISOLINES default.</summary>
		public virtual int NumberOfIsolines => 4;

		/// <summary>How far a tessellation may stray from a curve; nothing is tessellated, so none.</summary>
		public virtual double Deviation(DeviationType deviationType, Point3d pointOnCurve)
		{
			return 0;
		}
	}
}
