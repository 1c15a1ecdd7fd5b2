// Stands in for the CAD application's editor (IntelliCAD.EditorInput.Editor): its user coordinate system.
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
	public partial class Editor
	{
		/// <summary>The transform from the current user coordinate system to world coordinates; the world's own at the start.</summary>
		public Matrix3d CurrentUserCoordinateSystem { get; set; } = Matrix3d.Identity;
	}
}
