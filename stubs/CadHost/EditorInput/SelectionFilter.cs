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

		/// <summary>Whether the object passes every value: code 0 lists DXF names split by commas, with * and ? as wildcards; 62, 66 and 70 match the object's value.</summary>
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
					case 62:
					case 66:
					case 70:
						object dxf = DxfValue(obj, value.TypeCode);
						if (dxf == null || Convert.ToInt64(dxf) != Convert.ToInt64(value.Value))
							return false;
						break;
					default:
						throw new NotSupportedException("The host stand-in does not filter on code " + value.TypeCode + ".");
				}
			return true;
		}

		/// <summary>
		/// The object's value under a DXF code, null when it has none: 62 the colour index (256 by layer),
		/// 66 whether entities follow (a block reference's attributes), 70 a polyline's flags (1 closed).
		/// </summary>
		static object DxfValue(DBObject obj, int code)
		{
			switch (code)
			{
				case 62:
					return (obj as Entity)?.ColorIndex;
				case 66:
					return obj is BlockReference reference ? (reference.AttributeCollection.Count > 0 ? 1 : 0) : (object)null;
				default:
					return obj is Polyline polyline ? (polyline.Closed ? 1 : 0) : obj is Polyline2d polyline2d ? (polyline2d.Closed ? 1 : 0) : (object)null;
			}
		}

		static bool Like(string name, string patterns)
		{
			return patterns.Split(',').Any(pattern =>
				Regex.IsMatch(name, "^" + Regex.Escape(pattern.Trim()).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase));
		}
	}
}
