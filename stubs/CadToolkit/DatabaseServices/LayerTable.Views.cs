// Stands in for the toolkit's layer table (Teigha.DatabaseServices.LayerTable): usage data and its views.
namespace Teigha.DatabaseServices
{
	public sealed partial class LayerTable
	{
		/// <summary>Marks each layer used when an entity of the drawing lies on it.</summary>
		public void GenerateUsageData()
		{
			var used = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
			foreach (DBObject obj in ObjectId.Database.Objects)
				if (obj is Entity entity)
					used.Add(entity.Layer);
			foreach (ObjectId id in this)
			{
				var layer = (LayerTableRecord)ObjectId.Database.Find(id);
				layer.IsUsed = used.Contains(layer.Name);
			}
		}

		/// <summary>The table with hidden layers too; the stand-in's table always lists every layer.</summary>
		public LayerTable IncludingHidden => this;

		/// <summary>The table without reconciled layers; the stand-in's table lists every layer.</summary>
		public LayerTable SkippingReconciled => this;
	}
}
