// Stands in for the CAD application's jigs (IntelliCAD.EditorInput): the classes a jig derives from and the prompts it samples.
using System;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace IntelliCAD.EditorInput
{
	public enum SamplerStatus
	{
		OK,
		NoChange,
		Cancel
	}

	[Flags]
	public enum UserInputControls
	{
		Accept3dCoordinates = 1,
		NullResponseAccepted = 2
	}

	public abstract partial class Jig
	{
		protected internal abstract SamplerStatus Sampler(JigPrompts prompts);
	}

	public abstract class DrawJig : Jig
	{
		/// <summary>Draws the jig; false lets ViewportDraw run as well.</summary>
		protected internal abstract bool WorldDraw(WorldDraw draw);

		protected internal virtual void ViewportDraw(ViewportDraw draw)
		{
		}
	}

	/// <summary>What a jig's Sampler reads its input from; the editor's drag hands one in.</summary>
	public abstract class JigPrompts
	{
		public abstract PromptPointResult AcquirePoint(JigPromptPointOptions options);
		public abstract PromptDoubleResult AcquireAngle(JigPromptAngleOptions options);
		public abstract PromptDoubleResult AcquireDistance(JigPromptDistanceOptions options);
	}

	public class JigPromptPointOptions
	{
		public JigPromptPointOptions(string message)
		{
			Message = message;
		}

		public string Message { get; set; }
		public UserInputControls UserInputControls { get; set; }
		public bool UseBasePoint { get; set; }
		public Point3d BasePoint { get; set; }
	}
}
