// Stands in for the CAD application's selection set (IntelliCAD.EditorInput.SelectionSet).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;

namespace IntelliCAD.EditorInput
{
	public class SelectionSet : IEnumerable<SelectedObject>
	{
		readonly ObjectId[] ids;

		internal SelectionSet(ObjectId[] ids)
		{
			this.ids = ids;
		}

		public int Count => ids.Length;

		public ObjectId[] GetObjectIds()
		{
			return (ObjectId[])ids.Clone();
		}

		public IEnumerator<SelectedObject> GetEnumerator()
		{
			return ids.Select(id => new SelectedObject(id)).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
