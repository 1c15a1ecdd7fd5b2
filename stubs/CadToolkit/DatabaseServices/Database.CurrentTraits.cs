// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): the header values new entities take their linetype, line weight, linetype scale and material from.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		ObjectId celtype;

		/// <summary>The current linetype; unset, the drawing's ByLayer linetype.</summary>
		public ObjectId Celtype
		{
			get
			{
				if (!celtype.IsNull || LinetypeTableId.IsNull)
					return celtype;
				var linetypes = (LinetypeTable)Find(LinetypeTableId);
				return linetypes.Has("ByLayer") ? linetypes["ByLayer"] : celtype;
			}
			set => celtype = value;
		}

		public LineWeight Celweight { get; set; } = LineWeight.ByLayer;
		public double Celtscale { get; set; } = 1;
		public ObjectId Cmaterial { get; set; }
	}
}
