// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): the drawing's defaults and its transform.
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>Takes the drawing's current layer, with colour by layer.</summary>
		public void SetDatabaseDefaults(Database database)
		{
			if (!database.Clayer.IsNull)
				Layer = ((SymbolTableRecord)database.Find(database.Clayer)).Name;
			Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
		}

		/// <summary>Moves, turns or scales the entity; each entity type that can be transformed does it.</summary>
		public virtual void TransformBy(Matrix3d transform)
		{
			throw new Runtime.Exception("eNotApplicable: the stand-in does not transform a " + GetType().Name + ".");
		}
	}
}
