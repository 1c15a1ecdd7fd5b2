// Stands in for the toolkit's associative network (Teigha.DatabaseServices.AssocNetwork): the actions that depend on each other, kept in a drawing or on an object.
using System;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A drawing's network is kept in its named objects dictionary under its key; an object's networks are
	/// kept by the drawing for the object and key while the drawing is open. Evaluation is not rebuilt:
	/// the stand-in solves no dependencies.
	/// </summary>
	public class AssocNetwork : DBObject
	{
		readonly List<ObjectId> actions = new List<ObjectId>();

		public AssocNetwork() : base(IntPtr.Zero, true)
		{
		}

		public ObjectIdCollection GetActions => new ObjectIdCollection(actions.ToArray());

		public void AddAction(ObjectId actionId, bool alsoSetAsDatabaseOwner)
		{
			if (!actions.Contains(actionId))
				actions.Add(actionId);
		}

		public void RemoveAction(ObjectId actionId, bool alsoEraseIt)
		{
			if (actions.Remove(actionId) && alsoEraseIt)
				actionId.Open(OpenMode.ForWrite).Erase();
		}

		public void RemoveAllActions(bool alsoEraseThem)
		{
			foreach (ObjectId id in actions.ToArray())
				RemoveAction(id, alsoEraseThem);
		}

		public void Evaluate(AssocEvaluationCallback callback)
		{
		}

		public static ObjectId GetInstanceFromDatabase(Database database, bool createIfDoesNotExist, string dictionaryKey)
		{
			var named = (DBDictionary)database.NamedObjectsDictionaryId.Open(OpenMode.ForWrite);
			if (named.Contains(dictionaryKey))
				return named.GetAt(dictionaryKey);
			return createIfDoesNotExist ? named.SetAt(dictionaryKey, new AssocNetwork()) : ObjectId.Null;
		}

		public static void RemoveInstanceFromDatabase(Database database, bool alsoEraseIt, string dictionaryKey)
		{
			var named = (DBDictionary)database.NamedObjectsDictionaryId.Open(OpenMode.ForWrite);
			if (named.Contains(dictionaryKey))
				Remove(named.Remove(dictionaryKey), alsoEraseIt);
		}

		public static ObjectId GetInstanceFromObject(ObjectId owner, bool createIfDoesNotExist, bool addToTopLevelNetwork, string dictionaryKey)
		{
			Dictionary<(ObjectId, string), ObjectId> networks = owner.Database.ObjectNetworks;
			if (networks.TryGetValue((owner, dictionaryKey), out ObjectId id))
				return id;
			if (!createIfDoesNotExist)
				return ObjectId.Null;
			return networks[(owner, dictionaryKey)] = owner.Database.AddDBObject(new AssocNetwork());
		}

		public static void RemoveInstanceFromObject(ObjectId owner, bool alsoEraseIt, string dictionaryKey)
		{
			Dictionary<(ObjectId, string), ObjectId> networks = owner.Database.ObjectNetworks;
			if (networks.TryGetValue((owner, dictionaryKey), out ObjectId id) && networks.Remove((owner, dictionaryKey)))
				Remove(id, alsoEraseIt);
		}

		static void Remove(ObjectId id, bool alsoEraseIt)
		{
			if (alsoEraseIt)
				id.Open(OpenMode.ForWrite).Erase();
		}
	}
}
