// Stands in for the toolkit's geometry output shared by world and viewport drawing (Teigha.GraphicsInterface.Geometry): primitives draw nothing.
using System;
using Teigha.Colors;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	/// <summary>
	/// Each primitive here ignores its arguments, draws nothing and returns true, unlike the
	/// toolkit, which passes the geometry on to be displayed.
	/// </summary>
	public abstract class Geometry : RXObject
	{
		protected internal Geometry() : base(IntPtr.Zero, true)
		{
		}

		public virtual bool Text(Point3d position, Vector3d normal, Vector3d direction, double height, double width, double oblique, string message)
		{
			return true;
		}

		public virtual bool Xline(Point3d point1, Point3d point2)
		{
			return true;
		}

		public bool Circle(Point3d center, double radius, Vector3d normal)
		{
			return true;
		}

		public bool Mesh(int rows, int columns, Point3dCollection vertices, EdgeData edgeData, FaceData faceData, VertexData vertexData, bool autoGenerateNormals)
		{
			return true;
		}

		public bool PolyPolygon(UInt32Collection numPolygonPositions, Point3dCollection polygonPositions, UInt32Collection numPolygonPoints, Point3dCollection polygonPoints,
			EntityColorCollection outlineColors, LinetypeCollection outlineTypes, EntityColorCollection fillColors, TransparencyCollection fillOpacities)
		{
			return true;
		}
	}
}
