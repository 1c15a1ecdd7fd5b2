// Stands in for the CAD application's entity prompts (IntelliCAD.EditorInput): an entity, or an entity that
// may be nested in a block, with their options, results, events and Editor methods.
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

		public bool AllowNone { get; set; }
		public bool AllowObjectOnLockedLayer { get; set; }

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

	public class PromptNestedEntityOptions : PromptOptions
	{
		public PromptNestedEntityOptions(string message) : base(message)
		{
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

	public class PromptNestedEntityResult : PromptEntityResult
	{
		internal PromptNestedEntityResult(PromptStatus status, ObjectId objectId) : base(status, objectId)
		{
		}
	}

	public delegate void PromptEntityOptionsEventHandler(object sender, PromptEntityOptionsEventArgs e);
	public delegate void PromptEntityResultEventHandler(object sender, PromptEntityResultEventArgs e);
	public delegate void PromptNestedEntityOptionsEventHandler(object sender, PromptNestedEntityOptionsEventArgs e);
	public delegate void PromptNestedEntityResultEventHandler(object sender, PromptNestedEntityResultEventArgs e);

	public class PromptEntityOptionsEventArgs : EventArgs
	{
		internal PromptEntityOptionsEventArgs()
		{
		}
	}

	public class PromptEntityResultEventArgs : EventArgs
	{
		internal PromptEntityResultEventArgs()
		{
		}
	}

	public class PromptNestedEntityOptionsEventArgs : EventArgs
	{
		internal PromptNestedEntityOptionsEventArgs()
		{
		}
	}

	public class PromptNestedEntityResultEventArgs : EventArgs
	{
		internal PromptNestedEntityResultEventArgs()
		{
		}
	}

	public partial class Editor
	{
		public event PromptEntityOptionsEventHandler PromptingForEntity;
		public event PromptEntityResultEventHandler PromptedForEntity;
		public event PromptNestedEntityOptionsEventHandler PromptingForNestedEntity;
		public event PromptNestedEntityResultEventHandler PromptedForNestedEntity;

		public PromptEntityResult GetEntity(PromptEntityOptions options)
		{
			PromptingForEntity?.Invoke(this, new PromptEntityOptionsEventArgs());
			PromptEntityResult result = AskEntity(options);
			PromptedForEntity?.Invoke(this, new PromptEntityResultEventArgs());
			return result;
		}

		/// <summary>The console picks entities of the current space by handle; an entity inside a block can't be named, so the pick is the one at the top.</summary>
		public PromptNestedEntityResult GetNestedEntity(string message)
		{
			PromptingForNestedEntity?.Invoke(this, new PromptNestedEntityOptionsEventArgs());
			PromptEntityResult picked = AskEntity(new PromptEntityOptions(message));
			var result = new PromptNestedEntityResult(picked.Status, picked.ObjectId);
			PromptedForNestedEntity?.Invoke(this, new PromptNestedEntityResultEventArgs());
			return result;
		}

		/// <summary>
		/// Reads an entity as its handle in hex or L (OK); an entity of a class not allowed shows the reject
		/// message and one not found is asked again. Enter gives None, esc Cancel.
		/// </summary>
		PromptEntityResult AskEntity(PromptEntityOptions options)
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
