// Stands in for the drawing toolkit's property dictionary (Teigha.Runtime.Dictionary): putting a value by id, or by key handing back the previous one and the id.
namespace Teigha.Runtime
{
	public partial class Dictionary
	{
		/// <summary>Puts the value under the id's key, and hands back the one it replaces.</summary>
		public RXObject AtPut(int id, RXObject value)
		{
			return AtPut(KeyAt(id), value);
		}

		public void AtPut(string key, RXObject value, out RXObject previous)
		{
			previous = AtPut(key, value);
		}

		public void AtPut(string key, RXObject value, ref int id, ref RXObject previous)
		{
			previous = AtPut(key, value);
			id = IdAt(key);
		}
	}
}
