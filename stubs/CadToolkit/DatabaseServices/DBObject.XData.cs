// Stands in for the toolkit's extended data (Teigha.DatabaseServices.DBObject.XData): typed values
// in groups, each led by the name of its registered application (code 1001).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		readonly List<TypedValue[]> xdata = new List<TypedValue[]>();

		/// <summary>
		/// All the object's extended data, group after group (null when it has none). Setting it replaces
		/// the data of each application that the buffer names; an application named with nothing after it
		/// loses its data.
		/// </summary>
		public ResultBuffer XData
		{
			get => xdata.Count == 0 ? null : new ResultBuffer(xdata.SelectMany(group => group).ToArray());
			set
			{
				foreach (TypedValue[] group in Groups(value.AsArray()))
				{
					xdata.RemoveAll(old => Equals(old[0].Value, group[0].Value));
					if (group.Length > 1)
						xdata.Add(group);
				}
			}
		}

		/// <summary>Whether the object holds extended data of the application.</summary>
		internal bool HasXData(Func<string, bool> application)
		{
			return xdata.Any(group => application((string)group[0].Value));
		}

		/// <summary>The extended data in the drawing file: code:value split by ';', each value escaped.</summary>
		[Saved]
		internal string XDataValues
		{
			get => xdata.Count == 0 ? null : String.Join(";", xdata.SelectMany(group => group).Select(v =>
				v.TypeCode + ":" + Uri.EscapeDataString(Convert.ToString(v.Value, CultureInfo.InvariantCulture))));
			set => XData = new ResultBuffer(value.Split(';').Select(item =>
			{
				short code = Int16.Parse(item.Substring(0, item.IndexOf(':')), CultureInfo.InvariantCulture);
				string text = Uri.UnescapeDataString(item.Substring(item.IndexOf(':') + 1));
				return new TypedValue(code, code >= 1040 && code <= 1042 ? Double.Parse(text, CultureInfo.InvariantCulture) :
					code == 1070 ? Int16.Parse(text, CultureInfo.InvariantCulture) : code == 1071 ? Int32.Parse(text, CultureInfo.InvariantCulture) : (object)text);
			}).ToArray());
		}

		static IEnumerable<TypedValue[]> Groups(TypedValue[] values)
		{
			var group = new List<TypedValue>();
			foreach (TypedValue value in values)
			{
				if (value.TypeCode == 1001 && group.Count > 0)
				{
					yield return group.ToArray();
					group.Clear();
				}
				group.Add(value);
			}
			if (group.Count > 0)
				yield return group.ToArray();
		}
	}
}
