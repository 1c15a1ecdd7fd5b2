// Stands in for the drawing toolkit's drawing context of a database (Teigha.GraphicsInterface.ContextForDbDatabase).
using System;
using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public class ContextForDbDatabase : DisposableWrapper
	{
		public ContextForDbDatabase(Database database) : base(IntPtr.Zero, true)
		{
			Database = database;
		}

		public Database Database { get; }
		public System.Drawing.Color PaletteBackground { get; set; }
		public bool IsPlotGeneration { get; private set; }

		public void SetPlotGeneration(bool plotGeneration)
		{
			IsPlotGeneration = plotGeneration;
		}
	}
}
