// Stands in for the toolkit's command declaration (Teigha.Runtime.ICommandLineCallable): an attribute
// that makes a method a command; the host finds commands by it.
namespace Teigha.Runtime
{
	public interface ICommandLineCallable
	{
		string GlobalName { get; }

		/// <summary>The command's local name, or null when it has only its global name.</summary>
		string LocalizedNameId { get; }
	}
}
