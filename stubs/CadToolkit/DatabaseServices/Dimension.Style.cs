// Stands in for the toolkit's dimension (Teigha.DatabaseServices.Dimension): its style by name and by id, its text style, its measurement as text, its values as a style, and its transform.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A dimension names its style; in a drawing the name must be one of its dimension styles. Its
	/// block of lines, arrows and text is not drawn, so it has none (DimBlockId is Null).
	/// </summary>
	public abstract partial class Dimension
	{
		string styleName = "Standard";

		/// <summary>Sets the text and the style the constructors of each kind are given.</summary>
		protected void SetTextAndStyle(string dimensionText, ObjectId dimensionStyle)
		{
			DimensionText = dimensionText ?? "";
			DimensionStyle = dimensionStyle;
		}

		public string DimensionStyleName
		{
			get => styleName;
			set
			{
				if (Database != null && !Database.Reading && SymbolTable.RecordId(Database, Database.ExistingTableId<DimStyleTable>(), value).IsNull)
					throw new Runtime.Exception(Runtime.ErrorStatus.KeyNotFound);
				styleName = value;
			}
		}

		/// <summary>The record of the style named by DimensionStyleName (Null when none); setting it takes the record's name.</summary>
		public ObjectId DimensionStyle
		{
			get => SymbolTable.RecordId(Database ?? HostApplicationServices.WorkingDatabase, (Database ?? HostApplicationServices.WorkingDatabase)?.ExistingTableId<DimStyleTable>() ?? ObjectId.Null, styleName);
			set
			{
				if (!value.IsNull && value.Database.TryGetObjectId(value.Handle, out _))
					styleName = SymbolTable.RecordName(value, styleName);
			}
		}

		public ObjectId TextStyleId { get; set; }
		public bool SuppressAngularTrailingZeros { get; set; }

		public ObjectId DimBlockId => ObjectId.Null;
		public Point3d DimBlockPosition => Point3d.Origin;

		/// <summary>The block is not drawn: there is nothing to recompute.</summary>
		public void RecomputeDimensionBlock(bool forceUpdate)
		{
		}

		/// <summary>Angular kinds measure in radians and show degrees.</summary>
		internal virtual bool IsAngular => false;

		/// <summary>
		/// The measurement as the dimension shows it, put in place of "<>" in the text (or the text alone
		/// when it has none; the measurement alone for an empty text): a length by Dimlfac, rounded to
		/// Dimrnd, with Dimdec decimals and Dimdsep; an angle in degrees with Dimadec decimals; Dimzin 4
		/// drops a leading zero and 8 trailing zeros; Dimpost adds a prefix and suffix (around its "<>");
		/// with Dimalt, the alternate value (by Dimaltf, Dimaltd decimals, Dimapost) follows in brackets.
		/// </summary>
		public string FormatMeasurement(double measurement, string dimensionText)
		{
			string value;
			if (IsAngular)
				value = Number(measurement * 180 / Math.PI, Dimadec, SuppressAngularLeadingZeros, SuppressAngularTrailingZeros) + "°";
			else
			{
				double length = measurement * Dimlfac;
				if (Dimrnd > 0)
					length = Math.Round(length / Dimrnd) * Dimrnd;
				value = Post(Number(length, Dimdec, (Dimzin & 4) != 0, (Dimzin & 8) != 0), Dimpost);
				if (Dimalt)
					value += " [" + Post(Number(measurement * Dimlfac * Dimaltf, Dimaltd, (Dimaltz & 4) != 0, (Dimaltz & 8) != 0), Dimapost) + "]";
			}
			if (String.IsNullOrEmpty(dimensionText))
				return value;
			return dimensionText.Contains("<>") ? dimensionText.Replace("<>", value) : dimensionText;
		}

		string Number(double value, int decimals, bool noLeadingZero, bool noTrailingZeros)
		{
			string text = value.ToString("F" + Math.Max(0, decimals), CultureInfo.InvariantCulture);
			if (noTrailingZeros && text.Contains("."))
				text = text.TrimEnd('0').TrimEnd('.');
			if (noLeadingZero && text.StartsWith("0.", StringComparison.Ordinal))
				text = text.Substring(1);
			return text.Replace('.', Dimdsep);
		}

		static string Post(string value, string post)
		{
			return String.IsNullOrEmpty(post) ? value : post.Contains("<>") ? post.Replace("<>", value) : value + post;
		}

		/// <summary>A new dimension style record holding this dimension's values of the variables both have.</summary>
		public DimStyleTableRecord GetDimstyleData()
		{
			var record = new DimStyleTableRecord { Name = DimensionStyleName };
			CopyVariables(this, record);
			return record;
		}

		/// <summary>Takes the record's values of the variables both have.</summary>
		public void SetDimstyleData(DimStyleTableRecord style)
		{
			CopyVariables(style, this);
		}

		static void CopyVariables(object from, object to)
		{
			foreach (PropertyInfo source in from.GetType().GetProperties().Where(p => p.Name.StartsWith("Dim", StringComparison.Ordinal) && p.CanRead))
			{
				PropertyInfo target = to.GetType().GetProperty(source.Name);
				if (target != null && target.CanWrite && target.PropertyType == source.PropertyType)
					target.SetValue(to, source.GetValue(from));
			}
		}

		/// <summary>Moves each of the dimension's points and its normal.</summary>
		public override void TransformBy(Matrix3d transform)
		{
			foreach (PropertyInfo property in GetType().GetProperties().Where(p => p.PropertyType == typeof(Point3d) && p.CanWrite))
				property.SetValue(this, ((Point3d)property.GetValue(this)).TransformBy(transform));
			Normal = Normal.TransformBy(transform).GetNormal();
		}
	}
}
