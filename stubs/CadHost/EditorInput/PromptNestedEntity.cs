// Stands in for the CAD application's nested entity prompt (IntelliCAD.EditorInput): its options, its result and Editor.GetNestedEntity.
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
	public class PromptNestedEntityOptions : PromptOptions
	{
		public PromptNestedEntityOptions(string message) : base(message)
		{
		}

		public bool UseNonInteractivePickPoint { get; set; }
	}

	public class PromptNestedEntityResult : PromptEntityResult
	{
		internal PromptNestedEntityResult(PromptEntityResult picked) : base(picked.Status, picked.ObjectId, picked.PickedPoint, picked.StringResult)
		{
		}
	}

	public partial class Editor
	{
		/// <summary>Reads an entity as GetEntity does; the stand-in's drawings have no entities nested in blocks to pick.</summary>
		public PromptNestedEntityResult GetNestedEntity(PromptNestedEntityOptions options)
		{
			return new PromptNestedEntityResult(PickEntity(options));
		}
	}
}
