// Stands in for the CAD application's distance prompt of a jig (IntelliCAD.EditorInput.JigPromptDistanceOptions).
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
	public class JigPromptDistanceOptions
	{
		double defaultValue;

		public JigPromptDistanceOptions(string message)
		{
			Message = message;
		}

		public string Message { get; set; }
		public UserInputControls UserInputControls { get; set; }
		public bool UseBasePoint { get; set; }
		public Point3d BasePoint { get; set; }

		/// <summary>The distance that Enter gives, once set.</summary>
		public double DefaultValue
		{
			get => defaultValue;
			set
			{
				defaultValue = value;
				HasDefaultValue = true;
			}
		}

		internal bool HasDefaultValue { get; private set; }
	}
}
