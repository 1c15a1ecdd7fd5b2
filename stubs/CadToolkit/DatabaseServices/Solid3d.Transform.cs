// Stands in for the toolkit's 3D solid (Teigha.DatabaseServices.Solid3d): transforms and the drawing's defaults.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Solid3d
	{
		/// <summary>The stand-in's solids have no body, so there is nothing to move.</summary>
		public override void TransformBy(Matrix3d transform)
		{
		}

		/// <summary>Takes the drawing's defaults; a new solid records its history when the drawing's SolidHist is 1.</summary>
		public override void SetDatabaseDefaults(Database database)
		{
			base.SetDatabaseDefaults(database);
			RecordHistory = database.SolidHist == 1;
		}
	}
}
