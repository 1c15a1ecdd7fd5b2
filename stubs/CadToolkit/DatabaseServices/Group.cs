// Stands in for the toolkit's group (Teigha.DatabaseServices.Group): a named, ordered list of entities.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// The entities of a group, in order. Its name is its entry in the group dictionary; the Set
	/// methods change each member entity.
	/// </summary>
	public class Group : DBObject
	{
		readonly List<ObjectId> entities = new List<ObjectId>();
		string name = "";

		public Group() : base(IntPtr.Zero, true)
		{
			Selectable = true;
		}

		public Group(string description, bool selectable) : this()
		{
			Description = description;
			Selectable = selectable;
		}

		public string Description { get; set; } = "";
		public bool Selectable { get; set; }
		public bool IsAnonymous { get; set; }
		public bool IsNotAccessible => false;
		public int NumEntities => entities.Count;

		/// <summary>The group's name; setting it renames its entry in the dictionary that owns it.</summary>
		public string Name
		{
			get => name;
			set
			{
				if (!OwnerId.IsNull && Database.Find(OwnerId) is DBDictionary dictionary)
				{
					DBDictionaryEntry entry = dictionary.FirstOrDefault(e => e.Value == ObjectId);
					if (entry.Key != null)
						dictionary.Remove(entry.Key);
					dictionary.SetAt(value, this);
				}
				name = value;
			}
		}

		/// <summary>The members in the drawing file: their handles, split by ';' (in the working drawing, for a group in none yet).</summary>
		[Saved]
		internal string Entities
		{
			get => String.Join(";", entities.Select(id => id.Handle.ToString()));
			set
			{
				entities.Clear();
				entities.AddRange(value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(h => (Database ?? HostApplicationServices.WorkingDatabase).IdOf(Convert.ToInt64(h, 16))));
			}
		}

		public ObjectId[] GetAllEntityIds()
		{
			return entities.ToArray();
		}

		public bool Has(Entity entity)
		{
			return entities.Contains(entity.ObjectId);
		}

		public int GetIndex(ObjectId id)
		{
			return entities.IndexOf(id);
		}

		public void Append(ObjectId id)
		{
			entities.Add(id);
		}

		public void Append(ObjectIdCollection ids)
		{
			entities.AddRange(ids);
		}

		public void Prepend(ObjectId id)
		{
			entities.Insert(0, id);
		}

		public void Prepend(ObjectIdCollection ids)
		{
			entities.InsertRange(0, ids);
		}

		public void InsertAt(int index, ObjectId id)
		{
			entities.Insert(index, id);
		}

		public void InsertAt(int index, ObjectIdCollection ids)
		{
			entities.InsertRange(index, ids);
		}

		public void Remove(ObjectId id)
		{
			entities.Remove(id);
		}

		public void Remove(ObjectIdCollection ids)
		{
			foreach (ObjectId id in ids)
				entities.Remove(id);
		}

		public void RemoveAt(int index)
		{
			entities.RemoveAt(index);
		}

		/// <summary>Removes the ids from the index on.</summary>
		public void RemoveAt(int index, ObjectIdCollection ids)
		{
			foreach (ObjectId id in ids)
			{
				int at = entities.IndexOf(id, index);
				if (at >= 0)
					entities.RemoveAt(at);
			}
		}

		public void Replace(ObjectId oldId, ObjectId newId)
		{
			entities[entities.IndexOf(oldId)] = newId;
		}

		/// <summary>Moves the number of entities from one index to another.</summary>
		public void Transfer(int fromIndex, int toIndex, int numItems)
		{
			List<ObjectId> moved = entities.GetRange(fromIndex, numItems);
			entities.RemoveRange(fromIndex, numItems);
			entities.InsertRange(toIndex, moved);
		}

		public void Clear()
		{
			entities.Clear();
		}

		public void Reverse()
		{
			entities.Reverse();
		}

		/// <summary>An anonymous group is named *A and a number.</summary>
		public void SetAnonymous()
		{
			IsAnonymous = true;
			Name = "*A" + Handle;
		}

		public void SetColor(Color color)
		{
			Each(e => e.Color = color);
		}

		public void SetColorIndex(int color)
		{
			Each(e => e.Color = Color.FromColorIndex(ColorMethod.ByAci, (short)color));
		}

		public void SetLayer(ObjectId id)
		{
			Each(e => e.LayerId = id);
		}

		public void SetLayer(string newLayer)
		{
			Each(e => e.Layer = newLayer);
		}

		public void SetLinetype(ObjectId id)
		{
			Each(e => e.Linetype = SymbolTable.RecordName(id, e.Linetype));
		}

		public void SetLinetypeScale(double scale)
		{
			Each(e => e.LinetypeScale = scale);
		}

		public void SetVisibility(bool visible)
		{
			Each(e => e.Visible = visible);
		}

		/// <summary>Highlighting is shown on screen; the stand-in shows no drawing.</summary>
		public void SetHighlight(bool highlight)
		{
		}

		void Each(Action<Entity> change)
		{
			foreach (ObjectId id in entities)
				change((Entity)id.Database.Find(id));
		}
	}
}
