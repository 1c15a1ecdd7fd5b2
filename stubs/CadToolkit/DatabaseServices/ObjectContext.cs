// Stands in for the toolkit's object context (Teigha.DatabaseServices.ObjectContext): a named context an object can carry, as an annotation scale.
using System;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public abstract class ObjectContext : RXObject
	{
		protected ObjectContext() : base(IntPtr.Zero, true)
		{
		}

		public string Name { get; set; }
		public string CollectionName { get; internal set; } = "";

		/// <summary>Its number within its collection, given when it is added.</summary>
		public long UniqueIdentifier { get; internal set; }
	}
}
