// Stands in for the toolkit's drawing context (Teigha.GraphicsInterface.Context): the drawing drawn and how.
using System;
using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public abstract class Context : RXObject
	{
		protected Context() : base(IntPtr.Zero, true)
		{
		}

		public abstract Database Database { get; }
		public virtual bool IsBoundaryClipping => false;
		public virtual bool IsPlotGeneration => false;
		public virtual bool IsPostScriptOut => false;
	}
}
