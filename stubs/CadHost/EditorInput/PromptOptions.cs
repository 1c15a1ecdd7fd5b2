// Stands in for the CAD application's prompt options and results (IntelliCAD.EditorInput): what all prompts share.
using System;
using System.Collections.Generic;
using System.Linq;

namespace IntelliCAD.EditorInput
{
	public abstract class PromptOptions
	{
		protected PromptOptions(string message)
		{
			Message = message;
		}

		public string Message { get; set; }
		public KeywordCollection Keywords { get; } = new KeywordCollection();
		public bool AppendKeywordsToMessage { get; set; }

		/// <summary>The message; with AppendKeywordsToMessage, followed by the keywords in brackets and the default in angle brackets.</summary>
		internal string Prompt => !AppendKeywordsToMessage || Keywords.Count == 0 ? Message :
			Message.TrimEnd(' ', ':') + " [" + String.Join("/", Keywords.Names) + "]" + (Keywords.Default == null ? "" : " <" + Keywords.Default + ">") + ": ";
	}

	public class KeywordCollection
	{
		internal readonly List<string> Names = new List<string>();

		/// <summary>The keyword that Enter gives.</summary>
		public string Default { get; set; }
		public int Count => Names.Count;

		public void Add(string globalName)
		{
			Names.Add(globalName);
		}

		/// <summary>The keyword the typed word names, in any case: the whole keyword, or its start when no other keyword starts so; else null.</summary>
		internal string Match(string word)
		{
			string[] matches = Names.Where(name => name.StartsWith(word, StringComparison.OrdinalIgnoreCase)).ToArray();
			return matches.FirstOrDefault(name => name.Equals(word, StringComparison.OrdinalIgnoreCase)) ?? (matches.Length == 1 ? matches[0] : null);
		}
	}

	public class PromptResult
	{
		internal PromptResult(PromptStatus status, string stringResult)
		{
			Status = status;
			StringResult = stringResult;
		}

		public PromptStatus Status { get; }
		public string StringResult { get; }
	}
}
