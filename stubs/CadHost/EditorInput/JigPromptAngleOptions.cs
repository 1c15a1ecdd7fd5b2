// Stands in for the CAD application's angle prompt of a jig (IntelliCAD.EditorInput.JigPromptAngleOptions).
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
	public class JigPromptAngleOptions
	{
		public JigPromptAngleOptions(string message)
		{
			Message = message;
		}

		public string Message { get; set; }
		public UserInputControls UserInputControls { get; set; }
		public bool UseBasePoint { get; set; }
		public Point3d BasePoint { get; set; }
	}
}
