// Stands in for the drawing toolkit's database (Teigha.DatabaseServices.Database): its units system and layer 0.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>Header value: the drawing's units, English or metric.</summary>
		public MeasurementValue Measurement { get; set; }

		/// <summary>The layer named "0".</summary>
		public ObjectId LayerZero => ((LayerTable)Find(LayerTableId))["0"];
	}
}
