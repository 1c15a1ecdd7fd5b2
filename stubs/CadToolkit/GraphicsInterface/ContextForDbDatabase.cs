// Stands in for the drawing toolkit's drawing context of a database (Teigha.GraphicsInterface.ContextForDbDatabase).
using Teigha.DatabaseServices;

namespace Teigha.GraphicsInterface
{
	public class ContextForDbDatabase : Context
	{
		bool plotGeneration;

		public ContextForDbDatabase(Database database)
		{
			Database = database;
		}

		public override Database Database { get; }
		public System.Drawing.Color PaletteBackground { get; set; }
		public override bool IsPlotGeneration => plotGeneration;
		public bool UseGsModel { get; set; }

		public void SetPlotGeneration(bool plotGeneration)
		{
			this.plotGeneration = plotGeneration;
		}
	}
}
