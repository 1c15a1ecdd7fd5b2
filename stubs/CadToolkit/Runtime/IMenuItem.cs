// Stands in for the toolkit's menu item (Teigha.Runtime.IMenuItem), an item of a right-click menu.
namespace Teigha.Runtime
{
	public interface IMenuItem
	{
	}
}
