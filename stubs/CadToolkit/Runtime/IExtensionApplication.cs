// Stands in for the toolkit's extension application (Teigha.Runtime): the host calls Initialize when it
// loads a plug-in and Terminate when it closes.
namespace Teigha.Runtime
{
	public interface IExtensionApplication
	{
		void Initialize();
		void Terminate();
	}
}
