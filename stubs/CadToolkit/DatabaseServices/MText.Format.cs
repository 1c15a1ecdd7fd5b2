// Stands in for the toolkit's multiline text (Teigha.DatabaseServices.MText): its format codes, fragments, text style by id, columns and attachment, beside MText.Text.cs and MText.Properties.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class MText
	{
		public const string AlignChange = "\\A";
		public const string BlockBegin = "{";
		public const string BlockEnd = "}";
		public const string ColorChange = "\\C";
		public const string FontChange = "\\F";
		public const string HeightChange = "\\H";
		public const string LineBreak = "\\P";
		public const string NonBreakSpace = "\\~";
		public const string ObliqueChange = "\\Q";
		public const string OverlineOff = "\\o";
		public const string OverlineOn = "\\O";
		public const string ParagraphBreak = "\\P";
		public const string StackStart = "\\S";
		public const string TrackChange = "\\T";
		public const string UnderlineOff = "\\l";
		public const string UnderlineOn = "\\L";
		public const string WidthChange = "\\W";

		readonly List<double> columnHeights = new List<double>();

		public bool UseBackgroundColor { get; set; }

		/// <summary>The record of the text style named by TextStyleName, in the text's drawing (Null when none); setting it takes the record's name.</summary>
		public ObjectId TextStyleId
		{
			get => SymbolTable.RecordId(Database, Database?.TextStyleTableId ?? ObjectId.Null, TextStyleName);
			set => TextStyleName = SymbolTable.RecordName(value, TextStyleName);
		}

		/// <summary>The corners of the text's box (ActualWidth by ActualHeight, placed at Location by Attachment): top left, top right, bottom left, bottom right.</summary>
		public Point3dCollection GetBoundingPoints()
		{
			Vector3d x = Direction.GetNormal() * ActualWidth, y = Normal.CrossProduct(Direction).GetNormal() * ActualHeight;
			Point3d topLeft = Location - x * Column(Attachment) + y * Row(Attachment);
			return new Point3dCollection(new[] { topLeft, topLeft + x, topLeft - y, topLeft + x - y });
		}

		/// <summary>Changes the attachment and moves Location to the new attachment point, so that the text stays where it is.</summary>
		public void SetAttachmentMovingLocation(AttachmentPoint value)
		{
			Vector3d x = Direction.GetNormal() * ActualWidth, y = Normal.CrossProduct(Direction).GetNormal() * ActualHeight;
			Location += x * (Column(value) - Column(Attachment)) - y * (Row(value) - Row(Attachment));
			Attachment = value;
		}

		/// <summary>0, 1/2 or 1 of the width from the left, for an attachment on the left, the center or the right.</summary>
		static double Column(AttachmentPoint attachment)
		{
			return ((int)attachment - 1) % 3 / 2.0;
		}

		/// <summary>0, 1/2 or 1 of the height from the top, for an attachment at the top, the middle or the bottom.</summary>
		static double Row(AttachmentPoint attachment)
		{
			return ((int)attachment - 1) / 3 / 2.0;
		}

		/// <summary>The stand-in has no dictionary: it finds no word to correct.</summary>
		public int CorrectSpelling()
		{
			return 0;
		}

		public void SetStaticColumns(double width, double gutter, int count)
		{
			ColumnType = ColumnType.StaticColumns;
			ColumnWidth = width;
			ColumnGutterWidth = gutter;
			ColumnCount = count;
		}

		public void SetDynamicColumns(double width, double gutter, bool autoHeight)
		{
			ColumnType = ColumnType.DynamicColumns;
			ColumnWidth = width;
			ColumnGutterWidth = gutter;
			ColumnAutoHeight = autoHeight;
		}

		public void SetColumnHeight(int index, double value)
		{
			while (columnHeights.Count <= index)
				columnHeights.Add(0);
			columnHeights[index] = value;
		}

		public double GetColumnHeight(int index)
		{
			return index < columnHeights.Count ? columnHeights[index] : 0;
		}

		/// <summary>
		/// Calls back with each run of the contents that has one format, in order, while the callback
		/// answers Continue. Braces keep a format change to the group; \L \l \O \o turn under- and
		/// overlining on and off; \W \H \Q \T \C \F \f change width factor, height, oblique angle
		/// (degrees), tracking, colour index and font (|b1 and |i1 for bold and italic); \P starts a new
		/// paragraph; \S makes a stacked fragment (top and bottom split at ^, / or #).
		/// </summary>
		public void ExplodeFragments(MTextFragmentCallback callback, object userData)
		{
			var state = new MTextFragment(IntPtr.Zero) { Location = Location, Normal = Normal, Direction = Direction, Color = Color, CapsHeight = TextHeight };
			var groups = new Stack<MTextFragment>();
			var text = new System.Text.StringBuilder();
			var fragments = new List<MTextFragment>();
			bool newParagraph = false;

			void Flush()
			{
				if (text.Length == 0)
					return;
				MTextFragment fragment = state.Clone();
				fragment.Text = text.ToString();
				fragment.NewParagraph = newParagraph;
				fragments.Add(fragment);
				text.Clear();
				newParagraph = false;
			}

			for (int i = 0; i < Contents.Length; i++)
			{
				char c = Contents[i];
				if (c == '{' || c == '}')
				{
					Flush();
					if (c == '{')
						groups.Push(state.Clone());
					else if (groups.Count > 0)
						state = groups.Pop();
					continue;
				}
				if (c != '\\' || i + 1 == Contents.Length)
				{
					text.Append(c);
					continue;
				}
				c = Contents[++i];
				int end = Contents.IndexOf(';', i);
				string value = "ACcFfHQTWS".IndexOf(c) >= 0 && end > 0 ? Contents.Substring(i + 1, end - i - 1) : null;
				if (value != null)
					i = end;
				switch (c)
				{
					case 'L': case 'l': case 'O': case 'o':
						Flush();
						if (c == 'L' || c == 'l')
							state.Underlined = c == 'L';
						else
							state.Overlined = c == 'O';
						break;
					case 'P':
						Flush();
						newParagraph = true;
						break;
					case '~':
						text.Append(' ');
						break;
					case 'W': case 'H': case 'Q': case 'T':
						Flush();
						double number = Number(value);
						if (c == 'W')
							state.WidthFactor = number;
						else if (c == 'H')
							state.CapsHeight = value.EndsWith("x", StringComparison.OrdinalIgnoreCase) ? state.CapsHeight * number : number;
						else if (c == 'Q')
							state.ObliqueAngle = number * Math.PI / 180;
						else
							state.TrackingFactor = number;
						break;
					case 'C':
						Flush();
						state.Color = Color.FromColorIndex(ColorMethod.ByAci, (short)Number(value));
						break;
					case 'F': case 'f':
						Flush();
						string[] parts = value.Split('|');
						if (c == 'F')
							state.ShxFont = parts[0];
						else
							state.TrueTypeFont = parts[0];
						foreach (string part in parts)
							if (part.Length > 1 && (part[0] == 'b' || part[0] == 'i'))
							{
								if (part[0] == 'b')
									state.Bold = part[1] == '1';
								else
									state.Italic = part[1] == '1';
							}
						break;
					case 'S':
						Flush();
						int split = value.IndexOfAny(new[] { '^', '/', '#' });
						MTextFragment stack = state.Clone();
						stack.StackTop = split < 0 ? value : value.Substring(0, split);
						stack.StackBottom = split < 0 ? "" : value.Substring(split + 1);
						stack.NewParagraph = newParagraph;
						fragments.Add(stack);
						newParagraph = false;
						break;
					case 'A':
						break;
					default:
						text.Append(c);
						break;
				}
			}
			Flush();
			foreach (MTextFragment fragment in fragments)
				if (callback(fragment, userData) != MTextFragmentCallbackStatus.Continue)
					break;
		}

		static double Number(string value)
		{
			return Double.Parse(value.TrimEnd('x', 'X'), CultureInfo.InvariantCulture);
		}
	}
}
