/*
 * Holds an entity's color index, layer name and transparency, taken from explicit values, from a
 * Teigha entity, or from fixed defaults.
 */
using Teigha.Colors;
using Teigha.DatabaseServices;

namespace ZalnoNia
{
	public class EntityProperties
	{
		private int _color;
		private string _layer;
		private Transparency _transparency;

		public int Color { get => _color; set => _color = value; }
		public string Layer { get => _layer; set => _layer = value; }
		public Transparency Transparency { get => _transparency; set => _transparency = value; }

		/// <summary>
		/// The byte parameter limits the stored color to indices 0 to 255.
		/// </summary>
		public EntityProperties(byte color, string layer, Transparency trans)
        {
			this._color = color;
			this._layer = layer;
			this._transparency = trans;
        }


		public EntityProperties(Entity ent)
		{
			// Only the color index is kept; the entity's full Color object is not copied.
			this._color = ent.ColorIndex;
			this._layer = ent.Layer;
			this._transparency = ent.Transparency;
		}

		public EntityProperties()
		{
			this._color = 1;
			this._layer = string.Empty;
			this._transparency = new Transparency(80);
		}
	}
}
