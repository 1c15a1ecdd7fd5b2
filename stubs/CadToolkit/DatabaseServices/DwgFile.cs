// Stands in for the drawing toolkit's drawing files: its own plain text format, not DWG.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A drawing file is text, one record a line, fields split by tabs:
	///   CadToolkit drawing  version
	///   header              Name=value ...           (the database's header values)
	///   type full name      handle  owner handle  Name=value ...   (one line per object, by handle)
	/// Each Name=value is a public read/write property of a simple type (number, bool, string, enum,
	/// Point3d, Vector3d, Point2d, Vector2d, Scale3d, Color, Transparency, ObjectId as a handle), found by reflection; reading creates each
	/// object by its type name, sets the properties back and hands each object to its owner.
	/// A new toolkit type is saved and read with no change here; data that the toolkit keeps out of its
	/// public properties (a polyline's vertices) is saved from a property marked [Saved].
	/// </summary>
	static class DwgFile
	{
		const string Magic = "CadToolkit drawing";
		static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

		internal static void Write(Database database, string fileName, DwgVersion version)
		{
			var lines = new List<string> { Magic + "\t" + version, Fields("header", database) };
			foreach (DBObject obj in database.Objects)
				lines.Add(Fields(obj.GetType().FullName + "\t" + obj.Handle + "\t" + obj.OwnerId.Handle, obj));
			File.WriteAllLines(fileName, lines);
		}

		internal static DwgVersion Read(Database database, string fileName)
		{
			string[] lines = File.ReadAllLines(fileName);
			string[] magic = lines.Length < 2 ? new string[0] : lines[0].Split('\t');
			if (magic.Length != 2 || magic[0] != Magic)
				throw new Runtime.Exception(fileName + " is not a drawing file.");

			SetFields(database, lines[1].Split('\t'), 1, database);
			database.Reading = true;
			var read = new List<DBObject>();
			foreach (string line in lines.Skip(2))
			{
				string[] fields = line.Split('\t');
				var obj = (DBObject)Activator.CreateInstance(typeof(DBObject).Assembly.GetType(fields[0], true), true);
				database.Add(obj, database.IdOf(Convert.ToInt64(fields[2], 16)), Convert.ToInt64(fields[1], 16));
				SetFields(obj, fields, 3, database);
				read.Add(obj);
			}
			database.Reading = false;
			foreach (DBObject obj in read)
				if (!obj.OwnerId.IsNull)
					database.Find(obj.OwnerId).Own(obj);
			return (DwgVersion)Enum.Parse(typeof(DwgVersion), magic[1]);
		}

		/// <summary>A new object of the same type with the same saved values (as the file would give it back); each id it holds is handed through translate.</summary>
		internal static DBObject Copy(DBObject original, Func<ObjectId, ObjectId> translate)
		{
			var copy = (DBObject)Activator.CreateInstance(original.GetType(), true);
			CopyInto(original, copy, translate);
			return copy;
		}

		internal static void CopyInto(DBObject original, DBObject copy, Func<ObjectId, ObjectId> translate)
		{
			foreach (PropertyInfo property in Saved(original.GetType()))
			{
				object value = property.GetValue(original);
				if (value != null)
					property.SetValue(copy, value is ObjectId id ? translate(id) : value);
			}
		}

		internal static IEnumerable<PropertyInfo> Saved(Type type)
		{
			return type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Where(p =>
				p.CanRead && (p.GetSetMethod() != null || p.IsDefined(typeof(SavedAttribute), true)) && p.GetIndexParameters().Length == 0 &&
				(p.PropertyType.IsPrimitive || p.PropertyType.IsEnum || p.PropertyType == typeof(string) || p.PropertyType == typeof(Point3d) ||
				 p.PropertyType == typeof(Vector3d) || p.PropertyType == typeof(Color) || p.PropertyType == typeof(ObjectId) ||
				 p.PropertyType == typeof(Point2d) || p.PropertyType == typeof(Vector2d) || p.PropertyType == typeof(Scale3d) || p.PropertyType == typeof(Transparency)));
		}

		internal static string Fields(string head, object obj)
		{
			var line = new StringBuilder(head);
			foreach (PropertyInfo property in Saved(obj.GetType()))
			{
				object value = property.GetValue(obj);
				if (value != null)
					line.Append('\t').Append(property.Name).Append('=').Append(Format(value));
			}
			return line.ToString();
		}

		internal static void SetFields(object obj, string[] fields, int first, Database database)
		{
			Type type = obj.GetType();
			for (int i = first; i < fields.Length; i++)
			{
				int equals = fields[i].IndexOf('=');
				PropertyInfo property = type.GetProperty(fields[i].Substring(0, equals), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				property.SetValue(obj, Parse(property.PropertyType, fields[i].Substring(equals + 1), database));
			}
		}

		static string Format(object value)
		{
			switch (value)
			{
				case string text:
					return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
				case Point3d point:
					return Format(point.X) + "," + Format(point.Y) + "," + Format(point.Z);
				case Vector3d vector:
					return Format(vector.X) + "," + Format(vector.Y) + "," + Format(vector.Z);
				case Point2d point:
					return Format(point.X) + "," + Format(point.Y);
				case Vector2d vector:
					return Format(vector.X) + "," + Format(vector.Y);
				case Scale3d scale:
					return Format(scale.X) + "," + Format(scale.Y) + "," + Format(scale.Z);
				case Transparency transparency:
					return transparency.Alpha.ToString(Invariant);
				case Color color:
					return color.ColorMethod + "," + color.ColorIndex + (color.ColorMethod == ColorMethod.ByColor ? "," + color.Red + "," + color.Green + "," + color.Blue : "");
				case ObjectId id:
					return id.Handle.ToString();
				case double number:
					return number.ToString("R", Invariant);
				case IFormattable formattable:
					return formattable.ToString(null, Invariant);
				default:
					return value.ToString();
			}
		}

		static object Parse(Type type, string text, Database database)
		{
			string[] parts = text.Split(',');
			if (type == typeof(string))
				return Unescape(text);
			if (type == typeof(Point3d))
				return new Point3d(Number(parts[0]), Number(parts[1]), Number(parts[2]));
			if (type == typeof(Vector3d))
				return new Vector3d(Number(parts[0]), Number(parts[1]), Number(parts[2]));
			if (type == typeof(Color) && parts[0] == nameof(ColorMethod.ByColor))
				return Color.FromRgb(Byte.Parse(parts[2], Invariant), Byte.Parse(parts[3], Invariant), Byte.Parse(parts[4], Invariant));
			if (type == typeof(Point2d))
				return new Point2d(Number(parts[0]), Number(parts[1]));
			if (type == typeof(Vector2d))
				return new Vector2d(Number(parts[0]), Number(parts[1]));
			if (type == typeof(Scale3d))
				return new Scale3d(Number(parts[0]), Number(parts[1]), Number(parts[2]));
			if (type == typeof(Transparency))
				return new Transparency(Byte.Parse(text, Invariant));
			if (type == typeof(Color))
				return Color.FromColorIndex((ColorMethod)Enum.Parse(typeof(ColorMethod), parts[0]), Int16.Parse(parts[1], Invariant));
			if (type == typeof(ObjectId))
				return database.IdOf(Convert.ToInt64(text, 16));
			if (type.IsEnum)
				return Enum.Parse(type, text);
			return Convert.ChangeType(text, type, Invariant);
		}

		static double Number(string text)
		{
			return Double.Parse(text, Invariant);
		}

		static string Unescape(string text)
		{
			var result = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length)
				{
					c = text[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				result.Append(c);
			}
			return result.ToString();
		}
	}
}
