// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): its material by id.
using System.Linq;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>The drawing's material named by Material (Null when none); setting it takes the material's name.</summary>
		public ObjectId MaterialId
		{
			get
			{
				Database database = ObjectId.Database;
				return database?.Objects.OfType<Material>().FirstOrDefault(m => m.Name == Material)?.ObjectId ?? ObjectId.Null;
			}
			set
			{
				if (!value.IsNull)
					Material = ((Material)value.Database.Find(value)).Name;
			}
		}
	}
}
