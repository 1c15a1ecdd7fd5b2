// Stands in for the drawing toolkit's entities.
using System;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity : DBObject
	{
		protected internal Entity(IntPtr unmanagedObjPtr, bool autoDelete) : base(unmanagedObjPtr, autoDelete)
		{
			Layer = "0";
			Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
		}

		public string Layer { get; set; }
		public Color Color { get; set; }
	}

	public abstract partial class Curve : Entity
	{
		protected internal Curve(IntPtr unmanagedObjPtr, bool autoDelete) : base(unmanagedObjPtr, autoDelete)
		{
		}
	}

	public partial class Line : Curve
	{
		/// <summary>
		/// The wrapper gets no native object here: its pointer stays zero. In the toolkit, Line()
		/// creates a native line and wraps it.
		/// </summary>
		public Line() : base(IntPtr.Zero, true)
		{
		}

		public Line(Point3d startPoint, Point3d endPoint) : this()
		{
			StartPoint = startPoint;
			EndPoint = endPoint;
		}

		public Point3d StartPoint { get; set; }
		public Point3d EndPoint { get; set; }
		public double Length => StartPoint.DistanceTo(EndPoint);
	}

	public partial class Circle : Curve
	{
		public Circle() : base(IntPtr.Zero, true)
		{
			Normal = Vector3d.ZAxis;
		}

		public Circle(Point3d center, Vector3d normal, double radius) : this()
		{
			Center = center;
			Normal = normal;
			Radius = radius;
		}

		public Point3d Center { get; set; }
		public Vector3d Normal { get; set; }
		public double Radius { get; set; }
		public double Circumference => 2 * Math.PI * Radius;
	}

	public partial class DBText : Entity
	{
		public DBText() : base(IntPtr.Zero, true)
		{
			TextString = "";
		}

		public Point3d Position { get; set; }
		public double Height { get; set; }
		public double Rotation { get; set; }
		public string TextString { get; set; }
	}
}
