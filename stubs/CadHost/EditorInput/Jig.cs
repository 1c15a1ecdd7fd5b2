// Stands in for the CAD application's jigs (IntelliCAD.EditorInput): the classes a jig derives from and the prompts it samples.
using System;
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
		Accept3dCoordinates = 1
	}

	public abstract partial class Jig
	{
		protected abstract SamplerStatus Sampler(JigPrompts prompts);
	}

	public abstract class DrawJig : Jig
	{
		protected abstract bool WorldDraw(WorldDraw draw);
	}

	/// <summary>What a jig's Sampler reads its input from; the editor's drag hands one in.</summary>
	public abstract class JigPrompts
	{
		public abstract PromptPointResult AcquirePoint(JigPromptPointOptions options);
	}

	public class JigPromptPointOptions
	{
		public JigPromptPointOptions(string message)
		{
			Message = message;
		}

		public string Message { get; set; }
		public UserInputControls UserInputControls { get; set; }
	}
}
