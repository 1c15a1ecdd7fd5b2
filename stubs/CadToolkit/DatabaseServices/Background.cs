// Stands in for the toolkit's background (Teigha.DatabaseServices.Background): what is shown behind a view.
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>Backgrounds live in the named objects dictionary under ACAD_BACKGROUND.</summary>
	public abstract class Background : DBObject
	{
		protected Background() : base(IntPtr.Zero, true)
		{
		}

		/// <summary>The drawing's dictionary of backgrounds; made when asked for and it is not there yet (else Null).</summary>
		public static ObjectId GetBackgroundDictionaryId(Database database, bool createIfNotPresent)
		{
			var named = (DBDictionary)database.Find(database.NamedObjectsDictionaryId);
			if (named.Contains("ACAD_BACKGROUND"))
				return named.GetAt("ACAD_BACKGROUND");
			return createIfNotPresent ? named.SetAt("ACAD_BACKGROUND", new DBDictionary()) : ObjectId.Null;
		}
	}
}
