// Stands in for the CAD application's running of a command from code (IntelliCAD.EditorInput.Editor.Command).
using System;
using System.Globalization;
using System.Linq;
using IntelliCAD.Runtime;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
	public partial class Editor
	{
		/// <summary>
		/// Runs the command named first, the other values being its answers in turn, as typed (a point as
		/// x,y,z). A value of another type stops it before it starts. When the answers run out, the command
		/// goes on reading the command line.
		/// </summary>
		public void Command(params object[] parameter)
		{
			string[] words = parameter.Select(Word).ToArray();
			CommandTable.Current.Run(words[0], words.Skip(1));
		}

		static string Word(object value)
		{
			switch (value)
			{
				case string text:
					return text;
				case Point3d point:
					return String.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", point.X, point.Y, point.Z);
				case Point2d point:
					return String.Format(CultureInfo.InvariantCulture, "{0},{1}", point.X, point.Y);
				case ObjectId id:
					return id.Handle.ToString();
				case double _:
				case int _:
				case short _:
					return Convert.ToString(value, CultureInfo.InvariantCulture);
				default:
					throw new ArgumentException("A " + (value?.GetType().Name ?? "null") + " can't be given to a command.");
			}
		}
	}
}
