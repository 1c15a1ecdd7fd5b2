// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): visibility, defaults, transforms and copied properties, beside Entities.cs.
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		public bool Visible { get; set; } = true;

		/// <summary>The drawing's current layer, colour by layer.</summary>
		public void SetDatabaseDefaults()
		{
			if (!Database.Clayer.IsNull)
				Layer = ((LayerTableRecord)Database.Find(Database.Clayer)).Name;
			Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
		}

		/// <summary>The stand-in transforms the entity types whose callers move them.</summary>
		public virtual void TransformBy(Matrix3d transform)
		{
			throw new Runtime.Exception("eNotImplementedYet: transforming a " + GetType().Name);
		}

		/// <summary>Takes the layer, colour, transparency and visibility of the other entity.</summary>
		public void SetPropertiesFrom(Entity entity)
		{
			Layer = entity.Layer;
			Color = entity.Color;
			Transparency = entity.Transparency;
			Visible = entity.Visible;
		}
	}
}
