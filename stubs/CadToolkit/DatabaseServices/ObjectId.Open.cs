// Stands in for the toolkit's object id (Teigha.DatabaseServices.ObjectId): the members its callers use beside Database.cs.
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public partial struct ObjectId
	{
		public static ObjectId Null => default(ObjectId);

		public bool IsErased => !IsNull && Database.IsErased(Handle.Value);

		public RXClass ObjectClass => RXObject.GetClass(Database.Find(this).GetType());

		public DBObject Open(OpenMode mode)
		{
			return Database.Find(this);
		}

		public static bool operator ==(ObjectId a, ObjectId b)
		{
			return a.Database == b.Database && a.Handle.Value == b.Handle.Value;
		}

		public static bool operator !=(ObjectId a, ObjectId b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is ObjectId other && this == other;
		}

		public override int GetHashCode()
		{
			return Handle.Value.GetHashCode();
		}

		/// <summary>Whether the id names an object that is in its database (not erased).</summary>
		public bool IsValid => !IsNull && !IsErased && Database.TryGetObjectId(Handle, out ObjectId _);

		/// <summary>The id as its handle in parentheses.</summary>
		public override string ToString()
		{
			return "(" + Handle + ")";
		}
	}
}
