// Stands in for the toolkit's underlay (Teigha.DatabaseServices.UnderlayReference): what PDF and DWF underlays share.
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A sheet of another file shown at Position, turned by Rotation about Normal and scaled by
	/// ScaleFactors. The stand-in does not read the underlay file: it keeps the file's path, the sheet's
	/// name, its size and its display settings; it has no layers.
	/// </summary>
	public abstract class UnderlayReference : Entity
	{
		protected internal UnderlayReference(IntPtr unmanagedObjPtr, bool autoDelete) : base(unmanagedObjPtr, autoDelete)
		{
		}

		public string Path { get; set; } = "";
		public string Name { get; set; } = "";
		public string NameOfSheet { get; set; } = "";
		public Point3d Position { get; set; }
		public double Rotation { get; set; }
		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public Scale3d ScaleFactors { get; set; } = new Scale3d(1, 1, 1);
		public double Width { get; set; }
		public double Height { get; set; }
		public byte Contrast { get; set; } = 20;
		public byte Fade { get; set; }
		public bool IsOn { get; set; } = true;
		public bool IsClipped { get; set; }
		public bool Monochrome { get; set; }
		public bool AdjustColorForBackground { get; set; }
		public ObjectId DefinitionId { get; set; }

		public UnderlayLayerCollection UnderlayLayerCollection => new UnderlayLayerCollection();

		/// <summary>From the sheet's coordinates to the drawing's: scale, turn about the normal, then move to Position.</summary>
		public Matrix3d Transform => Matrix3d.Placement(Position, Rotation, Normal, ScaleFactors);

		internal override IEnumerable<Point3d> DefiningPoints
		{
			get
			{
				Matrix3d transform = Transform;
				return new[] { new Point3d(0, 0, 0).TransformBy(transform), new Point3d(Width, 0, 0).TransformBy(transform), new Point3d(0, Height, 0).TransformBy(transform), new Point3d(Width, Height, 0).TransformBy(transform) };
			}
		}
	}
}
