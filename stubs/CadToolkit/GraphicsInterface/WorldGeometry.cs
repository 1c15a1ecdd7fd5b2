// Stands in for the toolkit's geometry output (Teigha.GraphicsInterface.WorldGeometry): primitives draw nothing.
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.GraphicsInterface
{
	public class WorldGeometry : Geometry
	{
		readonly WorldDraw worldDraw;
		readonly Stack<Matrix3d> modelTransforms = new Stack<Matrix3d>();

		internal WorldGeometry(WorldDraw worldDraw)
		{
			this.worldDraw = worldDraw;
		}

		public bool Polygon(Point3dCollection points)
		{
			return true;
		}

		public bool PushModelTransform(Matrix3d matrix)
		{
			modelTransforms.Push(matrix);
			return true;
		}

		public bool PopModelTransform()
		{
			modelTransforms.Pop();
			return true;
		}

		public bool Draw(Drawable value)
		{
			return worldDraw.Draw(value);
		}
	}
}
