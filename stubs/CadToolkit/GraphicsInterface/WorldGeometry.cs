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

		/// <summary>For a caller's own geometry output, which draws through no world draw.</summary>
		protected WorldGeometry()
		{
		}

		/// <summary>The model transforms pushed so far, the first pushed applied last.</summary>
		public virtual Matrix3d ModelToWorldTransform
		{
			get
			{
				Matrix3d transform = Matrix3d.Identity;
				foreach (Matrix3d matrix in modelTransforms)
					transform = matrix * transform;
				return transform;
			}
		}

		public virtual Matrix3d WorldToModelTransform => ModelToWorldTransform.Inverse();

		/// <summary>With no view to face, the orientation is the model's own: an identity transform is pushed.</summary>
		public virtual Matrix3d PushOrientationTransform(OrientationBehavior behavior)
		{
			PushModelTransform(Matrix3d.Identity);
			return Matrix3d.Identity;
		}

		/// <summary>With no view to place it in, the position is the model's own: an identity transform is pushed.</summary>
		public virtual Matrix3d PushPositionTransform(PositionBehavior behavior, Point2d offset)
		{
			PushModelTransform(Matrix3d.Identity);
			return Matrix3d.Identity;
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
