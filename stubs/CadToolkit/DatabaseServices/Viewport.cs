// Stands in for the toolkit's viewport (Teigha.DatabaseServices.Viewport): a view of model space on a layout, at a scale.
using System;

namespace Teigha.DatabaseServices
{
	public class Viewport : Entity
	{
		public Viewport() : base(IntPtr.Zero, true)
		{
			CustomScale = 1;
		}

		public AnnotationScale AnnotationScale { get; set; }
		public double CustomScale { get; set; }
	}
}
