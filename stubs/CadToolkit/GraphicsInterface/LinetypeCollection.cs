// Stands in for the toolkit's list of drawn linetypes (Teigha.GraphicsInterface.LinetypeCollection).
using System.Collections.ObjectModel;
using Teigha.DatabaseServices;

namespace Teigha.GraphicsInterface
{
	public class LinetypeCollection : Collection<ObjectId>
	{
	}
}
