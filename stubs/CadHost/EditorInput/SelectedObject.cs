// Stands in for the CAD application's selected object (IntelliCAD.EditorInput.SelectedObject): an entity of a selection set.
using Teigha.DatabaseServices;

namespace IntelliCAD.EditorInput
{
	public class SelectedObject
	{
		internal SelectedObject(ObjectId objectId)
		{
			ObjectId = objectId;
		}

		public ObjectId ObjectId { get; }
	}
}
