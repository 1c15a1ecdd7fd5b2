// Stands in for the CAD application's selection filter (IntelliCAD.EditorInput.SelectionFilter).
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace IntelliCAD.EditorInput
{
	public class SelectionFilter
	{
		readonly TypedValue[] values;

		public SelectionFilter(TypedValue[] value)
		{
			values = value;
		}

		public TypedValue[] GetFilter()
		{
			return (TypedValue[])values.Clone();
		}

		/// <summary>Whether the object passes every value: code 0 lists DXF names split by commas, with * and ? as wildcards.</summary>
		internal bool Matches(DBObject obj)
		{
			foreach (TypedValue value in values)
				switch (value.TypeCode)
				{
					case 0:
						if (!Like(RXObject.GetClass(obj.GetType()).DxfName, (string)value.Value))
							return false;
						break;
					case 1001:
						if (!obj.HasXData(application => Like(application, (string)value.Value)))
							return false;
						break;
					default:
						throw new NotSupportedException("The host stand-in does not filter on code " + value.TypeCode + ".");
				}
			return true;
		}

		static bool Like(string name, string patterns)
		{
			return patterns.Split(',').Any(pattern =>
				Regex.IsMatch(name, "^" + Regex.Escape(pattern.Trim()).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase));
		}
	}
}
