// Stands in for the CAD application's LISP: reads an expression typed at the command line, evaluates it
// (the host's own functions command and getvar, and the plug-ins' [LispFunction]s) and prints the value.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using IntelliCAD.ApplicationServices;
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace IntelliCAD.Runtime
{
	/// <summary>
	/// Values: nil is null; T and other names are LispSymbols; integers are ints, reals doubles, strings
	/// strings; a list is a List&lt;object&gt;, one whose last cdr is not nil a DottedList; points,
	/// entity names and selection sets stay the toolkit's and the host's own objects.
	/// </summary>
	static class Lisp
	{
		internal sealed class LispSymbol
		{
			internal LispSymbol(string name)
			{
				Name = name;
			}

			internal string Name { get; }
		}

		/// <summary>A list whose last cdr is not nil: (a b . c).</summary>
		internal sealed class DottedList
		{
			internal DottedList(List<object> items, object tail)
			{
				Items = items;
				Tail = tail;
			}

			internal List<object> Items { get; }
			internal object Tail { get; }
		}

		sealed class Quoted
		{
			internal Quoted(object value)
			{
				Value = value;
			}

			internal object Value { get; }
		}

		internal static readonly LispSymbol T = new LispSymbol("T");
		static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

		/// <summary>Reads one expression from the text.</summary>
		internal static object Read(string text)
		{
			int position = 0;
			object expression = Read(text, ref position);
			SkipSpace(text, ref position);
			if (position < text.Length)
				throw new FormatException("extra text after the expression: " + text.Substring(position));
			return expression;
		}

		static object Read(string text, ref int position)
		{
			SkipSpace(text, ref position);
			if (position >= text.Length)
				throw new FormatException("malformed list on input");
			char c = text[position];
			if (c == '\'')
			{
				position++;
				return new Quoted(Read(text, ref position));
			}
			if (c == '(')
			{
				position++;
				var items = new List<object>();
				while (true)
				{
					SkipSpace(text, ref position);
					if (position >= text.Length)
						throw new FormatException("malformed list on input");
					if (text[position] == ')')
					{
						position++;
						return items;
					}
					items.Add(Read(text, ref position));
				}
			}
			if (c == ')')
				throw new FormatException("extra right paren on input");
			if (c == '"')
			{
				var value = new StringBuilder();
				for (position++; position < text.Length && text[position] != '"'; position++)
				{
					if (text[position] == '\\' && position + 1 < text.Length)
					{
						position++;
						value.Append(text[position] == 'n' ? '\n' : text[position] == 't' ? '\t' : text[position]);
					}
					else
						value.Append(text[position]);
				}
				if (position >= text.Length)
					throw new FormatException("malformed string on input");
				position++;
				return value.ToString();
			}
			int start = position;
			while (position < text.Length && !Char.IsWhiteSpace(text[position]) && text[position] != '(' && text[position] != ')')
				position++;
			string atom = text.Substring(start, position - start);
			if (Int32.TryParse(atom, NumberStyles.AllowLeadingSign, Invariant, out int integer))
				return integer;
			if (Double.TryParse(atom, NumberStyles.Float, Invariant, out double real))
				return real;
			if (atom.Equals("nil", StringComparison.OrdinalIgnoreCase))
				return null;
			return atom.Equals("T", StringComparison.OrdinalIgnoreCase) ? T : new LispSymbol(atom);
		}

		static void SkipSpace(string text, ref int position)
		{
			while (position < text.Length && Char.IsWhiteSpace(text[position]))
				position++;
		}

		/// <summary>A list is a call: its first element names the function, the others are evaluated into its arguments.</summary>
		internal static object Evaluate(object expression, CommandTable commands)
		{
			if (expression is Quoted quoted)
				return quoted.Value;
			if (expression is LispSymbol symbol && symbol != T)
				return null;
			if (!(expression is List<object> list))
				return expression;
			if (list.Count == 0)
				return null;
			string name = (list[0] as LispSymbol)?.Name ?? throw new FormatException("bad function: " + Print(list[0]));
			object[] arguments = list.Skip(1).Select(argument => Evaluate(argument, commands)).ToArray();
			switch (name.ToLowerInvariant())
			{
				case "command":
					if (arguments.Length > 0)
						commands.Run(Convert.ToString(arguments[0], Invariant), arguments.Skip(1).Select(Input));
					return null;
				case "getvar":
					return arguments.Length == 1 && arguments[0] is string variable && SystemVariables.Values.ContainsKey(variable) ? FromResult(ApplicationServices.Core.Application.GetSystemVariable(variable)) : null;
				default:
					return FromResult(commands.CallLispFunction(name, ToResultBuffer(arguments)));
			}
		}

		/// <summary>An argument of command as a typed answer: a point (a list of numbers) as x,y,z, nil as Enter.</summary>
		static string Input(object value)
		{
			switch (value)
			{
				case null:
					return "";
				case List<object> point:
					return String.Join(",", point.Select(Input));
				default:
					return Convert.ToString(value, Invariant);
			}
		}

		/// <summary>The arguments as typed values (a list of three numbers a 3D point, another list between ListBegin and ListEnd); no arguments give no buffer.</summary>
		static ResultBuffer ToResultBuffer(object[] arguments)
		{
			if (arguments.Length == 0)
				return null;
			var buffer = new ResultBuffer();
			foreach (object argument in arguments)
				AddTo(buffer, argument);
			return buffer;
		}

		static void AddTo(ResultBuffer buffer, object value)
		{
			switch (value)
			{
				case null:
					buffer.Add(new TypedValue((int)LispDataType.Nil));
					break;
				case LispSymbol symbol:
					buffer.Add(new TypedValue((int)LispDataType.T_atom));
					break;
				case int integer:
					buffer.Add(integer >= Int16.MinValue && integer <= Int16.MaxValue ?
						new TypedValue((int)LispDataType.Int16, (short)integer) : new TypedValue((int)LispDataType.Int32, integer));
					break;
				case double real:
					buffer.Add(new TypedValue((int)LispDataType.Double, real));
					break;
				case string text:
					buffer.Add(new TypedValue((int)LispDataType.Text, text));
					break;
				case List<object> list when list.Count == 3 && list.All(item => item is int || item is double):
					AddTo(buffer, new Point3d(Convert.ToDouble(list[0], Invariant), Convert.ToDouble(list[1], Invariant), Convert.ToDouble(list[2], Invariant)));
					break;
				case List<object> list:
					buffer.Add(new TypedValue((int)LispDataType.ListBegin));
					foreach (object item in list)
						AddTo(buffer, item);
					buffer.Add(new TypedValue((int)LispDataType.ListEnd));
					break;
				case DottedList dotted:
					buffer.Add(new TypedValue((int)LispDataType.ListBegin));
					foreach (object item in dotted.Items.Concat(new[] { dotted.Tail }))
						AddTo(buffer, item);
					buffer.Add(new TypedValue((int)LispDataType.DottedPair));
					break;
				case Point3d point:
					buffer.Add(new TypedValue((int)LispDataType._3dPoint, point));
					break;
				default:
					throw new ArgumentException("bad argument type: " + value.GetType().Name);
			}
		}

		/// <summary>What a LISP function gave back, as a LISP value: typed values are read as lists (see FromBuffer).</summary>
		static object FromResult(object result)
		{
			switch (result)
			{
				case ResultBuffer buffer:
					return FromBuffer(buffer.AsArray());
				case TypedValue value:
					return FromBuffer(new[] { value });
				case Point2d point:
					return new List<object> { point.X, point.Y };
				case Point3d point:
					return new List<object> { point.X, point.Y, point.Z };
				case bool flag:
					return flag ? T : null;
				case short integer:
					return (int)integer;
				case ObjectId id when id.IsNull:
					return null;
				default:
					return result;
			}
		}

		/// <summary>
		/// ListBegin opens a list; ListEnd closes it; DottedPair closes it as a dotted one, its last element
		/// becoming the cdr. Several values at the top are one list, which a ListEnd with no list open ends.
		/// </summary>
		static object FromBuffer(TypedValue[] values)
		{
			var top = new List<object>();
			var open = new Stack<List<object>>();
			foreach (TypedValue value in values)
			{
				List<object> current = open.Count > 0 ? open.Peek() : top;
				switch ((LispDataType)value.TypeCode)
				{
					case LispDataType.ListBegin:
						open.Push(new List<object>());
						break;
					case LispDataType.ListEnd:
						if (open.Count > 0)
							Close(open, top, open.Pop());
						break;
					case LispDataType.DottedPair:
						if (open.Count > 0)
						{
							List<object> items = open.Pop();
							Close(open, top, items.Count < 2 ? (object)items : new DottedList(items.Take(items.Count - 1).ToList(), items.Last()));
						}
						break;
					case LispDataType.Nil:
						current.Add(null);
						break;
					case LispDataType.T_atom:
						current.Add(T);
						break;
					default:
						current.Add(value.Value is short integer ? (int)integer : value.Value);
						break;
				}
			}
			while (open.Count > 0)
				Close(open, top, open.Pop());
			return top.Count == 1 ? top[0] : top.Count == 0 ? null : top;
		}

		static void Close(Stack<List<object>> open, List<object> top, object list)
		{
			(open.Count > 0 ? open.Peek() : top).Add(list);
		}

		/// <summary>The value as LISP prints it.</summary>
		internal static string Print(object value)
		{
			switch (value)
			{
				case null:
					return "nil";
				case LispSymbol symbol:
					return symbol.Name;
				case string text:
					return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"";
				case double real:
					string written = real.ToString("R", Invariant);
					return written.IndexOfAny(new[] { '.', 'E', 'N', 'I' }) < 0 ? written + ".0" : written;
				case List<object> list:
					return "(" + String.Join(" ", list.Select(Print)) + ")";
				case DottedList dotted:
					return "(" + String.Join(" ", dotted.Items.Select(Print)) + " . " + Print(dotted.Tail) + ")";
				case ObjectId id:
					return "<Entity name: " + id.Handle + ">";
				case SelectionSet selection:
					return "<Selection set: " + selection.GetObjectIds().Length + ">";
				default:
					return Convert.ToString(value, Invariant);
			}
		}
	}
}
