// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): its events.
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A drawing tells of its reads and saves, of an insert into it and of its end (its first Dispose).
	/// Objects are not opened in modes in the stand-in, so ObjectOpenedForModify is not raised.
	/// </summary>
	public partial class Database
	{
		bool destroyed;

		public event EventHandler AbortDxfIn;
		public event EventHandler AbortDxfOut;
		public event EventHandler AbortSave;
		public event IdMappingEventHandler BeginDeepClone;
		public event IdMappingEventHandler BeginDeepCloneTranslation;
		public event EventHandler BeginDxfIn;
		public event EventHandler BeginDxfOut;
		public event BeginInsertEventHandler BeginInsert;
		public event DatabaseIOEventHandler BeginSave;
		public event BeginWblockBlockEventHandler BeginWblockBlock;
		public event BeginWblockEntireDatabaseEventHandler BeginWblockEntireDatabase;
		public event BeginWblockObjectsEventHandler BeginWblockObjects;
		public event BeginWblockSelectedObjectsEventHandler BeginWblockSelectedObjects;
		public event EventHandler DatabaseToBeDestroyed;
		public event EventHandler DeepCloneAborted;
		public event EventHandler DeepCloneEnded;
		public event EventHandler Disposed;
		public event DatabaseIOEventHandler DwgFileOpened;
		public event EventHandler DxfInComplete;
		public event EventHandler DxfOutComplete;
		public event EventHandler InitialDwgFileOpenComplete;
		public event EventHandler InsertAborted;
		public event EventHandler InsertEnded;
		public event IdMappingEventHandler InsertMappingAvailable;
		public event ObjectEventHandler ObjectAppended;
		public event ObjectErasedEventHandler ObjectErased;
		public event ObjectEventHandler ObjectModified;
		public event ObjectEventHandler ObjectOpenedForModify;
		public event ObjectEventHandler ObjectReappended;
		public event ObjectEventHandler ObjectUnappended;
		public event EventHandler PartialOpenNotice;
		public event ProxyResurrectionCompletedEventHandler ProxyResurrectionCompleted;
		public event DatabaseIOEventHandler SaveComplete;
		public event SystemVariableChangedEventHandler SystemVariableChanged;
		public event SystemVariableChangingEventHandler SystemVariableWillChange;
		public event EventHandler WblockAborted;
		public event EventHandler WblockEnded;
		public event IdMappingEventHandler WblockMappingAvailable;
		public event WblockNoticeEventHandler WblockNotice;
		public event EventHandler XrefAttachEnded;
		public event XrefBeginOperationEventHandler XrefBeginAttached;
		public event XrefBeginOperationEventHandler XrefBeginOtherAttached;
		public event XrefBeginOperationEventHandler XrefBeginRestore;
		public event XrefComandeeredEventHandler XrefComandeered;
		public event XrefPreXrefLockFileEventHandler XrefPreXrefLockFile;
		public event XrefRedirectedEventHandler XrefRedirected;
		public event EventHandler XrefRestoreAborted;
		public event EventHandler XrefRestoreEnded;
		public event XrefSubCommandAbortedEventHandler XrefSubCommandAborted;
		public event XrefSubCommandStartEventHandler XrefSubCommandStart;
		public event XrefSubCommandEndEventHandler XrefSubCommandEnd;

		/// <summary>
		/// Raises DatabaseToBeDestroyed only on the first call, and the destroyed flag stops any
		/// repeat; unlike the toolkit, which frees its native drawing here, this stub releases
		/// nothing and does not call the base Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!destroyed)
				DatabaseToBeDestroyed?.Invoke(this, EventArgs.Empty);
			destroyed = true;
		}
	}
}
