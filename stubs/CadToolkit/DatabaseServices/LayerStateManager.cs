// Stands in for the toolkit's layer states of a drawing (Teigha.DatabaseServices.LayerStateManager): named snapshots of the layers' properties.
using System;
using System.Collections.Generic;
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A layer state keeps, for each layer of the drawing when it was saved, the properties its mask
	/// names (colour, linetype); restoring one sets those of them that the restore mask names back on
	/// the layers still there. States are kept while the drawing is open (not saved). Each change raises
	/// its "to be" event, then its done event.
	/// </summary>
	public class LayerStateManager
	{
		readonly Database database;
		readonly Dictionary<string, (LayerStateMasks Mask, Dictionary<string, (Color Color, ObjectId Linetype)> Layers)> states =
			new Dictionary<string, (LayerStateMasks, Dictionary<string, (Color, ObjectId)>)>(StringComparer.OrdinalIgnoreCase);

		internal LayerStateManager(Database database)
		{
			this.database = database;
		}

		public event LayerStateEventHandler LayerStateCreated;
		public event LayerStateEventHandler LayerStateCompareFailed;
		public event LayerStateEventHandler LayerStateToBeRestored;
		public event LayerStateEventHandler LayerStateRestored;
		public event LayerStateEventHandler AbortLayerStateRestore;
		public event LayerStateEventHandler LayerStateToBeDeleted;
		public event LayerStateEventHandler AbortLayerStateDelete;
		public event LayerStateDeletedEventHandler LayerStateDeleted;
		public event LayerStateRenameEventHandler LayerStateToBeRenamed;
		public event LayerStateRenameEventHandler AbortLayerStateRename;
		public event LayerStateRenameEventHandler LayerStateRenamed;

		public bool HasLayerState(string name)
		{
			return states.ContainsKey(name);
		}

		public void SaveLayerState(string name, LayerStateMasks mask, ObjectId viewportId)
		{
			var layers = new Dictionary<string, (Color, ObjectId)>(StringComparer.OrdinalIgnoreCase);
			foreach (ObjectId id in (LayerTable)database.Find(database.LayerTableId))
			{
				var layer = (LayerTableRecord)database.Find(id);
				layers[layer.Name] = (layer.Color, layer.LinetypeObjectId);
			}
			states[name] = (mask, layers);
			LayerStateCreated?.Invoke(this, new LayerStateEventArgs(name));
		}

		public void RestoreLayerState(string name, ObjectId viewportId, int restoreFlags, LayerStateMasks mask)
		{
			var state = Find(name);
			LayerStateToBeRestored?.Invoke(this, new LayerStateEventArgs(name));
			foreach (ObjectId id in (LayerTable)database.Find(database.LayerTableId))
			{
				var layer = (LayerTableRecord)database.Find(id);
				if (!state.Layers.TryGetValue(layer.Name, out var saved))
					continue;
				if ((state.Mask & mask & LayerStateMasks.Color) != 0)
					layer.Color = saved.Color;
				if ((state.Mask & mask & LayerStateMasks.LineType) != 0)
					layer.LinetypeObjectId = saved.Linetype;
			}
			LayerStateRestored?.Invoke(this, new LayerStateEventArgs(name));
		}

		public void RenameLayerState(string oldName, string newName)
		{
			var state = Find(oldName);
			if (states.ContainsKey(newName))
				throw new Runtime.Exception(Runtime.ErrorStatus.DuplicateKey);
			LayerStateToBeRenamed?.Invoke(this, new LayerStateRenameEventArgs(oldName, newName));
			states.Remove(oldName);
			states[newName] = state;
			LayerStateRenamed?.Invoke(this, new LayerStateRenameEventArgs(oldName, newName));
		}

		public void DeleteLayerState(string name)
		{
			Find(name);
			LayerStateToBeDeleted?.Invoke(this, new LayerStateEventArgs(name));
			states.Remove(name);
			LayerStateDeleted?.Invoke(this, new LayerStateDeletedEventArgs(name));
		}

		(LayerStateMasks Mask, Dictionary<string, (Color Color, ObjectId Linetype)> Layers) Find(string name)
		{
			if (!states.TryGetValue(name, out var state))
				throw new Runtime.Exception(Runtime.ErrorStatus.KeyNotFound);
			return state;
		}
	}
}
