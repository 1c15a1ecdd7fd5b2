// Stands in for the toolkit's RXObject (Teigha.Runtime.RXObject): a copy of an object.
namespace Teigha.Runtime
{
	public abstract partial class RXObject
	{
		/// <summary>A copy with the same data (database objects: a copy in no drawing).</summary>
		public virtual object Clone()
		{
			return MemberwiseClone();
		}
	}
}
