// Stands in for the CAD application's entity prompts (IntelliCAD.EditorInput): an entity, or an entity that
// may be nested in a block, with their options, results, events and Editor methods.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using IntelliCAD.Interop;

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

		public bool UseNonInteractivePickPoint { get; set; }
	}

	public class PromptEntityResult : PromptResult
	{
		internal PromptEntityResult(PromptStatus status, ObjectId objectId = default(ObjectId), Point3d pickedPoint = default(Point3d), string stringResult = null) : base(status, stringResult)
		{
			ObjectId = objectId;
			PickedPoint = pickedPoint;
		}

		public ObjectId ObjectId { get; }
		public Point3d PickedPoint { get; }
	}

	public class PromptNestedEntityResult : PromptEntityResult
	{
		internal PromptNestedEntityResult(PromptEntityResult picked) : base(picked.Status, picked.ObjectId, picked.PickedPoint, picked.StringResult)
		{
		}

		/// <summary>The pick is always an entity of the current space, so it sits in no block reference.</summary>
		public Matrix3d Transform => Matrix3d.Identity;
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
			return GetNestedEntity(new PromptNestedEntityOptions(message));
		}

		public PromptNestedEntityResult GetNestedEntity(PromptNestedEntityOptions options)
		{
			PromptingForNestedEntity?.Invoke(this, new PromptNestedEntityOptionsEventArgs());
			var result = new PromptNestedEntityResult(PickEntity(options));
			PromptedForNestedEntity?.Invoke(this, new PromptNestedEntityResultEventArgs());
			return result;
		}

		/// <summary>
		/// Reads an entity (OK) as a handle, L, or a point x,y[,z] that picks the curve nearest to it (the
		/// picked point; for a handle or L, the curve's start); one of a class not allowed is refused with the
		/// reject message and asked again. A keyword gives Keyword, Enter None, esc Cancel.
		/// </summary>
		PromptEntityResult AskEntity(PromptEntityOptions options)
		{
			while (true)
			{
				PromptEntityResult result = PickEntity(options);
				if (result.Status != PromptStatus.OK || options.Allowed.Count == 0)
					return result;
				Type type = result.ObjectId.Open(OpenMode.ForRead).GetType();
				if (options.Allowed.Any(allowed => allowed.ExactMatch ? allowed.Type == type : allowed.Type.IsAssignableFrom(type)))
					return result;
				WriteMessage("\n" + options.RejectMessage);
			}
		}

		/// <summary>Asks until an entity is named or picked.</summary>
		PromptEntityResult PickEntity(PromptOptions options)
		{
			while (true)
			{
				string input = Ask(options.Prompt);
				if (input == null)
					return new PromptEntityResult(PromptStatus.Cancel);
				if (input.Length == 0)
					return new PromptEntityResult(PromptStatus.None);
				string keyword = options.Keywords.Match(input);
				if (keyword != null)
					return new PromptEntityResult(PromptStatus.Keyword, stringResult: keyword);
				if (CommandLine.TryPoint(input, out Point3d point))
				{
					Curve nearest = CurrentSpace().Select(id => id.Open(OpenMode.ForRead)).OfType<Curve>()
						.OrderBy(curve => curve.GetClosestPointTo(point, false).DistanceTo(point)).FirstOrDefault();
					if (nearest != null)
						return new PromptEntityResult(PromptStatus.OK, nearest.ObjectId, point);
				}
				ObjectId id = Pick(input);
				if (!id.IsNull)
					return new PromptEntityResult(PromptStatus.OK, id, (id.Open(OpenMode.ForRead) as Curve)?.StartPoint ?? default(Point3d));
				WriteMessage("\nNothing selected.");
			}
		}
	}
}
