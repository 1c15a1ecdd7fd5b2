// Stands in for the CAD application's editor (IntelliCAD.EditorInput.Editor): messages, regen and the
// reading of typed answers; each kind of prompt adds its Get method in its own file.
using System;
using System.Globalization;
using System.Linq;
using IntelliCAD.ApplicationServices;
using IntelliCAD.Interop;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;

namespace IntelliCAD.EditorInput
{
	public partial class Editor
	{
		internal Editor(Document document)
		{
			Document = document;
		}

		public Document Document { get; }

		/// <summary>Raised when a point is typed at a point prompt, as the cursor would pass over it.</summary>
		public event PointMonitorEventHandler PointMonitor;

		public void WriteMessage(string message, params object[] parameter)
		{
			Console.Write(parameter.Length == 0 ? message : String.Format(message, parameter));
		}

		/// <summary>Draws each entity of the current space through the overrules that apply; nothing is rendered.</summary>
		public void Regen()
		{
			var draw = new WorldDraw();
			foreach (ObjectId id in CurrentSpace())
				draw.Draw(id.Open(OpenMode.ForRead));
		}

		/// <summary>Shows the prompt and reads the answer, trimmed; null when cancelled (esc, or the end of the input).</summary>
		internal string Ask(string prompt)
		{
			string line = CommandLine.Read(prompt)?.Trim();
			return line == null || line.Equals("esc", StringComparison.OrdinalIgnoreCase) ? null : line;
		}

		/// <summary>The entity of the current space that a typed word names: its handle in hex, or L for the last one; else Null.</summary>
		internal ObjectId Pick(string word)
		{
			if (word.Equals("L", StringComparison.OrdinalIgnoreCase))
				return CurrentSpace().LastOrDefault();
			return Int64.TryParse(word, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out long handle) &&
				Document.Database.TryGetObjectId(new Handle(handle), out ObjectId id) && CurrentSpace().Contains(id) ? id : ObjectId.Null;
		}

		internal BlockTableRecord CurrentSpace()
		{
			return (BlockTableRecord)Document.Database.CurrentSpaceId.Open(OpenMode.ForRead);
		}
	}
}
