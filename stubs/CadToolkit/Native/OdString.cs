// Stands in for the toolkit's native string (OdString): four bytes, as in the native records, holding the number of a string the stand-in keeps.
using System.Collections.Generic;

internal struct OdString
{
	static readonly List<string> strings = new List<string> { "" };
	static readonly Dictionary<string, int> numbers = new Dictionary<string, int> { { "", 0 } };

	int number;

	/// <summary>A string for the given text; null gives the empty string.</summary>
	internal static OdString Of(string value)
	{
		value = value ?? "";
		lock (strings)
		{
			if (!numbers.TryGetValue(value, out int number))
			{
				number = strings.Count;
				strings.Add(value);
				numbers.Add(value, number);
			}
			return new OdString { number = number };
		}
	}

	/// <summary>The text; a zeroed string is empty.</summary>
	internal string Value
	{
		get
		{
			lock (strings)
				return strings[number];
		}
	}
}
