// Stands in for the drawing toolkit's client data of a view (Teigha.GraphicsSystem.ClientViewInfo): the viewport it shows.
namespace Teigha.GraphicsSystem
{
	public struct ClientViewInfo
	{
		internal ClientViewInfo(long viewportObjectId)
		{
			ViewportObjectId = viewportObjectId;
		}

		/// <summary>The handle of the viewport the view shows; 0 for none.</summary>
		public long ViewportObjectId { get; }
	}
}
