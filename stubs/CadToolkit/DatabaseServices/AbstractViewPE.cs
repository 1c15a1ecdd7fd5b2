// Stands in for the drawing toolkit's view protocol (Teigha.DatabaseServices.AbstractViewPE): what a view's camera can be asked to do.
using System;
using Teigha.GraphicsSystem;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public class AbstractViewPE : RXObject
	{
		readonly View view;

		public AbstractViewPE(View view) : base(IntPtr.Zero, true)
		{
			this.view = view;
		}

		/// <summary>Fits the view to what it shows; nothing is rendered, so there is no camera to move.</summary>
		public void ZoomExtents()
		{
		}
	}
}
