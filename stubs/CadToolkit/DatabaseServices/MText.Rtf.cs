// Stands in for the toolkit's multiline text (Teigha.DatabaseServices.MText): its contents as rich text (RTF).
using System;
using System.Globalization;
using System.Text;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Rich text in: its text is kept (a paragraph mark becomes \P); its fonts, colours and other
	/// formatting are dropped, as are the groups that only describe them (font and colour tables,
	/// starred groups). Rich text out: the plain text as one paragraph per line.
	/// </summary>
	public partial class MText
	{
		public string ContentsRTF
		{
			get
			{
				var rtf = new StringBuilder(@"{\rtf1\ansi ");
				foreach (char c in Text)
					rtf.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c == '\n' ? @"\par " : c == '\r' ? "" : c > 127 ? @"\u" + (int)c + "?" : c.ToString());
				return rtf.Append('}').ToString();
			}
			set => SetContentsRtf(value);
		}

		/// <summary>Takes the text of the rich text as the contents; answers the length of the contents.</summary>
		public int SetContentsRtf(string rtfString)
		{
			var contents = new StringBuilder();
			int depth = 0, skipFrom = int.MaxValue;
			for (int i = 0; i < rtfString.Length; i++)
			{
				char c = rtfString[i];
				if (c == '{')
					depth++;
				else if (c == '}')
				{
					if (depth-- == skipFrom)
						skipFrom = int.MaxValue;
				}
				else if (c == '\\' && i + 1 < rtfString.Length)
				{
					char next = rtfString[++i];
					if (!char.IsLetter(next))
					{
						if (next == '\'' && i + 2 < rtfString.Length && depth < skipFrom)
							contents.Append((char)int.Parse(rtfString.Substring(i + 1, 2), NumberStyles.HexNumber));
						else if (next == '*')
							skipFrom = Math.Min(skipFrom, depth);
						else if (depth < skipFrom && "\\{}".IndexOf(next) >= 0)
							contents.Append(next);
						i += next == '\'' ? 2 : 0;
						continue;
					}
					int start = i;
					while (i < rtfString.Length && char.IsLetter(rtfString[i]))
						i++;
					string word = rtfString.Substring(start, i - start);
					int numberStart = i;
					while (i < rtfString.Length && (char.IsDigit(rtfString[i]) || rtfString[i] == '-'))
						i++;
					string number = rtfString.Substring(numberStart, i - numberStart);
					if (i < rtfString.Length && rtfString[i] != ' ')
						i--;
					if (word == "u" && number.Length > 0)
					{
						if (depth < skipFrom)
							contents.Append((char)(short)int.Parse(number, CultureInfo.InvariantCulture));
						i++;
					}
					else if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "info")
						skipFrom = Math.Min(skipFrom, depth);
					else if (depth < skipFrom && (word == "par" || word == "line"))
						contents.Append(@"\P");
					else if (depth < skipFrom && word == "tab")
						contents.Append('\t');
				}
				else if (depth < skipFrom && c != '\r' && c != '\n')
					contents.Append(c);
			}
			Contents = contents.ToString();
			return Contents.Length;
		}
	}
}
