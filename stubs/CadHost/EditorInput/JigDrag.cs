// Stands in for the CAD application's drag of a jig (IntelliCAD.EditorInput.Editor.Drag): the jig's prompts
// read from the typed input, and the drag itself.
using System;
using System.Globalization;
using IntelliCAD.Interop;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace IntelliCAD.EditorInput
{
	public partial class Editor
	{
		/// <summary>
		/// The console has no cursor to drag: the jig samples the one answer typed at its prompt, then
		/// updates (an entity jig, whose entity is drawn) or draws itself (a draw jig, nothing being rendered).
		/// It gives what its prompt read; a sampler's Cancel gives Cancel. An entity jig whose entity is in
		/// no drawing yet places it in the current space when the drag ends OK.
		/// </summary>
		public PromptResult Drag(Jig jig)
		{
			var prompts = new TypedJigPrompts(this);
			SamplerStatus status = jig.Sampler(prompts);
			if (status == SamplerStatus.Cancel)
				return new PromptResult(PromptStatus.Cancel, null);
			PromptResult result = prompts.Result;
			if (result.Status != PromptStatus.OK)
				return result;
			if (jig is EntityJig entityJig)
			{
				if (!entityJig.Update())
					return new PromptResult(PromptStatus.Cancel, null);
				new WorldDraw().Draw(entityJig.Entity);
				if (entityJig.Entity.ObjectId.IsNull)
					Place(entityJig.Entity);
			}
			else if (jig is DrawJig drawJig && !drawJig.WorldDraw(new WorldDraw()))
				drawJig.ViewportDraw(new ViewportDraw());
			return result;
		}

		void Place(Entity entity)
		{
			Database database = Document.Database;
			using (Transaction transaction = database.TransactionManager.StartTransaction())
			{
				var space = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite);
				space.AppendEntity(entity);
				transaction.AddNewlyCreatedDBObject(entity, true);
				transaction.Commit();
			}
		}

		/// <summary>A jig's prompts, each read as the editor's prompt of its kind; the last answer is kept.</summary>
		class TypedJigPrompts : JigPrompts
		{
			readonly Editor editor;

			internal TypedJigPrompts(Editor editor)
			{
				this.editor = editor;
			}

			internal PromptResult Result { get; private set; } = new PromptResult(PromptStatus.None, null);

			public override PromptPointResult AcquirePoint(JigPromptPointOptions options)
			{
				var result = editor.GetPoint(new PromptPointOptions(options.Message)
				{
					AllowNone = options.UserInputControls.HasFlag(UserInputControls.NullResponseAccepted),
					UseBasePoint = options.UseBasePoint,
					BasePoint = options.BasePoint
				});
				Result = result;
				return result;
			}

			/// <summary>A number is an angle in degrees; a point gives the angle from the base point to it. The angle comes back in radians.</summary>
			public override PromptDoubleResult AcquireAngle(JigPromptAngleOptions options)
			{
				PromptDoubleResult result;
				while (true)
				{
					string input = editor.Ask(options.Message);
					if (input == null)
						result = new PromptDoubleResult(PromptStatus.Cancel);
					else if (input.Length == 0 && options.UserInputControls.HasFlag(UserInputControls.NullResponseAccepted))
						result = new PromptDoubleResult(PromptStatus.None);
					else if (Double.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out double degrees))
						result = new PromptDoubleResult(PromptStatus.OK, degrees * Math.PI / 180);
					else if (options.UseBasePoint && CommandLine.TryPoint(input, out Point3d point))
						result = new PromptDoubleResult(PromptStatus.OK, Math.Atan2(point.Y - options.BasePoint.Y, point.X - options.BasePoint.X));
					else
					{
						editor.WriteMessage("\nRequires valid numeric angle or point.");
						continue;
					}
					Result = result;
					return result;
				}
			}

			/// <summary>A number, or a point whose distance from the base point it gives; Enter gives the default value when one is set.</summary>
			public override PromptDoubleResult AcquireDistance(JigPromptDistanceOptions options)
			{
				PromptDoubleResult result = editor.GetDistance(new PromptDistanceOptions(options.Message) { UseBasePoint = options.UseBasePoint, BasePoint = options.BasePoint });
				if (result.Status == PromptStatus.None && options.HasDefaultValue)
					result = new PromptDoubleResult(PromptStatus.OK, options.DefaultValue);
				Result = result;
				return result;
			}
		}
	}
}
