// Stands in for the toolkit's 3D solid (Teigha.DatabaseServices.Solid3d): interference with another solid.
namespace Teigha.DatabaseServices
{
	public partial class Solid3d
	{
		/// <summary>A stand-in solid has no body, so it meets no other solid.</summary>
		public bool CheckInterference(Solid3d otherSolid)
		{
			return false;
		}
	}
}
