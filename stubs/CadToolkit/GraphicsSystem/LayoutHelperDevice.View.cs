// Stands in for the drawing toolkit's layout device (Teigha.GraphicsSystem.LayoutHelperDevice): the view of its active layout.
namespace Teigha.GraphicsSystem
{
	public partial class LayoutHelperDevice
	{
		/// <summary>The view the layout is shown in: the device's first, made when it has none.</summary>
		public View ActiveView
		{
			get
			{
				if (views.Count == 0)
					views.Add(new View());
				return views[0];
			}
		}
	}
}
