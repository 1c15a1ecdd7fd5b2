// Stands in for the drawing toolkit's layout manager (Teigha.DatabaseServices.LayoutManager): the current layout.
namespace Teigha.DatabaseServices
{
	/// <summary>The stand-in's drawings are shown in model space only: the current layout is "Model".</summary>
	public class LayoutManager
	{
		LayoutManager()
		{
		}

		public static LayoutManager Current { get; } = new LayoutManager();

		public string CurrentLayout => "Model";
	}
}
