// Stands in for the toolkit's RXObject (Teigha.Runtime.RXObject): taking another object's data.
using Teigha.DatabaseServices;

namespace Teigha.Runtime
{
	public abstract partial class RXObject
	{
		/// <summary>Takes the other object's data; only database objects carry data to take.</summary>
		public void CopyFrom(RXObject source)
		{
			if (!(this is DBObject target && source is DBObject from))
				throw new Exception(ErrorStatus.NotApplicable);
			target.CopyFrom(from);
		}
	}
}
