// Stands in for the CAD application's drag (IntelliCAD.EditorInput.Editor.Drag): a jig sampling the point typed.
namespace IntelliCAD.EditorInput
{
	public abstract partial class Jig
	{
		internal SamplerStatus Sample(JigPrompts prompts)
		{
			return Sampler(prompts);
		}

		/// <summary>What the jig does with a sample it takes (an entity jig updates its entity).</summary>
		internal virtual void Apply()
		{
		}
	}

	public partial class Editor
	{
		/// <summary>
		/// The point typed is where the drag ends: the jig samples it once and, when it takes it, updates
		/// (OK). Enter or esc at the point ends the drag with None or Cancel, as does a jig that cancels.
		/// </summary>
		public PromptResult Drag(Jig jig)
		{
			var prompts = new TypedJigPrompts(this);
			SamplerStatus status = jig.Sample(prompts);
			if (prompts.Status != PromptStatus.OK)
				return new PromptResult(prompts.Status, null);
			if (status == SamplerStatus.Cancel)
				return new PromptResult(PromptStatus.Cancel, null);
			if (status == SamplerStatus.OK)
				jig.Apply();
			return new PromptResult(PromptStatus.OK, null);
		}

		/// <summary>Hands the jig the point typed at its prompt.</summary>
		sealed class TypedJigPrompts : JigPrompts
		{
			readonly Editor editor;

			internal TypedJigPrompts(Editor editor)
			{
				this.editor = editor;
			}

			internal PromptStatus Status { get; private set; } = PromptStatus.OK;

			public override PromptPointResult AcquirePoint(JigPromptPointOptions options)
			{
				PromptPointResult result = editor.GetPoint(new PromptPointOptions(options.Message) { AllowNone = true });
				Status = result.Status;
				return result;
			}
		}
	}
}
