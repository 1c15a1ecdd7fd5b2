// Stands in for the toolkit's group (Teigha.DatabaseServices.Group): a named set of entities.
using System;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public class Group : DBObject
	{
		readonly List<ObjectId> entities = new List<ObjectId>();

		public Group() : base(IntPtr.Zero, true)
		{
		}

		public Group(string description, bool selectable) : this()
		{
			Description = description;
			Selectable = selectable;
		}

		public string Description { get; set; } = "";
		public bool Selectable { get; set; } = true;
		public int NumEntities => entities.Count;

		public void Append(ObjectId id)
		{
			entities.Add(id);
		}

		public ObjectId[] GetAllEntityIds()
		{
			return entities.ToArray();
		}
	}
}
