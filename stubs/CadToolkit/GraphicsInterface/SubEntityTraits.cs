// Stands in for the toolkit's drawing traits (Teigha.GraphicsInterface.SubEntityTraits): they keep what is set.
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public enum FillType
	{
		FillAlways
	}

	public class SubEntityTraits : RXObject
	{
		protected internal SubEntityTraits() : base(System.IntPtr.Zero, true)
		{
		}

		/// <summary>
		/// Each trait here only keeps the value set, unlike the toolkit, which applies it to what
		/// is drawn.
		/// </summary>
		public virtual short Color { get; set; }
		public virtual Transparency Transparency { get; set; }
		public virtual FillType FillType { get; set; }
		public virtual EntityColor TrueColor { get; set; }
		public virtual int DrawFlags { get; set; }
		public virtual ObjectId Layer { get; set; }
		public virtual ObjectId LineType { get; set; }
		public virtual double LineTypeScale { get; set; }
		public virtual LineWeight LineWeight { get; set; }
		public virtual Mapper Mapper { get; set; }
		public virtual ObjectId Material { get; set; }
		public virtual PlotStyleDescriptor PlotStyleDescriptor { get; set; }
		public virtual bool Sectionable { get; set; }
		public virtual bool SelectionOnlyGeometry { get; set; }
		public virtual ShadowFlags ShadowFlags { get; set; }
		public virtual double Thickness { get; set; }
		public virtual ObjectId VisualStyle { get; set; }
		public virtual SelectionFlags SelectionFlags { get; set; }

		/// <summary>Nothing is drawn, so there are no layer flags, lights, entity set-ups or selection markers to keep.</summary>
		protected virtual void SetLayerFlags(DrawableTraits.LayerFlags flags)
		{
		}

		/// <summary>
		/// Empty here: the light is not recorded, and the entity is not read for its traits.
		/// </summary>
		public virtual void AddLight(ObjectId lightId)
		{
		}

		public virtual void SetupForEntity(Entity entity)
		{
		}

		public virtual void SetSelectionMarker(System.IntPtr sm)
		{
		}
	}
}
