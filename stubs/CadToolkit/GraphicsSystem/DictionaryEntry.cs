// Stands in for the drawing toolkit's entry of a device's property dictionary (Teigha.GraphicsSystem.DictionaryEntry).
using Teigha.Runtime;

namespace Teigha.GraphicsSystem
{
	public struct DictionaryEntry
	{
		internal DictionaryEntry(string key, RXObject value)
		{
			Key = key;
			Value = value;
		}

		public string Key { get; }
		public RXObject Value { get; }
	}
}
