// Stands in for the CAD application's entity prompt (IntelliCAD.EditorInput): its options, its result and Editor.GetEntity.
using System;
using System.Collections.Generic;
using Teigha.DatabaseServices;

namespace IntelliCAD.EditorInput
{
	public class PromptEntityOptions : PromptOptions
	{
		internal readonly List<(Type Type, bool ExactMatch)> Allowed = new List<(Type, bool)>();
		internal string RejectMessage;

		public PromptEntityOptions(string message) : base(message)
		{
		}

		public void SetRejectMessage(string message)
		{
			RejectMessage = message;
		}

		/// <summary>Lets entities of the type through (with exactMatch false, of its derived types too); with none added, any entity.</summary>
		public void AddAllowedClass(Type type, bool exactMatch)
		{
			Allowed.Add((type, exactMatch));
		}
	}

	public class PromptEntityResult : PromptResult
	{
		internal PromptEntityResult(PromptStatus status, ObjectId objectId = default(ObjectId)) : base(status, null)
		{
			ObjectId = objectId;
		}

		public ObjectId ObjectId { get; }
	}

	public partial class Editor
	{
		/// <summary>
		/// Reads an entity as its handle in hex or L (OK); an entity of a class not allowed shows the reject
		/// message and one not found is asked again. Enter gives None, esc Cancel.
		/// </summary>
		public PromptEntityResult GetEntity(PromptEntityOptions options)
		{
			while (true)
			{
				string input = Ask(options.Prompt);
				if (input == null)
					return new PromptEntityResult(PromptStatus.Cancel);
				if (input.Length == 0)
					return new PromptEntityResult(PromptStatus.None);
				ObjectId id = Pick(input);
				if (id.IsNull)
					WriteMessage("\nNothing selected.");
				else if (options.Allowed.Count > 0 && !options.Allowed.Exists(allowed => allowed.ExactMatch ?
					id.Open(OpenMode.ForRead).GetType() == allowed.Type : allowed.Type.IsInstanceOfType(id.Open(OpenMode.ForRead))))
					WriteMessage("\n" + options.RejectMessage);
				else
					return new PromptEntityResult(PromptStatus.OK, id);
			}
		}
	}
}
