// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): a copy in no drawing.
namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		/// <summary>A new object of the same kind with the same data (what its drawing file holds), in no drawing.</summary>
		public object Clone()
		{
			return DwgFile.Copy(this, id => id);
		}
	}
}
