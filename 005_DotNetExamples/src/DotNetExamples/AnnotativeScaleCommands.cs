/*
 * Provides three modal editor commands and helpers for reading and changing annotation scales. One
 * command opens AnnoScaleUI with no selection. Another opens ViewportScaleUI for a picked object,
 * and the third opens AnnotativeScalesUI for a picked DBText or MText. The helpers work on the
 * database's "ACDB_ANNOTATIONSCALES" context collection: they read the scales an entity carries,
 * list the drawing's scales, switch text between annotative and not, make an entity's scales match
 * a list, and add or remove named scales. Methods that take a Transaction work inside the caller's
 * transaction, and their changes persist only if the caller commits it. Scale lists come back
 * sorted from the largest Scale value down.
 */
using System.Collections.Generic;
using System.Linq;

using IntelliCAD.ApplicationServices.Core;
using IntelliCAD.EditorInput;

using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace DotNetExamples
{
    public static class AnnotativeScaleCommands
    {
        /// <summary>
        /// Key of the annotation-scale collection in the database's ObjectContextManager; used both
        /// for the drawing-wide list and for per-object lookups in GetContexts.
        /// </summary>
        internal const string NAME_ANNOTATIVE_SCALE = "ACDB_ANNOTATIONSCALES";
        /// <summary>
        /// GetAnnotativeScales drops any scale whose name ends with this suffix, so a scale named
        /// "1:50_XREF" is left out while "1:50" is kept.
        /// </summary>
        private const string FILTER_ANNOTATIVE_SCALE_ENDS_WITH_XREF = "_XREF";

        /// <summary>
        /// Registered in the DOTNET_EXAMPLES group; the underscore name is the global command name
        /// and the other is the local name.
        /// </summary>
        [CommandMethod("DOTNET_EXAMPLES", "_SetAnnoScales", "SetAnnoScales", CommandFlags.Modal)]
        public static void AnnoScales()
        {
            SetAnnotativeScalesForEntities();
        }

        [CommandMethod("DOTNET_EXAMPLES", "_SetViewportScale", "SetViewportScale", CommandFlags.Modal)]
        public static void SetViewportScale()
        {
            SetAnnotativeScaleForViewport();
        }

        [CommandMethod("DOTNET_EXAMPLES", "_AnnoScale", "AnnoScale", CommandFlags.Modal)]
        public static void AnnoScale()
        {
            SetAnnotativeScale();
        }

        private static void SetAnnotativeScale()
        {
            // No object is selected first; the window is built with no arguments.
            var objViewportScaleUI = new AnnoScaleUI();

            // ShowModalWindow blocks until the window is closed.
            Application.ShowModalWindow(objViewportScaleUI);
        }

        public static void SetAnnotativeScaleForViewport()
        {
            // SelectViewport returns ObjectId.Null when the prompt is cancelled or fails, so
            // IsValid is false and no window opens.
            var objViewportId = SelectViewport();

            if (objViewportId.IsValid)
            {
                var objViewportScaleUI = new ViewportScaleUI(objViewportId);

                Application.ShowModalWindow(objViewportScaleUI);
            }
        }

        public static void SetAnnotativeScalesForEntities()
        {
            var objDocument = Application.DocumentManager.MdiActiveDocument;
            var objEditor = objDocument.Editor;
            var objDatabase = objDocument.Database;

            // Enter with nothing picked is allowed, but its status is None rather than OK, so the
            // method returns below without opening a window.
            var objEntityOptions = new PromptEntityOptions("\nSelect entity");
            objEntityOptions.AllowNone = true;
            // Picks on locked layers are rejected at the prompt.
            objEntityOptions.AllowObjectOnLockedLayer = false;
            objEntityOptions.SetRejectMessage("Needs to be a Text or MText object.");
            // Passing true asks for an exact class match, so classes derived from DBText or MText
            // are refused with the reject message.
            objEntityOptions.AddAllowedClass(typeof(DBText), true);
            objEntityOptions.AddAllowedClass(typeof(MText), true);

            var objEntityResult = objEditor.GetEntity(objEntityOptions);

            if (objEntityResult.Status != PromptStatus.OK)
            {
                return;
            }

            var objAnnotativeScales = new AnnotativeScalesUI(objEntityResult.ObjectId);

            Application.ShowModalWindow(objAnnotativeScales);
        }

        /// <summary>
        /// Switches a DBText or MText between annotative and not, but only when its state differs
        /// from the request. For example, a request for true while the state is False makes it
        /// annotative, adds the current annotation scale and writes the xdata; a request for true
        /// while the state is already True changes nothing. Entities whose state is Incompatible
        /// are never touched. The entity is opened for read and upgraded only when a change is
        /// made.
        /// </summary>
        internal static void SetAnnotative(bool blnAnnotative, ObjectId objId, Transaction objTransaction)
        {
            var objEntity = objTransaction.GetObject(objId, OpenMode.ForRead) as Entity;
            var objDocument = Application.DocumentManager.MdiActiveDocument;

            if (objEntity is DBText || objEntity is MText)
            {
                if (objEntity.Annotative != AnnotativeStates.Incompatible && objEntity is not BlockReference)
                {
                    // && binds tighter than ||, so the test reads as (turning on and currently
                    // False) or (turning off and currently True).
                    if (blnAnnotative && objEntity.Annotative == AnnotativeStates.False ||
                            (!blnAnnotative && objEntity.Annotative == AnnotativeStates.True) == true)
                    {
                        objEntity.UpgradeOpen();

                        objEntity.Annotative = (blnAnnotative == true ? AnnotativeStates.True : AnnotativeStates.False);

                        if (blnAnnotative == true)
                        {

                            // The database's current annotation scale becomes the entity's first
                            // scale, so a newly annotative entity always carries at least one
                            // scale.
                            objEntity.AddContext(objDocument.Database.Cannoscale);
                        }

                        // Runs in the same transaction after Annotative is set, so the state and
                        // the xdata are committed together.
                        SetAnnotativeXdata(objEntity, blnAnnotative, objTransaction, objDocument.Database);
                    }
                }
            }
        }

        /// <summary>
        /// Opens and commits its own transaction. Returns null when the id is invalid, when the
        /// entity is not annotative, or when any exception occurs, including a non-Entity id whose
        /// null cast fails on the Annotative read. An annotative entity with no scales gives an
        /// empty list.
        /// </summary>
        internal static List<AnnotationScale> GetAnnotativeScaleListForEntity(ObjectId objEntityId)
        {
            List<AnnotationScale> objObjectContexts = null;

            try
            {
                if (objEntityId.IsValid)
                {
                    using (var objTransaction = objEntityId.Database.TransactionManager.StartTransaction())
                    {
                        var objEntity = objTransaction.GetObject(objEntityId, OpenMode.ForRead) as Entity;

                        if (objEntity.Annotative == AnnotativeStates.True)
                        {
                            objObjectContexts = [];

                            var objContexts = ObjectContexts.GetContexts(objEntity, NAME_ANNOTATIVE_SCALE);

                            if (objContexts is not null)
                            {
                                // Keeps only AnnotationScale items and sorts them by Scale
                                // descending; for example, Scale values 0.02, 1 and 0.5 come out
                                // as 1, 0.5, 0.02.
                                objObjectContexts.AddRange(objContexts.
                                    Where(objItem => objItem is AnnotationScale).
                                    OrderByDescending(objItem => ((AnnotationScale)objItem).Scale).
                                    Select(objItem => (AnnotationScale)objItem));
                            }
                        }

                        // Commits even though only reads were made, because disposing a
                        // transaction without Commit aborts it.
                        objTransaction.Commit();
                    }
                }

                return objObjectContexts;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the active document's scale collection directly without a transaction. Returns
        /// null when there is no active document, no context manager or no collection. Otherwise it
        /// returns a list that may be empty.
        /// </summary>
        internal static List<AnnotationScale> GetAnnotativeScales()
        {
            var objDocument = Application.DocumentManager.MdiActiveDocument;

            if (objDocument is not null)
            {
                var objObjectContextManager = objDocument.Database.ObjectContextManager;

                if (objObjectContextManager is not null)
                {
                    var objObjectContextCollection = objObjectContextManager.GetContextCollection(NAME_ANNOTATIVE_SCALE);

                    if (objObjectContextCollection is not null)
                    {
                        var objList = new List<AnnotationScale>();

                        foreach (ObjectContext objObjectContext in objObjectContextCollection)
                        {
                            var objAnnotationScale = objObjectContext as AnnotationScale;

                            if (objAnnotationScale is not null && objAnnotationScale.Name.EndsWith(FILTER_ANNOTATIVE_SCALE_ENDS_WITH_XREF) == false)
                            {
                                objList.Add(objAnnotationScale);
                            }
                        }

                        // The spread builds a new List from the sorted sequence.
                        return [.. objList.OrderByDescending(objScale => objScale.Scale)];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Makes an annotative DBText or MText carry exactly the given scales: each missing scale
        /// is added first, then each scale it has that is not in the list is removed. Membership
        /// uses List.Contains on the AnnotationScale objects. Other entity types and non-annotative
        /// entities are left unchanged. An empty list adds nothing and tries to remove every scale
        /// the entity has.
        /// </summary>
        internal static void SetAnnotativeScales(ObjectId objId, List<AnnotationScale> objAnnotativeScales, Transaction objTransaction)
        {
            var objDocument = Application.DocumentManager.MdiActiveDocument;

            var objEntity = objTransaction.GetObject(objId, OpenMode.ForRead) as Entity;

            if (objEntity is DBText || objEntity is MText)
            {
                if (objEntity.Annotative == AnnotativeStates.True)
                {
                    objEntity.UpgradeOpen();

                    var objBlockReference = objEntity as BlockReference;

                    if (objBlockReference is not null)
                    {
                        var objDocumentDatabase = Application.DocumentManager.MdiActiveDocument.Database;

                        // Parallel lists with one entry per attribute; the IsMTextAttribute flag
                        // is captured before any scale changes so it can be written back later at
                        // the same index.
                        var objAttributeReferences = new List<AttributeReference>();
                        var objIsMTextAttributes = new List<bool>();

                        if (0 < objBlockReference.AttributeCollection.Count)
                        {
                            foreach (ObjectId objObjectId in objBlockReference.AttributeCollection)
                            {
                                if (objObjectId.IsValid)
                                {
                                    var objAttributeReference = objTransaction.GetObject(objObjectId, OpenMode.ForWrite) as AttributeReference;

                                    if (objAttributeReference is not null)
                                    {
                                        objAttributeReferences.Add(objAttributeReference);
                                        objIsMTextAttributes.Add(objAttributeReference.IsMTextAttribute);
                                        // Each attribute is opened for write and given the
                                        // database's current annotation scale.
                                        objAttributeReference.AddContext(objDocument.Database.Cannoscale);
                                    }
                                }
                            }
                        }

                        foreach (var objAnnotationScale in objAnnotativeScales)
                        {
                            if (objEntity.HasContext(objAnnotationScale) == false)
                            {
                                objEntity.AddContext(objAnnotationScale);
                            }
                        }

                        // GetContexts returns null when the object has no scales, which skips the
                        // removal pass.
                        var objContexts = ObjectContexts.GetContexts(objEntity, NAME_ANNOTATIVE_SCALE);

                        if (objContexts is not null)
                        {
                            // Re-checks write access before removing, because RemoveContext
                            // changes the entity.
                            if (objEntity.IsWriteEnabled == false)
                            {
                                objEntity.UpgradeOpen();
                            }

                            foreach (var objObjectContext in objContexts)
                            {
                                var objAnnotationScale = objObjectContext as AnnotationScale;

                                // Example: the entity has 1:1 and 1:50 and the list holds 1:1 and
                                // 1:100. The add loop has already added 1:100, so only 1:50 is
                                // removed here, leaving 1:1 and 1:100.
                                if (objAnnotationScale is not null && objAnnotativeScales.Contains(objAnnotationScale) == false)
                                {
                                    ObjectContexts.RemoveContext(objEntity, objAnnotationScale);
                                }
                            }
                        }

                        if (0 < objAttributeReferences.Count)
                        {
                            // Index into objIsMTextAttributes; it advances once per attribute so
                            // each attribute reads back its own saved flag.
                            var intIndex = 0;

                            foreach (var objAttributeReference in objAttributeReferences)
                            {
                                foreach (var objAnnotationScale in objAnnotativeScales)
                                {
                                    if (objAttributeReference.HasContext(objAnnotationScale) == false)
                                    {
                                        objEntity.AddContext(objAnnotationScale);
                                        objAttributeReference.IsMTextAttribute = objIsMTextAttributes[intIndex];
                                    }
                                }

                                var objAttrObjectContexts = ObjectContexts.GetContexts(objAttributeReference, NAME_ANNOTATIVE_SCALE);

                                if (objContexts is not null)
                                {
                                    if (objAttributeReference.IsWriteEnabled == false)
                                    {
                                        objAttributeReference.UpgradeOpen();
                                    }

                                    foreach (var objObjectContext in objAttrObjectContexts)
                                    {
                                        var objAnnotationScale = objObjectContext as AnnotationScale;

                                        if (objAnnotationScale is not null && objAnnotativeScales.Contains(objAnnotationScale) == false)
                                        {
                                            ObjectContexts.RemoveContext(objAttributeReference, objAnnotationScale);
                                        }
                                    }
                                }

                                intIndex += 1;
                            }
                        }
                    }
                    else
                    {
                        // Same add-then-remove sync as above, applied to the entity alone.
                        foreach (var objAnnotationScale in objAnnotativeScales)
                        {
                            if (objEntity.HasContext(objAnnotationScale) == false)
                            {
                                objEntity.AddContext(objAnnotationScale);
                            }
                        }

                        var objContexts = ObjectContexts.GetContexts(objEntity, NAME_ANNOTATIVE_SCALE);

                        if (objContexts is not null)
                        {
                            if (objEntity.IsWriteEnabled == false)
                            {
                                objEntity.UpgradeOpen();
                            }

                            foreach (var objObjectContext in objContexts)
                            {
                                var objAnnotationScale = objObjectContext as AnnotationScale;

                                if (objAnnotationScale is not null && objAnnotativeScales.Contains(objAnnotationScale) == false)
                                {
                                    ObjectContexts.RemoveContext(objEntity, objAnnotationScale);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates and adds a scale only when the collection has no context with that name. For
        /// example, name "1:50" with paper units 1 and drawing units 50. Returns the new scale, or
        /// null when the name already exists or when any exception occurs, so null does not tell
        /// the caller which of these happened.
        /// </summary>
        public static AnnotationScale AddAnnotativeScale(ObjectContextCollection objContextCollection, string strName, double dblPaperUnits, double dblDrawingUnits)
        {
            try
            {
                var objObjectContext = objContextCollection.GetContext(strName);

                if (objObjectContext is null)
                {
                    var objAnnotationScale = new AnnotationScale();

                    objAnnotationScale.Name = strName;
                    objAnnotationScale.PaperUnits = dblPaperUnits;
                    objAnnotationScale.DrawingUnits = dblDrawingUnits;

                    objContextCollection.AddContext(objAnnotationScale);

                    return objAnnotationScale;
                }

                return null;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Removes the named scale only if it is present; every exception is swallowed, so the
        /// caller cannot tell whether the removal failed.
        /// </summary>
        public static void RemoveAnnotativeScale(ObjectContextCollection objContextCollection, string strName)
        {
            try
            {
                if (objContextCollection.HasContext(strName) == true)
                {
                    objContextCollection.RemoveContext(strName);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// No allowed-class filter is set, so any entity can be picked, and its id is returned as
        /// is.
        /// </summary>
        private static ObjectId SelectViewport()
        {
            var objDocument = Application.DocumentManager.MdiActiveDocument;
            var objEditor = objDocument.Editor;
            var objDatabase = objDocument.Database;

            var objEntityOptions = new PromptEntityOptions("\nSelect Viewport");

            var objEntityResult = objEditor.GetEntity(objEntityOptions);

            if (objEntityResult.Status != PromptStatus.OK)
            {
                return ObjectId.Null;
            }

            return objEntityResult.ObjectId;
        }

        /// <summary>
        /// Xdata may reference only a registered application name, so "AcadAnnotative" is added to
        /// the RegAppTable first if it is missing. The new record goes through the caller's
        /// transaction and is committed with the entity change.
        /// </summary>
        private static void SetAnnotativeXdata(Entity objEntity, bool blnAnnotative, Transaction objTransaction, Database objDatabase)
        {
            var objRegAppTable = (RegAppTable)objTransaction.GetObject(objDatabase.RegAppTableId, OpenMode.ForRead);

            if (objRegAppTable.Has("AcadAnnotative") == false)
            {
                objRegAppTable.UpgradeOpen();

                var objRegAppTableRecord = new RegAppTableRecord();
                objRegAppTableRecord.Name = "AcadAnnotative";

                objRegAppTable.Add(objRegAppTableRecord);

                objTransaction.AddNewlyCreatedDBObject(objRegAppTableRecord, true);
            }

            // DXF xdata group codes: 1001 is the application name, 1000 a string, 1002 the opening
            // and closing braces, and 1070 16-bit integers. The second 1070 carries 1 when
            // annotative and 0 otherwise.
            objEntity.XData = new ResultBuffer(new TypedValue[]
            {
                new TypedValue(1001, "AcadAnnotative"),
                new TypedValue(1000, "AnnotativeData"),
                new TypedValue(1002, "{"),
                new TypedValue(1070, 1),
                new TypedValue(1070, blnAnnotative == true ? 1 : 0),
                new TypedValue(1002, "}")
            });
        }

        /// <summary>
        /// Per-object helpers for the contexts of any DBObject, not just entities.
        /// </summary>
        private static class ObjectContexts
        {
            /// <summary>
            /// Walks the whole named collection and keeps the scales the object has. Returns null
            /// instead of an empty list when it finds none, so callers test for null before
            /// iterating.
            /// </summary>
            public static List<ObjectContext> GetContexts(DBObject objDBObject, string strCollectionName)
            {
                var objList = new List<ObjectContext>();

                var objObjectContextManager = objDBObject.Database.ObjectContextManager;

                if (objObjectContextManager is not null)
                {
                    var objObjectContextCollection = objObjectContextManager.GetContextCollection(strCollectionName);

                    if (objObjectContextCollection is not null)
                    {
                        foreach (ObjectContext objObjectContext in objObjectContextCollection)
                        {
                            var objAnnotationScale = objObjectContext as AnnotationScale;

                            if (objDBObject.HasContext(objAnnotationScale) == true)
                            {
                                objList.Add(objAnnotationScale);
                            }
                        }
                    }
                }

                if (0 < objList.Count)
                {
                    return objList;
                }

                return null;
            }

            /// <summary>
            /// Guarded by HasContext, so asking to remove a scale the object does not have does
            /// nothing.
            /// </summary>
            public static void RemoveContext(DBObject objDBObject, ObjectContext objObjectContext)
            {
                var objAnnotationScale = objObjectContext as AnnotationScale;

                if (objDBObject.HasContext(objAnnotationScale) == true)
                {
                    objDBObject.RemoveContext(objAnnotationScale);
                }
            }

            /// <summary>
            /// Guarded by HasContext, so adding a scale the object already has does nothing.
            /// </summary>
            public static void AddContext(DBObject objDBObject, ObjectContext objObjectContext)
            {
                var objAnnotationScale = objObjectContext as AnnotationScale;

                if (objDBObject.HasContext(objAnnotationScale) == false)
                {
                    objDBObject.AddContext(objAnnotationScale);
                }
            }
        }
    }
}
