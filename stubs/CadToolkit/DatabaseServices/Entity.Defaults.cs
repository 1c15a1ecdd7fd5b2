// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): its layer by id, the drawing's
// defaults, properties taken from another entity, and its transform.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>The record of the layer named by Layer, in the entity's drawing (Null when none); setting it takes the record's name.</summary>
		public ObjectId LayerId
		{
			get
			{
				Database database = ObjectId.Database;
				if (database == null || database.LayerTableId.IsNull)
					return ObjectId.Null;
				var layers = (LayerTable)database.Find(database.LayerTableId);
				return layers.Has(Layer) ? layers[Layer] : ObjectId.Null;
			}
			set
			{
				if (!value.IsNull)
					Layer = ((LayerTableRecord)value.Database.Find(value)).Name;
			}
		}

		/// <summary>Takes the drawing's current layer.</summary>
		public virtual void SetDatabaseDefaults(Database database)
		{
			DefaultsDatabase = database;
			LayerId = database.Clayer;
		}

		/// <summary>Takes the layer, colour and transparency of the other entity.</summary>
		public void SetPropertiesFrom(Entity entity)
		{
			Layer = entity.Layer;
			Color = entity.Color;
			Transparency = entity.Transparency;
		}

		/// <summary>Moves, turns or scales the entity; each entity type that can be transformed does it.</summary>
		public virtual void TransformBy(Matrix3d transform)
		{
			throw new Runtime.Exception("eNotApplicable: the stand-in does not transform a " + GetType().Name + ".");
		}
	}
}
