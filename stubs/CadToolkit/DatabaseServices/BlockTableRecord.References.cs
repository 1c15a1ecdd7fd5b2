// Stands in for the toolkit's block (Teigha.DatabaseServices.BlockTableRecord): the references to it, its kind, and entities taken from other blocks.
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class BlockTableRecord
	{
		/// <summary>The stand-in has no dynamic blocks.</summary>
		public bool IsDynamicBlock => false;

		/// <summary>A block whose name starts with '*' that is not a layout's.</summary>
		public bool IsAnonymous => Name != null && Name.StartsWith("*") && !IsLayout;

		public bool IsLayout => Name != null && (Name.StartsWith(ModelSpace, System.StringComparison.OrdinalIgnoreCase) || Name.StartsWith(PaperSpace, System.StringComparison.OrdinalIgnoreCase));

		/// <summary>The block references in the drawing that insert this block.</summary>
		public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity)
		{
			return new ObjectIdCollection(Database.Objects.OfType<BlockReference>().Where(r => r.BlockTableRecord == ObjectId).Select(r => r.ObjectId).ToArray());
		}

		/// <summary>The erased block references that inserted this block.</summary>
		public ObjectIdCollection GetErasedBlockReferenceIds()
		{
			return new ObjectIdCollection(Database.ErasedObjects.OfType<BlockReference>().Where(r => r.BlockTableRecord == ObjectId).Select(r => r.ObjectId).ToArray());
		}

		/// <summary>The block's draw order table, made in its extension dictionary (under ACAD_SORTENTS) the first time.</summary>
		public ObjectId DrawOrderTableId
		{
			get
			{
				CreateExtensionDictionary();
				var dictionary = (DBDictionary)Database.Find(ExtensionDictionary);
				return dictionary.Contains("ACAD_SORTENTS") ? dictionary.GetAt("ACAD_SORTENTS") : dictionary.SetAt("ACAD_SORTENTS", new DrawOrderTable());
			}
		}

		/// <summary>Moves the entities from their blocks into this one.</summary>
		public void AssumeOwnershipOf(ObjectIdCollection entitiesToMove)
		{
			foreach (ObjectId id in entitiesToMove)
			{
				DBObject entity = Database.Find(id);
				if (!entity.OwnerId.IsNull)
					Database.Find(entity.OwnerId).Disown(entity);
				entity.OwnerId = ObjectId;
				Own(entity);
			}
		}
	}
}
