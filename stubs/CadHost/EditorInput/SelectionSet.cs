// Stands in for the CAD application's selection set (IntelliCAD.EditorInput.SelectionSet).
using Teigha.DatabaseServices;

namespace IntelliCAD.EditorInput
{
	public class SelectionSet
	{
		readonly ObjectId[] ids;

		internal SelectionSet(ObjectId[] ids)
		{
			this.ids = ids;
		}

		public ObjectId[] GetObjectIds()
		{
			return (ObjectId[])ids.Clone();
		}
	}
}
