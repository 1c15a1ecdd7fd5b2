// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): DXF output in the current version.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>As DxfOut in the current version; DXF is not rebuilt, so the text is the stand-in's own format whether or not it is binary.</summary>
		public void DxfOut(string fileName, int precision, bool saveThumbnailImage)
		{
			DxfOut(fileName, precision, DwgVersion.Current);
		}
	}
}
