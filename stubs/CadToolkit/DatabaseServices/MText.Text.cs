// Stands in for the toolkit's multiline text (Teigha.DatabaseServices.MText): the members its callers use beside 015's MText.cs.
using System;
using System.Text;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class MText
	{
		public MText() : this(IntPtr.Zero, true)
		{
			Contents = "";
		}

		/// <summary>The text with its format codes, such as \fFont; or \H2.5; (a code's value ends at ';'), \P for a new paragraph and braces around a group.</summary>
		public string Contents { get; set; }
		public double TextHeight { get; set; }
		public Point3d Location { get; set; }

		/// <summary>
		/// The contents as plain text: the codes and braces dropped, \P a line break, \~ a space, a stacked
		/// fraction (\S1^2;) as 1/2, and an escaped \, { or } kept.
		/// </summary>
		public string Text
		{
			get
			{
				var text = new StringBuilder();
				for (int i = 0; i < Contents.Length; i++)
				{
					char c = Contents[i];
					if (c == '{' || c == '}')
						continue;
					if (c != '\\' || i + 1 == Contents.Length)
					{
						text.Append(c);
						continue;
					}
					c = Contents[++i];
					int end = Contents.IndexOf(';', i);
					if ("ACcFfHQTWp".IndexOf(c) >= 0 && end > 0)
						i = end;
					else if (c == 'S' && end > 0)
					{
						text.Append(Contents, i + 1, end - i - 1).Replace('^', '/').Replace('#', '/');
						i = end;
					}
					else if (c == 'P')
						text.Append("\r\n");
					else if (c == '~')
						text.Append(' ');
					else if ("LlOoKk".IndexOf(c) < 0)
						text.Append(c);
				}
				return text.ToString();
			}
		}

		public override void TransformBy(Matrix3d transform)
		{
			Location = Location.TransformBy(transform);
		}
	}
}
