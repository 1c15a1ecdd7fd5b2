/*
 * Compares the model space of the active drawing with another DWG read into a side database,
 * pairing entities by handle, and marks the differences inside the active drawing itself.
 * CompareFile sorts entities into static dictionaries (unchanged, only in the active drawing,
 * missing from it, changed), fades the unchanged ones, clones source-only and changed source
 * entities into the active model space, and moves marked entities onto category layers with
 * ByLayer colour. The Compare command then shows a settings dialog. Cancel hands control to
 * RestoreDatabase; OK stores the choices and calls DoFinal, which keeps or erases each category
 * and puts back saved layer, colour and transparency. UpdateColorObjects recolours and freezes
 * those layers from the same static settings, so CompareFile must run before it, DoFinal or
 * RestoreDatabase.
 */
using System;
using System.IO;
using System.Collections.Generic;
using IntelliCAD.ApplicationServices;
using Teigha.DatabaseServices;
using IntelliCAD.DatabaseServices;
using IntelliCAD.EditorInput;
using Teigha.Geometry;
using Teigha.Colors;
using Teigha.Runtime;
using Teigha.GraphicsSystem;
using IntelliCAD.Interop;
using System.Windows.Forms;
using ZalnoNia;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace DwgComparer
{
	/// <summary>
	/// Holds the whole compare workflow as static members. State from one run stays in the fields
	/// until CompareFile resets it, or until DoFinal and RestoreDatabase replace most of the
	/// dictionaries.
	/// </summary>
	public class CompareFunctions
	{
		/// <summary>
		/// Names of the layers CompareFile creates in the active drawing. Two of them double as
		/// switch keys in UpdateColorObjects, which also accepts literal keys for the changed and
		/// unchanged groups.
		/// </summary>
		private const string ErasedObjectsLayerName = "ErasedObjects";
		private const string NewObjectsLayerName = "NewObjects";
		/// <summary>
		/// Source-side copies of modified entities go on this layer. The CurrentDwg variants below
		/// hold the active drawing's own versions, so the two sides can be shown or frozen
		/// independently.
		/// </summary>
		private const string NonEqualLayerName = "ModifiedObjects";
		private const string RefChangedLayerName = "RefModifiedObjects";
		private const string NonEqualCurrentDwgLayerName = "ModifiedObjectsCurrentDwg";
		private const string RefChangedCurrentDwgLayerName = "RefModifiedObjectsCurrentDwg";

		#region Compare commmand

		/// <summary>
		/// Set by Compare from the dialog choices just before DoFinal. CompareFile does not reset
		/// them, so they keep their value for the rest of the session.
		/// </summary>
		private static bool erasedImported = false;
		private static bool changedImported = false;

		#region Dictionary for compare Database

		private static Dictionary<ObjectId, EntityProperties> newDic = new Dictionary<ObjectId, EntityProperties>(); // objects of active database not including source database
		/// <summary>
		/// Active-drawing entities whose source counterpart passed Compare(ent, other). The stored
		/// properties hold the transparency from before CompareFile faded them, and DoFinal does
		/// not clear this dictionary.
		/// </summary>
		private static Dictionary<ObjectId, EntityProperties> equalDic = new Dictionary<ObjectId, EntityProperties>();
		/// <summary>
		/// Filled first with source-database ids of changed entities. It is then rebuilt keyed by
		/// the ids of their clones in the active drawing, so later passes open the copies rather
		/// than the side database.
		/// </summary>
		private static Dictionary<ObjectId, EntityProperties> nonEqualSrcDic = new Dictionary<ObjectId, EntityProperties>();
		/// <summary>
		/// When it has entries, CompareFile clones them into the active model space and re-keys the
		/// dictionary by clone id, the same way as nonEqualSrcDic.
		/// </summary>
		private static Dictionary<ObjectId, EntityProperties> refChangeSrcDic = new Dictionary<ObjectId, EntityProperties>();

		/// <summary>
		/// When non-empty, CompareFile un-erases and relayers every id in here, so the ids must be
		/// openable even while erased.
		/// </summary>
		private static Dictionary<ObjectId, EntityProperties> currentEraseDic = new Dictionary<ObjectId, EntityProperties>(); // objects of active database have been erased
		/// <summary>
		/// Starts keyed by source ids. After cloning, each entry is moved under the clone's id
		/// while keeping the properties read from the source entity.
		/// </summary>
		private static Dictionary<ObjectId, EntityProperties> lastEraseDic = new Dictionary<ObjectId, EntityProperties>(); // objects of source database have been erased

		/// <summary>
		/// Keyed by active-drawing ids of entities that differ from their source counterpart. The
		/// stored properties are the layer and colour from before the entity was marked.
		/// </summary>
		private static Dictionary<ObjectId, EntityProperties> nonEqualActDic = new Dictionary<ObjectId, EntityProperties>();
		/// <summary>
		/// Active-drawing entities relayered onto the RefModifiedObjectsCurrentDwg layer. DoFinal
		/// keeps or erases them under the same rule as nonEqualActDic.
		/// </summary>
		private static Dictionary<ObjectId, EntityProperties> refChangeActDic = new Dictionary<ObjectId, EntityProperties>();

		#endregion

		#region Id mapping

		/// <summary>
		/// Source-to-clone id pairs from the last WblockCloneObjects of changed source entities.
		/// The loops that read it skip pairs whose clone is not an Entity.
		/// </summary>
		private static Teigha.DatabaseServices.IdMapping nonEqualMap = new Teigha.DatabaseServices.IdMapping();
		/// <summary>
		/// Same kind of source-to-clone map, for the reference-changed group.
		/// </summary>
		private static Teigha.DatabaseServices.IdMapping RefChangedMap = new Teigha.DatabaseServices.IdMapping();
		/// <summary>
		/// Source-to-clone map for entities that exist in the source but are erased or absent in
		/// the active drawing.
		/// </summary>
		private static Teigha.DatabaseServices.IdMapping ErasedEntMap = new Teigha.DatabaseServices.IdMapping();

		#endregion
		
		#region Initialize values command line

		/// <summary>
		/// Show/keep switches for the four categories. CompareFile sets all four back to true on
		/// every run, before the dialog reads them.
		/// </summary>
		public static bool _NotInActDwg = true;
		public static bool _OnlyInActDwg = true;
		public static bool _DifferenceActDwg = true;
		public static bool _NoDifference = true;

		/// <summary>
		/// Default ACI colour indexes for the category layers. Marked entities use ByLayer colour,
		/// so these layer colours are what the user sees.
		/// </summary>
		public static Color _NotInActDwgColor = Color.FromColorIndex(Teigha.Colors.ColorMethod.ByColor, 1);
		public static Color _OnlyInActDwgColor = Color.FromColorIndex(Teigha.Colors.ColorMethod.ByColor, 3);
		public static Color _DifferenceObjsSrcColor = Color.FromColorIndex(Teigha.Colors.ColorMethod.ByColor, 2);
		public static Color _DifferenceObjsActDwgColor = Color.FromColorIndex(Teigha.Colors.ColorMethod.ByColor, 9);

		/// <summary>
		/// Fade level for unchanged entities, in percent. Transparency_Alpha turns 85 into alpha
		/// 38.
		/// </summary>
		public static byte _NoDifferenceTransparenceInt = 85;
		/// <summary>
		/// Alpha value given to unchanged entities. It starts from the raw byte 85, but CompareFile
		/// and UpdateColorObjects rebuild it through Transparency_Alpha before any entity receives
		/// it.
		/// </summary>
		static Transparency _NoDifferenceTransparence = new Transparency(85);

		#endregion
		/// <summary>
		/// Entry point registered as the Compare command. It checks the host, picks a source file
		/// and lets CompareFile mark the drawing. It then asks through SettingDlg which categories
		/// to keep before DoFinal applies them.
		/// </summary>
		[Teigha.Runtime.CommandMethod("Compare")]
		public static void Compare()
		{
			
			string _Product = (string)IntelliCAD.ApplicationServices.Core.Application.GetSystemVariable("_PRODUCT");
			string _vendorName = (string)IntelliCAD.ApplicationServices.Core.Application.GetSystemVariable("_VENDORNAME");
			string IcadVer = (string)IntelliCAD.ApplicationServices.Core.Application.GetSystemVariable("IcadVer");

			// Stops before touching any drawing unless the vendor name matches and IcadVer starts
			// with "14". The message goes both to an alert and to the command line.
			if (_vendorName != "Cad Manufacturing Solutions" || IcadVer.Substring(0, 2) != "14")
			{
				IntelliCAD.ApplicationServices.Core.Application.ShowAlertDialog("Sorry, this command works ONLY with CMS IntelliCAD 14 based versions.");
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Sorry, this command works ONLY with CMS IntelliCAD 14 based versions.");
				return;
			}

			// TILEMODE 0 means a paper-space layout is current. The comparison works on model
			// space only, so the command quits there.
			string TILEMODE = Application.GetSystemVariable("TILEMODE").ToString();
			if (TILEMODE == "0")
			{
				IntelliCAD.ApplicationServices.Core.Application.ShowAlertDialog("This command works in ModelSpace only.\nExit.");
				return;
			}

			DocumentCollection docMgr = IntelliCAD.ApplicationServices.Core.Application.DocumentManager;
			Document doc = docMgr.MdiActiveDocument;
			Database db = doc.Database;
			Editor ed = doc.Editor;
			// fileSelect starts empty and File.Exists is false for an empty string, so the file
			// picker below always runs.
			string fileSelect = String.Empty;
			// select a dwg as a compare file
			if (!File.Exists(fileSelect))
			{
				// Whatever Utils.SelFileDwg returns is checked again by CompareFile's own
				// File.Exists test, which alerts and returns false for a missing path.
				fileSelect = Utils.SelFileDwg("Select a drawing for compare", "");
			}
			// Only Teigha.Runtime.Exception is caught, and it is written to the command line.
			// Other exception types leave the command.
			try
			{
				// if the erase file is not available.
				if (!CompareFile(fileSelect))
				{
					// CompareFile returns false when the file is missing, when it is the active
					// drawing, or when nothing differs. In those cases no dialog is shown.
					return;
				}

				// -------- display settings command line --------
				SettingDlg dlg = new SettingDlg(_NotInActDwg, _NotInActDwgColor, _OnlyInActDwg, _OnlyInActDwgColor, _DifferenceObjsSrcColor, _DifferenceActDwg, _DifferenceObjsActDwgColor, _NoDifference, _NoDifferenceTransparenceInt);
				// The dialog starts from the current static settings. CompareFile has just reset
				// the four switches to true, while the colours and fade level are kept from
				// earlier runs.
				DialogResult result = IntelliCAD.ApplicationServices.Application.ShowModalDialog(dlg);
				// Retry is used as a request to zoom. The user picks a window, the view zooms to
				// it, and the same dialog instance is shown again with its state.
				while (result == System.Windows.Forms.DialogResult.Retry)
				{
					PromptPointResult ZP1 = ed.GetPoint("Pick first Point");
					if (ZP1.Status == PromptStatus.OK)
					{
						// GetCorner draws a rectangle from the first point. If either prompt is
						// cancelled, the zoom is skipped and the dialog simply reopens.
						PromptPointResult ZP2 = ed.GetCorner("Pick other Point", ZP1.Value);
						if (ZP2.Status == PromptStatus.OK)
						{
							ed.ZoomWindow(ZP1.Value, ZP2.Value);
						}
					}
					result = IntelliCAD.ApplicationServices.Application.ShowModalDialog(dlg);
				}
				// Any result other than OK, e.g. Cancel, undoes the marking through
				// RestoreDatabase instead of DoFinal.
				if (result != System.Windows.Forms.DialogResult.OK)
				{
					RestoreDatabase();
					return;
				}

				// The choices must be copied back into the static fields, because DoFinal and
				// UpdateColorObjects read only those fields, not the dialog.
				_NotInActDwg = dlg.NotInActDwg;
				_OnlyInActDwg = dlg.OnlyInActDwg;
				_DifferenceActDwg = dlg.DifferenceAciveDwg;
				_NoDifference = dlg.NoDifference;

				_NotInActDwgColor = dlg.NotInActDwgColor;
				_OnlyInActDwgColor = dlg.OnlyInActDwgColor;
				_DifferenceObjsSrcColor = dlg.DifferenceObjectSourceColor;
				_DifferenceObjsActDwgColor = dlg.DifferenceObjectActiveDwgColor;
				_NoDifferenceTransparenceInt = dlg.NoDifferenceTransparence;
				// The percentage from the dialog is turned into an alpha here; e.g. 85 gives 38
				// and 0 gives 255.
				_NoDifferenceTransparence = new Teigha.Colors.Transparency(Transparency_Alpha(_NoDifferenceTransparenceInt));

				// change erase or change to black color on the original dwg import for the next step
				if (_NotInActDwg) erasedImported = true;
				// changedImported follows the source side of modified objects, which DoFinal keeps
				// only when _DifferenceActDwg is false.
				if (!_DifferenceActDwg) changedImported = true;

				// when imported, uncheck in settings dialog to decide above object modified or not.
				DoFinal();
			}
			catch (Teigha.Runtime.Exception e) { ed.WriteMessage("\nError: n{0}", e.Message); }
		}

		// Change color to show erased and changed objects
		public static void UpdateColorObjects(string type)
		{
			// Recolours and freezes the marker layers, or re-applies visibility and fade to
			// unchanged entities, from the static settings. Everything runs in one locked
			// transaction followed by a regen. Each branch does nothing when its dictionary is
			// empty or its layer is missing.
			Document doc = Application.DocumentManager.MdiActiveDocument;
			Database db = doc.Database;
			using (DocumentLock docLock = doc.LockDocument())
			{
				using (Transaction tr = db.TransactionManager.StartTransaction())
				{
					// Keys are the two layer-name constants and the literal group names. An
					// unmatched key still commits an empty transaction and regens.
					switch (type)
					{
						case ErasedObjectsLayerName:
							// Either erase dictionary being non-empty is enough, since both kinds
							// of erased objects share the same layer.
							if (currentEraseDic.Count > 0 || lastEraseDic.Count > 0)
							{
								string str1 = ErasedObjectsLayerName;
								LayerTable lt1 = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
								if (lt1.Has(str1))
								{
									// The layer is opened for write only long enough to set colour
									// and freeze state, then downgraded before it is disposed.
									LayerTableRecord ltr1 = tr.GetObject(lt1[str1], OpenMode.ForWrite) as LayerTableRecord;
									ltr1.Color = _NotInActDwgColor;
									// The layer is frozen when the category is switched off; e.g.
									// _NotInActDwg false freezes ErasedObjects.
									ltr1.IsFrozen = !_NotInActDwg;
									ltr1.DowngradeOpen();
									ltr1.Dispose();
								}
							}
							break;
						case NewObjectsLayerName:
							if (newDic.Count > 0)
							{
								string str2 = NewObjectsLayerName;
								LayerTable lt2 = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
								if (lt2.Has(str2))
								{
									LayerTableRecord ltr2 = tr.GetObject(lt2[str2], OpenMode.ForWrite) as LayerTableRecord;
									ltr2.Color = _OnlyInActDwgColor;
									ltr2.IsFrozen = !_OnlyInActDwg;
									ltr2.DowngradeOpen();
									ltr2.Dispose();
								}
							}
							break;
						// Source and active layers for modified objects get opposite freeze
						// states. With _DifferenceActDwg true the two source layers are frozen and
						// the two CurrentDwg layers thawed; false swaps them. Only one version of
						// each modified entity is therefore visible.
						case "ChangedObjectsSrc":
							if (nonEqualSrcDic.Count > 0)
							{
								string str3 = NonEqualLayerName;
								LayerTable lt3 = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
								if (lt3.Has(str3))
								{
									LayerTableRecord ltr3 = tr.GetObject(lt3[str3], OpenMode.ForWrite) as LayerTableRecord;
									ltr3.Color = _DifferenceObjsSrcColor;
									// Frozen when the active version is chosen, i.e. when
									// _DifferenceActDwg is true.
									ltr3.IsFrozen = _DifferenceActDwg;
									ltr3.DowngradeOpen();
									ltr3.Dispose();
								}
							}
							if (refChangeSrcDic.Count > 0)
							{
								string str4 = RefChangedLayerName;
								LayerTable lt4 = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
								if (lt4.Has(str4))
								{
									LayerTableRecord ltr4 = tr.GetObject(lt4[str4], OpenMode.ForWrite) as LayerTableRecord;
									ltr4.Color = _DifferenceObjsSrcColor;
									ltr4.IsFrozen = _DifferenceActDwg;
									ltr4.DowngradeOpen();
									ltr4.Dispose();
								}
							}
							if (nonEqualActDic.Count > 0)
							{
								string str5 = NonEqualCurrentDwgLayerName;
								LayerTable lt5 = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
								if (lt5.Has(str5))
								{
									LayerTableRecord ltr5 = tr.GetObject(lt5[str5], OpenMode.ForWrite) as LayerTableRecord;
									ltr5.Color = _DifferenceObjsActDwgColor;
									// Negated here, because this layer holds the active drawing's
									// version.
									ltr5.IsFrozen = !_DifferenceActDwg;
									ltr5.DowngradeOpen();
									ltr5.Dispose();
								}
							}
							if (refChangeActDic.Count > 0)
							{
								string str6 = RefChangedCurrentDwgLayerName;
								LayerTable lt6 = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
								if (lt6.Has(str6))
								{
									LayerTableRecord ltr6 = tr.GetObject(lt6[str6], OpenMode.ForWrite) as LayerTableRecord;
									ltr6.Color = _DifferenceObjsActDwgColor;
									ltr6.IsFrozen = !_DifferenceActDwg;
									ltr6.DowngradeOpen();
									ltr6.Dispose();
								}
							}
							break;
						// Sets the same four layers with the same rules as the ChangedObjectsSrc
						// branch, only in the other order, so the result does not depend on which
						// of the two keys is passed.
						case "ChangedObjectsAct":
							if (nonEqualActDic.Count > 0)
							{
								string str3 = NonEqualCurrentDwgLayerName;
								LayerTable lt3 = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
								if (lt3.Has(str3))
								{
									LayerTableRecord ltr3 = tr.GetObject(lt3[str3], OpenMode.ForWrite) as LayerTableRecord;
									ltr3.Color = _DifferenceObjsActDwgColor;
									ltr3.IsFrozen = !_DifferenceActDwg;
									ltr3.DowngradeOpen();
									ltr3.Dispose();
								}
							}
							if (refChangeActDic.Count > 0)
							{
								string str4 = RefChangedCurrentDwgLayerName;
								LayerTable lt4 = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
								if (lt4.Has(str4))
								{
									LayerTableRecord ltr4 = tr.GetObject(lt4[str4], OpenMode.ForWrite) as LayerTableRecord;
									ltr4.Color = _DifferenceObjsActDwgColor;
									ltr4.IsFrozen = !_DifferenceActDwg;
									ltr4.DowngradeOpen();
									ltr4.Dispose();
								}
							}
							if (nonEqualSrcDic.Count > 0)
							{
								string str5 = NonEqualLayerName;
								LayerTable lt5 = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
								if (lt5.Has(str5))
								{
									LayerTableRecord ltr5 = tr.GetObject(lt5[str5], OpenMode.ForWrite) as LayerTableRecord;
									ltr5.Color = _DifferenceObjsSrcColor;
									ltr5.IsFrozen = _DifferenceActDwg;
									ltr5.DowngradeOpen();
									ltr5.Dispose();
								}
							}
							if (refChangeSrcDic.Count > 0)
							{
								string str6 = RefChangedLayerName;
								LayerTable lt6 = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
								if (lt6.Has(str6))
								{
									LayerTableRecord ltr6 = tr.GetObject(lt6[str6], OpenMode.ForWrite) as LayerTableRecord;
									ltr6.Color = _DifferenceObjsSrcColor;
									ltr6.IsFrozen = _DifferenceActDwg;
									ltr6.DowngradeOpen();
									ltr6.Dispose();
								}
							}
							break;
						// Works on entities instead of a layer, because unchanged entities stay on
						// their own layers and are marked only by transparency.
						case "NotChangedObjects":
							// Rebuilt from the stored percentage on each call; e.g. 85 becomes
							// alpha 38 via Transparency_Alpha.
							_NoDifferenceTransparence = new Transparency(Transparency_Alpha(_NoDifferenceTransparenceInt));
							foreach (KeyValuePair<ObjectId, EntityProperties> pair in equalDic)
							{
								// The fourth argument forces the open even when the entity sits on
								// a locked layer, where a plain write open is refused.
								Entity ent = (Entity)tr.GetObject(pair.Key, OpenMode.ForWrite, false, true);
								// Visible follows _NoDifference, so switching it off hides
								// unchanged entities without erasing them, unlike DoFinal.
								ent.Visible = _NoDifference;
								ent.Transparency = _NoDifferenceTransparence;
								ent.DowngradeOpen();
								ent.Dispose();
							}
							break;
						// Unknown keys fall through here and change nothing.
						default:
							break;
					}
					// Commit is reached for every key, including the default branch.
					tr.Commit();
				}
			}
			// Regen runs after the lock is released, so the new layer states and transparency
			// appear on screen.
			doc.Editor.Regen();
		}

		/// <summary>
		/// Maps a transparency percentage to the alpha byte used by Transparency: 0 gives 255
		/// (opaque), 100 gives 0, and 85 gives 255*15/100 = 38.
		/// </summary>
		private static byte Transparency_Alpha(byte i)
		{
			// The arithmetic is done in int and truncated before the byte cast; e.g. 50 yields
			// 12750/100 = 127.
			return (byte)(255 * (100 - i) / 100);
		}

		/// <summary>
		/// Applies the dialog choices. For each category it either puts back the layer and colour
		/// saved before CompareFile moved the entity, or erases the entity. It then commits and
		/// drops the per-run dictionaries, except equalDic.
		/// </summary>
		private static void DoFinal()
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;
			Database db = doc.Database;
			Editor ed = doc.Editor;
			// All writes run in one transaction under a document lock. An exception before Commit
			// aborts the transaction, so none of the writes stay, and the exception reaches the
			// catch in Compare.
			using (DocumentLock docLock = doc.LockDocument())
			{
				using (Transaction tr = db.TransactionManager.StartTransaction())
				{
					//-------------------- apply with database ------------------------
					foreach (KeyValuePair<ObjectId, EntityProperties> pair in equalDic)
					{
						Entity ent = (Entity)tr.GetObject(pair.Key, OpenMode.ForWrite);
						// Kept unchanged entities lose the fade by getting their original
						// transparency back. When unchanged objects are switched off, they are
						// erased from the drawing, not just hidden.
						if (_NoDifference)
						{
							ent.Transparency = pair.Value.Transparency;
						}
						else ent.Erase();
						ent.DowngradeOpen();
						ent.Dispose();
					}
					// These ids are the clones created by CompareFile, so erasing them removes
					// only the copies pulled in from the source. The saved layer and colour are
					// those of the source entity.
					foreach (KeyValuePair<ObjectId, EntityProperties> pair in lastEraseDic)
					{
						Entity ent = (Entity)tr.GetObject(pair.Key, OpenMode.ForWrite);
						if (_NotInActDwg)
						{
							ent.Layer = pair.Value.Layer;
							ent.ColorIndex = pair.Value.Color;
						}
						else ent.Erase();
						ent.DowngradeOpen();
						ent.Dispose();
					}
					// Entities of the active drawing that CompareFile un-erased. With the category
					// off, they are erased again.
					foreach (KeyValuePair<ObjectId, EntityProperties> pair in currentEraseDic)
					{
						Entity ent = (Entity)tr.GetObject(pair.Key, OpenMode.ForWrite);
						if (_NotInActDwg)
						{
							ent.Layer = pair.Value.Layer;
							ent.ColorIndex = pair.Value.Color;
						}
						else ent.Erase();
						ent.DowngradeOpen();
						ent.Dispose();
					}
					// Objects present only in the active drawing are real drawing content, so
					// switching this category off erases originals, not copies.
					foreach (KeyValuePair<ObjectId, EntityProperties> pair in newDic)
					{
						Entity ent = (Entity)tr.GetObject(pair.Key, OpenMode.ForWrite);
						if (_OnlyInActDwg)
						{
							ent.Layer = pair.Value.Layer;
							ent.ColorIndex = pair.Value.Color;
						}
						else ent.Erase();
						ent.DowngradeOpen();
						ent.Dispose();
					}
					// Source copies of modified entities survive only when _DifferenceActDwg is
					// false, i.e. when the source version is chosen over the active one.
					foreach (KeyValuePair<ObjectId, EntityProperties> pair in nonEqualSrcDic)
					{
						Entity ent = (Entity)tr.GetObject(pair.Key, OpenMode.ForWrite);
						if (!_DifferenceActDwg)
						{
							ent.Layer = pair.Value.Layer;
							ent.ColorIndex = pair.Value.Color;
						}
						else ent.Erase();
						ent.DowngradeOpen();
						ent.Dispose();
					}
					// The reference-changed source clones follow the same rule as nonEqualSrcDic.
					foreach (KeyValuePair<ObjectId, EntityProperties> pair in refChangeSrcDic)
					{
						Entity ent = (Entity)tr.GetObject(pair.Key, OpenMode.ForWrite);
						if (!_DifferenceActDwg)
						{
							ent.Layer = pair.Value.Layer;
							ent.ColorIndex = pair.Value.Color;
						}
						else ent.Erase();
						ent.DowngradeOpen();
						ent.Dispose();
					}
					// The active drawing's versions are kept on the opposite condition. For each
					// modified pair, one side remains and the other is erased.
					foreach (KeyValuePair<ObjectId, EntityProperties> pair in nonEqualActDic)
					{						
						Entity ent = (Entity)tr.GetObject(pair.Key, OpenMode.ForWrite);
						if (_DifferenceActDwg)
						{
							ent.Layer = pair.Value.Layer;
							ent.ColorIndex = pair.Value.Color;
						}
						else ent.Erase();
						ent.DowngradeOpen();
						ent.Dispose();
					}
					foreach (KeyValuePair<ObjectId, EntityProperties> pair in refChangeActDic)
					{
						Entity ent = (Entity)tr.GetObject(pair.Key, OpenMode.ForWrite);
						if (_DifferenceActDwg)
						{
							ent.Layer = pair.Value.Layer;
							ent.ColorIndex = pair.Value.Color;
						}
						else ent.Erase();
						ent.DowngradeOpen();
						ent.Dispose();
					}
					// Commit happens before the dictionaries are replaced. If an open or erase
					// throws first, the dictionaries stay filled.
					tr.Commit();
				}
			}

			// ------ Remove the dictionary objects ----------

			currentEraseDic = new Dictionary<ObjectId, EntityProperties>(); // objects of active database have been erased
			// New empty dictionaries are assigned rather than cleared. equalDic keeps its entries,
			// so a later UpdateColorObjects call with NotChangedObjects still walks them.
			lastEraseDic = new Dictionary<ObjectId, EntityProperties>(); // objects of source database have been erased
			newDic = new Dictionary<ObjectId, EntityProperties>(); // objects of active database not including source database
			nonEqualSrcDic = new Dictionary<ObjectId, EntityProperties>();
			refChangeSrcDic = new Dictionary<ObjectId, EntityProperties>();
			nonEqualActDic = new Dictionary<ObjectId, EntityProperties>();
			refChangeActDic = new Dictionary<ObjectId, EntityProperties>();
		}

		/// <summary>
		/// Undoes the marking after the dialog is cancelled. Clones and re-shown erased entities
		/// are erased, and the original layer, colour and transparency go back onto the active
		/// drawing's own entities.
		/// </summary>
		private static void RestoreDatabase()
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;
			Database db = doc.Database;
			using (DocumentLock docLock = doc.LockDocument())
			{
				using (Transaction tr = db.TransactionManager.StartTransaction())
				{
					//-------------------- apply with database ------------------------
					foreach (KeyValuePair<ObjectId, EntityProperties> pair in equalDic)
					{
						Entity ent = (Entity)tr.GetObject(pair.Key, OpenMode.ForWrite);
						// Transparency saved before CompareFile applied the fade.
						ent.Transparency = pair.Value.Transparency;
						ent.DowngradeOpen();
						ent.Dispose();
					}
					// Erasing these clones removes everything CompareFile copied in from the
					// source for objects missing in the active drawing.
					foreach (KeyValuePair<ObjectId, EntityProperties> pair in lastEraseDic)
					{
						Entity ent = (Entity)tr.GetObject(pair.Key, OpenMode.ForWrite);
						// Erased for good; the clones have no counterpart to restore.
						ent.Erase();
						ent.DowngradeOpen();
						ent.Dispose();
					}
					foreach (KeyValuePair<ObjectId, EntityProperties> pair in currentEraseDic)
					{
						Entity ent = (Entity)tr.GetObject(pair.Key, OpenMode.ForWrite);
						ent.Erase();
						ent.DowngradeOpen();
						ent.Dispose();
					}
					// Entities that exist only in the active drawing go back to the layer and
					// colour index they had before being marked.
					foreach (KeyValuePair<ObjectId, EntityProperties> pair in newDic)
					{
						Entity ent = (Entity)tr.GetObject(pair.Key, OpenMode.ForWrite);
						ent.Layer = pair.Value.Layer;
						ent.ColorIndex = pair.Value.Color;
						ent.DowngradeOpen();
						ent.Dispose();
					}
					// Source copies of modified entities are removed. Their active-drawing
					// counterparts are restored just below.
					foreach (KeyValuePair<ObjectId, EntityProperties> pair in nonEqualSrcDic)
					{
						Entity ent = (Entity)tr.GetObject(pair.Key, OpenMode.ForWrite);
						ent.Erase();
						ent.DowngradeOpen();
						ent.Dispose();
					}
					foreach (KeyValuePair<ObjectId, EntityProperties> pair in nonEqualActDic)
					{
						Entity ent = (Entity)tr.GetObject(pair.Key, OpenMode.ForWrite);
						ent.Layer = pair.Value.Layer;
						ent.ColorIndex = pair.Value.Color;
						ent.DowngradeOpen();
						ent.Dispose();
					}
					// Nothing above is applied unless this commit is reached; an exception earlier
					// leaves the drawing marked.
					tr.Commit();
				}
			}

			// ------ Remove the dictionary objects ----------

			currentEraseDic = new Dictionary<ObjectId, EntityProperties>(); // objects of active database have been erased
			// Same reset as in DoFinal; equalDic again keeps its entries.
			lastEraseDic = new Dictionary<ObjectId, EntityProperties>(); // objects of source database have been erased
			newDic = new Dictionary<ObjectId, EntityProperties>(); // objects of active database not including source database
			nonEqualSrcDic = new Dictionary<ObjectId, EntityProperties>();
			refChangeSrcDic = new Dictionary<ObjectId, EntityProperties>();
			nonEqualActDic = new Dictionary<ObjectId, EntityProperties>();
			refChangeActDic = new Dictionary<ObjectId, EntityProperties>();
		}
		
		/// <summary>
		/// Decides whether an active-drawing entity and its handle-matched source counterpart are
		/// the same. Common Entity properties are checked first, then type-specific ones chosen by
		/// DXF name. Any single difference returns false at once. Positions are compared within the
		/// tol distance; most scalars and vectors use exact equality.
		/// </summary>
		private static bool Compare(Entity ent, Entity other)
		{
			try
			{
				// Handles differ only if the two entities were not paired by handle. Any exception
				// from reading them is ignored and the checks go on.
				if (ent.Handle != other.Handle) return false;
			}
			catch { }
			// A class mismatch returns false here, before the switch below casts both entities by
			// ent's DXF name.
			if ((DisposableWrapper)ent.ObjectId.ObjectClass != (DisposableWrapper)other.ObjectId.ObjectClass) return false;
			if (ent.CastShadows != other.CastShadows) return false;
			if (ent.CloneMeForDragging != other.CloneMeForDragging) return false;
			if (ent.CollisionType != other.CollisionType) return false;
			// Colour, layer, linetype and similar properties are compared as raw values, so an
			// entity that was only recoloured or moved to another layer already counts as
			// modified.
			if (ent.ColorIndex != other.ColorIndex) return false;
			if (ent.Ecs != other.Ecs) return false;
			if (ent.EdgeStyleId != other.EdgeStyleId) return false;
			if (ent.FaceStyleId != other.FaceStyleId) return false;
			if (ent.GeometricExtents != other.GeometricExtents) return false;
			if (ent.IsPlanar != other.IsPlanar) return false;
			if (ent.Layer != other.Layer) return false;
			if (ent.Linetype != other.Linetype) return false;
			if (ent.LinetypeScale != other.LinetypeScale) return false;
			if (ent.LineWeight != other.LineWeight) return false;
			if (ent.Material != other.Material) return false;
			if (ent.PlotStyleName != other.PlotStyleName) return false;
			if (ent.ReceiveShadows != other.ReceiveShadows) return false;
			if (ent.HasFields != other.HasFields) return false;
			if (ent.Transparency != other.Transparency) return false;
			if (ent.Visible != other.Visible) return false;
			if (ent.VisualStyleId != other.VisualStyleId) return false;
			// The DXF class name of ent alone picks the type-specific block below.
			var dxf = ent.ObjectId.ObjectClass.DxfName;
			switch (dxf)
			{
				// Points differ if their positions are more than tol apart; e.g. a gap of 0.005
				// passes and 0.02 fails.
				case "POINT":
					DBPoint p1 = ent as DBPoint;
					DBPoint p2 = other as DBPoint;
					if (p1.Position.DistanceTo(p2.Position) > tol) return false;
					break;
				case "LINE":
					Line ln1 = ent as Line;
					Line ln2 = other as Line;
					// Scalar and vector properties are compared exactly. Only StartPoint and
					// EndPoint get the tol allowance.
					if (ln1.Angle != ln2.Angle) return false;
					if (ln1.Delta != ln2.Delta) return false;
					if (ln1.Length != ln2.Length) return false;
					if (ln1.Normal != ln2.Normal) return false;
					if (ln1.Thickness != ln2.Thickness) return false;
					if (ln1.StartPoint.DistanceTo(ln2.StartPoint) > tol) return false;
					if (ln1.EndPoint.DistanceTo(ln2.EndPoint) > tol) return false;
					break;
				// Several DXF names share one block, which then dispatches on the managed type:
				// lightweight Polyline, Polyline2d or Polyline3d.
				case "POLYLINE2D":
				case "POLYLINE3D":
				case "LWPOLYLINE":
				case "POLYLINE":
					if (ent is Polyline)
					{
						var pl1 = ent as Polyline;
						var pl2 = other as Polyline;
						if (pl1.Closed != pl2.Closed) return false;
						if (pl1.ConstantWidth != pl2.ConstantWidth) return false;
						// Elevation goes through Equal, so differences under tol are ignored for
						// it, unlike the other scalar fields here.
						if (!Equal(pl1.Elevation, pl2.Elevation)) return false;
						if (pl1.HasBulges != pl2.HasBulges) return false;
						if (pl1.HasWidth != pl2.HasWidth) return false;
						if (pl1.IsOnlyLines != pl2.IsOnlyLines) return false;
						if (pl1.Length != pl2.Length) return false;
						if (pl1.Normal != pl2.Normal) return false;
						if (pl1.NumberOfVertices != pl2.NumberOfVertices) return false;
						if (pl1.Plinegen != pl2.Plinegen) return false;
						if (pl1.Thickness != pl2.Thickness) return false;
						if (pl1.Area != pl2.Area) return false;
						if (pl1.EndParam != pl2.EndParam) return false;
						if (pl1.GeometricExtents != pl2.GeometricExtents) return false;
						// Vertices are compared index by index, so the same outline started at a
						// different vertex counts as changed. NumberOfVertices is already equal,
						// so both sides stay in range.
						for (int v = 0; v < pl1.NumberOfVertices; v++)
						{
							if (pl1.GetPoint3dAt(v).DistanceTo(pl2.GetPoint3dAt(v)) > tol) return false;
						}
					}
					else if (ent is Polyline2d)
					{
						Polyline2d pl1 = ent as Polyline2d;
						Polyline2d pl2 = other as Polyline2d;
						if (pl1.Closed != pl2.Closed) return false;
						if (pl1.ConstantWidth != pl2.ConstantWidth) return false;
						if (pl1.DefaultEndWidth != pl2.DefaultEndWidth) return false;
						if (pl1.DefaultStartWidth != pl2.DefaultStartWidth) return false;
						if (!Equal(pl1.Elevation, pl2.Elevation)) return false;
						if (pl1.Length != pl2.Length) return false;
						if (pl1.LinetypeGenerationOn != pl2.LinetypeGenerationOn) return false;
						if (pl1.Normal != pl2.Normal) return false;
						if (pl1.PolyType != pl2.PolyType) return false;
						if (pl1.Thickness != pl2.Thickness) return false;
						if (pl1.EndParam != pl2.EndParam) return false;
						// Points are sampled at integer parameters below EndParam; e.g. EndParam 3
						// checks parameters 0, 1 and 2. EndParam was compared just above, so both
						// sides use the same range, and the start and end point checks that follow
						// cover the ends.
						for (int v = 0; v < pl1.EndParam; v++)
						{
							if (pl1.GetPointAtParameter(v).DistanceTo(pl2.GetPointAtParameter(v)) > tol) return false;
						}
						if (pl1.StartPoint.DistanceTo(pl2.StartPoint) > tol) return false;
						if (pl1.EndPoint.DistanceTo(pl2.EndPoint) > tol) return false;
					}
					else if (ent is Polyline3d)
					{
						Polyline3d pl1 = ent as Polyline3d;
						Polyline3d pl2 = other as Polyline3d;
						if (pl1.Closed != pl2.Closed) return false;
						if (pl1.Length != pl2.Length) return false;
						if (pl1.PolyType != pl2.PolyType) return false;
						if (pl1.EndParam != pl2.EndParam) return false;
						// Same integer-parameter sampling as for Polyline2d, after EndParam
						// equality has been checked.
						for (int v = 0; v < pl1.EndParam; v++)
						{
							if (pl1.GetPointAtParameter(v).DistanceTo(pl2.GetPointAtParameter(v)) > tol) return false;
						}
						if (pl1.StartPoint.DistanceTo(pl2.StartPoint) > tol) return false;
						if (pl1.EndPoint.DistanceTo(pl2.EndPoint) > tol) return false;
					}
					break;
				// Degree and point counts are compared before the point loops, so the index loops
				// stay in range for both splines.
				case "SPLINE":
					Spline s1 = ent as Spline;
					Spline s2 = other as Spline;
					if (s1.Degree != s2.Degree) return false;
					if (s1.HasFitData != s2.HasFitData) return false;
					if (s1.IsPlanar != s2.IsPlanar) return false;
					if (s1.IsRational != s2.IsRational) return false;
					if (s1.NumControlPoints != s2.NumControlPoints) return false;
					if (s1.NumFitPoints != s2.NumFitPoints) return false;
					if (s1.NurbsData != s2.NurbsData) return false;
					if (s1.EndParam != s2.EndParam) return false;
					// Control points and fit points must each match within tol at the same index.
					for (int v = 0; v < s1.NumControlPoints; v++)
					{
						if (s1.GetControlPointAt(v).DistanceTo(s2.GetControlPointAt(v)) > tol) return false;
					}
					for (int v = 0; v < s1.NumFitPoints; v++)
					{
						if (s1.GetFitPointAt(v).DistanceTo(s2.GetFitPointAt(v)) > tol) return false;
					}
					break;
				// Angles, radius and length are compared exactly; centre and end points allow tol.
				case "ARC":
					Arc a1 = ent as Arc;
					Arc a2 = other as Arc;
					if (a1.Center.DistanceTo(a2.Center) > tol) return false;
					if (a1.EndAngle != a2.EndAngle) return false;
					if (a1.Length != a2.Length) return false;
					if (a1.Normal != a2.Normal) return false;
					if (a1.Radius != a2.Radius) return false;
					if (a1.StartAngle != a2.StartAngle) return false;
					if (a1.Thickness != a2.Thickness) return false;
					if (a1.TotalAngle != a2.TotalAngle) return false;
					if (a1.StartPoint.DistanceTo(a2.StartPoint) > tol) return false;
					if (a1.EndPoint.DistanceTo(a2.EndPoint) > tol) return false;
					break;
				// A circle matches when its centre is within tol and its size, normal and
				// thickness are exactly equal.
				case "CIRCLE":
					Circle cl1 = ent as Circle;
					Circle cl2 = other as Circle;
					if (cl1.Center.DistanceTo(cl2.Center) > tol) return false;
					if (cl1.Circumference != cl2.Circumference) return false;
					if (cl1.Diameter != cl2.Diameter) return false;
					if (cl1.Normal != cl2.Normal) return false;
					if (cl1.Thickness != cl2.Thickness) return false;
					break;
				// Ellipses compare axes, ratios and angles exactly, and centre and end points
				// within tol.
				case "ELLIPSE":
					Ellipse e1 = ent as Ellipse;
					Ellipse e2 = other as Ellipse;
					if (e1.Center.DistanceTo(e2.Center) > tol) return false;
					if (e1.EndAngle != e2.EndAngle) return false;
					if (e1.EndParam != e2.EndParam) return false;
					if (e1.MajorAxis != e2.MajorAxis) return false;
					if (e1.MajorRadius != e2.MajorRadius) return false;
					if (e1.MinorAxis != e2.MinorAxis) return false;
					if (e1.MinorRadius != e2.MinorRadius) return false;
					if (e1.Normal != e2.Normal) return false;
					if (e1.RadiusRatio != e2.RadiusRatio) return false;
					if (e1.StartAngle != e2.StartAngle) return false;
					if (e1.StartParam != e2.StartParam) return false;
					if (e1.StartPoint.DistanceTo(e2.StartPoint) > tol) return false;
					if (e1.EndPoint.DistanceTo(e2.EndPoint) > tol) return false;
					break;
				// The vertex count is checked before the loop, so VertexAt stays in range on both
				// sides.
				case "MLINE":
					Mline m1 = ent as Mline;
					Mline m2 = other as Mline;
					if (m1.IsClosed != m2.IsClosed) return false;
					if (m1.Justification != m2.Justification) return false;
					if (m1.Normal != m2.Normal) return false;
					if (m1.NumberOfVertices != m2.NumberOfVertices) return false;
					if (m1.Scale != m2.Scale) return false;
					if (m1.Style != m2.Style) return false;
					if (m1.SupressEndCaps != m2.SupressEndCaps) return false;
					if (m1.SupressStartCaps != m2.SupressStartCaps) return false;
					for (int v = 0; v < m1.NumberOfVertices; v++)
					{
						if (m1.VertexAt(v).DistanceTo(m2.VertexAt(v)) > tol) return false;
					}
					break;
				// Rays and xlines are matched by base and second point within tol, plus an exact
				// unit direction.
				case "RAY":
					Ray r1 = ent as Ray;
					Ray r2 = other as Ray;
					if (r1.BasePoint.DistanceTo(r2.BasePoint) > tol) return false;
					if (r1.SecondPoint.DistanceTo(r2.SecondPoint) > tol) return false;
					if (r1.UnitDir != r2.UnitDir) return false;
					break;
				case "XLINE":
					Xline xl1 = ent as Xline;
					Xline xl2 = other as Xline;
					if (xl1.BasePoint.DistanceTo(xl2.BasePoint) > tol) return false;
					if (xl1.SecondPoint.DistanceTo(xl2.SecondPoint) > tol) return false;
					if (xl1.UnitDir != xl2.UnitDir) return false;
					break;
				// Text entities must match in content, style and placement. TextString uses C#
				// string inequality, which is ordinal and case-sensitive.
				case "TEXT":
					DBText t1 = ent as DBText;
					DBText t2 = other as DBText;
					if (t1.AlignmentPoint.DistanceTo(t2.AlignmentPoint) > tol) return false;
					if (t1.Height != t2.Height) return false;
					if (t1.HorizontalMode != t2.HorizontalMode) return false;
					if (t1.IsDefaultAlignment != t2.IsDefaultAlignment) return false;
					if (t1.IsMirroredInX != t2.IsMirroredInX) return false;
					if (t1.IsMirroredInY != t2.IsMirroredInY) return false;
					if (t1.Justify != t2.Justify) return false;
					if (t1.Normal != t2.Normal) return false;
					if (t1.Oblique != t2.Oblique) return false;
					if (t1.Position.DistanceTo(t2.Position) > tol) return false;
					if (t1.Rotation != t2.Rotation) return false;
					if (t1.TextString != t2.TextString) return false;
					if (t1.TextStyleName != t2.TextStyleName) return false;
					if (t1.Thickness != t2.Thickness) return false;
					if (t1.VerticalMode != t2.VerticalMode) return false;
					if (t1.WidthFactor != t2.WidthFactor) return false;
					break;
				// MText compares both Contents, which carries inline formatting codes, and the
				// plain Text, so a formatting-only edit already counts as a change.
				case "MTEXT":
					MText tt1 = ent as MText;
					MText tt2 = other as MText;
					if (tt1.ActualHeight != tt2.ActualHeight) return false;
					if (tt1.ActualWidth != tt2.ActualWidth) return false;
					if (tt1.Ascent != tt2.Ascent) return false;
					if (tt1.Attachment != tt2.Attachment) return false;
					if (tt1.BackgroundFill != tt2.BackgroundFill) return false;
					if (tt1.BackgroundFillColor != tt2.BackgroundFillColor) return false;
					if (tt1.BackgroundScaleFactor != tt2.BackgroundScaleFactor) return false;
					if (tt1.BackgroundTransparency != tt2.BackgroundTransparency) return false;
					if (tt1.ColumnAutoHeight != tt2.ColumnAutoHeight) return false;
					if (tt1.ColumnCount != tt2.ColumnCount) return false;
					if (tt1.ColumnFlowReversed != tt2.ColumnFlowReversed) return false;
					if (tt1.ColumnGutterWidth != tt2.ColumnGutterWidth) return false;
					if (tt1.ColumnType != tt2.ColumnType) return false;
					if (tt1.ColumnWidth != tt2.ColumnWidth) return false;
					if (tt1.Contents != tt2.Contents) return false;
					if (tt1.Descent != tt2.Descent) return false;
					if (tt1.Direction != tt2.Direction) return false;
					if (tt1.FlowDirection != tt2.FlowDirection) return false;
					if (tt1.Height != tt2.Height) return false;
					if (tt1.LineSpaceDistance != tt2.LineSpaceDistance) return false;
					if (tt1.LineSpacingFactor != tt2.LineSpacingFactor) return false;
					if (tt1.LineSpacingStyle != tt2.LineSpacingStyle) return false;
					if (tt1.Location.DistanceTo(tt2.Location) > tol) return false;
					if (tt1.Normal != tt2.Normal) return false;
					if (tt1.Rotation != tt2.Rotation) return false;
					if (tt1.Text != tt2.Text) return false;
					if (tt1.TextHeight != tt2.TextHeight) return false;
					if (tt1.TextStyleName != tt2.TextStyleName) return false;
					if (tt1.Width != tt2.Width) return false;
					break;
				// Attribute definitions compare flags, tag, prompt and style. The embedded
				// multiline definitions are compared as DisposableWrapper values.
				case "ATTDEF":
					AttributeDefinition ad1 = ent as AttributeDefinition;
					AttributeDefinition ad2 = other as AttributeDefinition;
					if (ad1.Constant != ad2.Constant) return false;
					if (ad1.FieldLength != ad2.FieldLength) return false;
					if (ad1.Invisible != ad2.Invisible) return false;
					if (ad1.IsMTextAttributeDefinition != ad2.IsMTextAttributeDefinition) return false;
					if (ad1.LockPositionInBlock != ad2.LockPositionInBlock) return false;
					if ((DisposableWrapper)ad1.MTextAttributeDefinition != (DisposableWrapper)ad2.MTextAttributeDefinition) return false;
					if (ad1.Preset != ad2.Preset) return false;
					if (ad1.Prompt != ad2.Prompt) return false;
					if (ad1.Tag != ad2.Tag) return false;
					if (ad1.TextStyleName != ad2.TextStyleName) return false;
					if (ad1.Verifiable != ad2.Verifiable) return false;
					if (ad1.Position.DistanceTo(ad2.Position) > tol) return false;
					break;
				// Attribute references are compared on flags, style and tag only; text and
				// position are not part of this branch. For attributes attached to a block
				// reference, the INSERT branch compares them by tag.
				case "ATTRIBUTEREF":
					AttributeReference ar1 = ent as AttributeReference;
					AttributeReference ar2 = other as AttributeReference;
					if (ar1.FieldLength != ar2.FieldLength) return false;
					if (ar1.Invisible != ar2.Invisible) return false;
					if (ar1.IsConstant != ar2.IsConstant) return false;
					if (ar1.IsPreset != ar2.IsPreset) return false;
					if (ar1.IsVerifiable != ar2.IsVerifiable) return false;
					if (ar1.LockPositionInBlock != ar2.LockPositionInBlock) return false;
					if ((DisposableWrapper)ar1.MTextAttribute != (DisposableWrapper)ar2.MTextAttribute) return false;
					if (ar1.TextStyleName != ar2.TextStyleName) return false;
					if (ar1.Tag != ar2.Tag) return false;
					break;
				// Block references must match in transform, name, position, rotation and scale.
				// The attribute loop further down then matches attributes by tag, so a different
				// storage order still counts as equal.
				case "INSERT":
					BlockReference bl1 = ent as BlockReference;
					BlockReference bl2 = other as BlockReference;
					// Equal attribute counts are a precondition for the tag loop below, which only
					// checks that each of bl2's tags exists in bl1 with the same value.
					if (bl1.AttributeCollection.Count != bl2.AttributeCollection.Count) return false;
					if (bl1.BlockTransform != bl2.BlockTransform) return false;
					if (bl1.BlockUnit != bl2.BlockUnit) return false;
					if (bl1.DynamicBlockReferencePropertyCollection.Count != bl2.DynamicBlockReferencePropertyCollection.Count) return false;
					if (bl1.IsDynamicBlock != bl2.IsDynamicBlock) return false;
					if (bl1.Name != bl2.Name) return false;
					if (bl1.Normal != bl2.Normal) return false;
					if (bl1.Position.DistanceTo(bl2.Position) > tol) return false;
					if (bl1.Rotation != bl2.Rotation) return false;
					if (bl1.ScaleFactors != bl2.ScaleFactors) return false;
					if (bl1.TreatAsBlockRefForExplode != bl2.TreatAsBlockRefForExplode) return false;
					if (bl1.UnitFactor != bl2.UnitFactor) return false;
					// checking the INSERT blocks wihch have same attributes and attribute values but may be in different order
					using (Transaction tr = bl1.Database.TransactionManager.StartTransaction())
					{ // take two below RX objects
						// Nothing more is checked when bl1 has no attributes, since the count test
						// above already made bl2's count zero too. The transaction is never
						// committed; disposing it aborts, and it serves only to open attributes.
						if (bl1.AttributeCollection.Count > 0)
						{
							// Maps each tag of bl1 to its value: the MText contents for a
							// multiline attribute, otherwise TextString.
							Dictionary<string, string> atts1 = new Dictionary<string, string>();
							// first block
							Dictionary<string, Point3d> atts1Point = new Dictionary<string, Point3d>();
							// Erased attribute ids are skipped on both sides, so they take no part
							// in the tag match.
							foreach (ObjectId id in bl1.AttributeCollection)
							{
								if (!id.IsErased)
								{
									AttributeReference bl1Attr = (AttributeReference)tr.GetObject(id, OpenMode.ForWrite);
									// With a duplicated tag, only the first attribute's value and
									// position are stored.
									if (!atts1.ContainsKey(bl1Attr.Tag))
									{
										atts1.Add(bl1Attr.Tag, bl1Attr.IsMTextAttribute ? bl1Attr.MTextAttribute.Contents : bl1Attr.TextString);
									}
									if (!atts1Point.ContainsKey(bl1Attr.Tag))
									{
										atts1Point.Add(bl1Attr.Tag, bl1Attr.Position);
									}
									bl1Attr.DowngradeOpen();
									bl1Attr.Dispose();
								}
							}
							// Second block
							foreach (ObjectId id in bl2.AttributeCollection)
							{
								if (!id.IsErased)
								{
									AttributeReference bl2Attr = (AttributeReference)tr.GetObject(id, OpenMode.ForRead);
									// A tag of bl2 that bl1 lacks, a different value, or a
									// position more than tol away makes the blocks unequal. For
									// example, tags A=1, B=2 against B=2, A=1 pass.
									if (atts1.ContainsKey(bl2Attr.Tag))
									{
										if (atts1[bl2Attr.Tag] != bl2Attr.TextString) return false;
									}
									else return false;
									if (atts1Point.ContainsKey(bl2Attr.Tag))
									{
										if (atts1Point[bl2Attr.Tag].DistanceTo(bl2Attr.Position) > tol) return false;
									}
									else return false;
								}
							}
						}
					}
					break;
				case "SOLID":
					Solid sl1 = ent as Solid;
					Solid sl2 = other as Solid;
					if (sl1.Normal != sl2.Normal) return false;
					if (sl1.Thickness != sl2.Thickness) return false;
					break;
				// Solids are compared through summary values (area, history flags and mass
				// properties) rather than their boundary geometry.
				case "3DSOLID":
					Solid3d sl31 = ent as Solid3d;
					Solid3d sl32 = other as Solid3d;
					if (sl31.Area != sl32.Area) return false;
					if (sl31.IsNull != sl32.IsNull) return false;
					if (sl31.NumChanges != sl32.NumChanges) return false;
					if (sl31.RecordHistory != sl32.RecordHistory) return false;
					if (sl31.ShowHistory != sl32.ShowHistory) return false;
					// Mass properties are read from both solids. Only the centroid uses tol; the
					// other vectors and the volume are compared exactly.
					Solid3dMassProperties msp1 = sl31.MassProperties;
					Solid3dMassProperties msp2 = sl32.MassProperties;
					if (msp1.Centroid.DistanceTo(msp2.Centroid) > tol) return false;
					if (msp1.Extents != msp2.Extents) return false;
					if (msp1.MomentsOfIntertia != msp2.MomentsOfIntertia) return false;
					if (msp1.PrincipalMoments != msp2.PrincipalMoments) return false;
					if (msp1.ProductsOfIntertia != msp2.ProductsOfIntertia) return false;
					if (msp1.RadiiOfGyration != msp2.RadiiOfGyration) return false;
					if (msp1.Extents != msp2.Extents) return false;
					if (msp1.Volume != msp2.Volume) return false;
					break;
				// Dimensions share one DXF name across subtypes. The common Dimension properties
				// and dimension variables are checked first, then the is-chain picks the subtype
				// for its defining points.
				case "DIMENSION":
					Dimension dim1 = ent as Dimension;
					Dimension dim2 = other as Dimension;
					if (dim1.AlternatePrefix != dim2.AlternatePrefix) return false;
					if (dim1.AlternateSuffix != dim2.AlternateSuffix) return false;
					if (dim1.AltSuppressLeadingZeros != dim2.AltSuppressLeadingZeros) return false;
					if (dim1.AltSuppressTrailingZeros != dim2.AltSuppressTrailingZeros) return false;
					if (dim1.AltSuppressZeroFeet != dim2.AltSuppressZeroFeet) return false;
					if (dim1.AltSuppressZeroInches != dim2.AltSuppressZeroInches) return false;
					if (dim1.AltToleranceSuppressLeadingZeros != dim2.AltToleranceSuppressLeadingZeros) return false;
					if (dim1.AltToleranceSuppressTrailingZeros != dim2.AltToleranceSuppressTrailingZeros) return false;
					if (dim1.AltToleranceSuppressZeroFeet != dim2.AltToleranceSuppressZeroFeet) return false;
					if (dim1.AltToleranceSuppressZeroInches != dim2.AltToleranceSuppressZeroInches) return false;
					if (dim1.CenterMarkSize != dim2.CenterMarkSize) return false;
					if (dim1.CenterMarkType != dim2.CenterMarkType) return false;
					// Measurements are compared exactly, so a dimension whose geometry moved
					// enough to change its value counts as modified.
					if (dim1.CurrentMeasurement != dim2.CurrentMeasurement) return false;
					if (dim1.Dimadec != dim2.Dimadec) return false;
					if (dim1.Dimalt != dim2.Dimalt) return false;
					if (dim1.Dimaltd != dim2.Dimaltd) return false;
					if (dim1.Dimaltf != dim2.Dimaltf) return false;
					if (dim1.Dimaltrnd != dim2.Dimaltrnd) return false;
					if (dim1.Dimalttd != dim2.Dimalttd) return false;
					if (dim1.Dimalttz != dim2.Dimalttz) return false;
					if (dim1.Dimaltu != dim2.Dimaltu) return false;
					if (dim1.Dimaltz != dim2.Dimaltz) return false;
					if (dim1.Dimapost != dim2.Dimapost) return false;
					if (dim1.Dimarcsym != dim2.Dimarcsym) return false;
					if (dim1.Dimasz != dim2.Dimasz) return false;
					if (dim1.Dimatfit != dim2.Dimatfit) return false;
					if (dim1.Dimaunit != dim2.Dimaunit) return false;
					if (dim1.Dimazin != dim2.Dimazin) return false;
					if (dim1.Dimblk1s != dim2.Dimblk1s) return false;
					if (dim1.Dimblk2s != dim2.Dimblk2s) return false;
					if (dim1.Dimblks != dim2.Dimblks) return false;
					if (dim1.Dimcen != dim2.Dimcen) return false;
					if (dim1.Dimclrd != dim2.Dimclrd) return false;
					if (dim1.Dimclre != dim2.Dimclre) return false;
					if (dim1.Dimclrt != dim2.Dimclrt) return false;
					if (dim1.Dimdec != dim2.Dimdec) return false;
					if (dim1.Dimdle != dim2.Dimdle) return false;
					if (dim1.Dimdli != dim2.Dimdli) return false;
					if (dim1.Dimdsep != dim2.Dimdsep) return false;
					if (dim1.DimensionStyleName != dim2.DimensionStyleName) return false;
					if (dim1.DimensionText != dim2.DimensionText) return false;
					if (dim1.Dimexe != dim2.Dimexe) return false;
					if (dim1.Dimexo != dim2.Dimexo) return false;
					if (dim1.Dimfrac != dim2.Dimfrac) return false;
					if (dim1.Dimfxlen != dim2.Dimfxlen) return false;
					if (dim1.DimfxlenOn != dim2.DimfxlenOn) return false;
					if (dim1.Dimgap != dim2.Dimgap) return false;
					if (dim1.Dimjogang != dim2.Dimjogang) return false;
					if (dim1.Dimjust != dim2.Dimjust) return false;
					if (dim1.Dimldrblks != dim2.Dimldrblks) return false;
					if (dim1.Dimlfac != dim2.Dimlfac) return false;
					if (dim1.Dimlim != dim2.Dimlim) return false;
					if (dim1.Dimltex1 != dim2.Dimltex1) return false;
					if (dim1.Dimltex2 != dim2.Dimltex2) return false;
					if (dim1.Dimltype != dim2.Dimltype) return false;
					if (dim1.Dimlunit != dim2.Dimlunit) return false;
					if (dim1.Dimlwd != dim2.Dimlwd) return false;
					if (dim1.Dimlwe != dim2.Dimlwe) return false;
					if (dim1.Dimpost != dim2.Dimpost) return false;
					if (dim1.Dimrnd != dim2.Dimrnd) return false;
					if (dim1.Dimsah != dim2.Dimsah) return false;
					if (dim1.Dimscale != dim2.Dimscale) return false;
					if (dim1.Dimsd1 != dim2.Dimsd1) return false;
					if (dim1.Dimsd2 != dim2.Dimsd2) return false;
					if (dim1.Dimse1 != dim2.Dimse1) return false;
					if (dim1.Dimse2 != dim2.Dimse2) return false;
					if (dim1.Dimsoxd != dim2.Dimsoxd) return false;
					if (dim1.Dimtad != dim2.Dimtad) return false;
					if (dim1.Dimtdec != dim2.Dimtdec) return false;
					if (dim1.Dimtfac != dim2.Dimtfac) return false;
					if (dim1.Dimtfill != dim2.Dimtfill) return false;
					if (dim1.Dimtfillclr != dim2.Dimtfillclr) return false;
					if (dim1.Dimtih != dim2.Dimtih) return false;
					if (dim1.Dimtix != dim2.Dimtix) return false;
					if (dim1.Dimtm != dim2.Dimtm) return false;
					if (dim1.Dimtmove != dim2.Dimtmove) return false;
					if (dim1.Dimtofl != dim2.Dimtofl) return false;
					if (dim1.Dimtoh != dim2.Dimtoh) return false;
					if (dim1.Dimtol != dim2.Dimtol) return false;
					if (dim1.Dimtolj != dim2.Dimtolj) return false;
					if (dim1.Dimtp != dim2.Dimtp) return false;
					if (dim1.Dimtsz != dim2.Dimtsz) return false;
					if (dim1.Dimtvp != dim2.Dimtvp) return false;
					if (dim1.Dimtxt != dim2.Dimtxt) return false;
					if (dim1.Dimtzin != dim2.Dimtzin) return false;
					if (dim1.Dimupt != dim2.Dimupt) return false;
					if (dim1.Dimzin != dim2.Dimzin) return false;
					if (dim1.DynamicDimension != dim2.DynamicDimension) return false;
					if (dim1.Elevation != dim2.Elevation) return false;
					if (dim1.HorizontalRotation != dim2.HorizontalRotation) return false;
					if (dim1.Measurement != dim2.Measurement) return false;
					if (dim1.Normal != dim2.Normal) return false;
					if (dim1.Prefix != dim2.Prefix) return false;
					if (dim1.Suffix != dim2.Suffix) return false;
					if (dim1.SuppressAngularLeadingZeros != dim2.SuppressAngularLeadingZeros) return false;
					if (dim1.SuppressLeadingZeros != dim2.SuppressLeadingZeros) return false;
					if (dim1.SuppressTrailingZeros != dim2.SuppressTrailingZeros) return false;
					if (dim1.SuppressZeroFeet != dim2.SuppressZeroFeet) return false;
					if (dim1.SuppressZeroInches != dim2.SuppressZeroInches) return false;
					if (dim1.TextAttachment != dim2.TextAttachment) return false;
					if (dim1.TextLineSpacingFactor != dim2.TextLineSpacingFactor) return false;
					if (dim1.TextLineSpacingStyle != dim2.TextLineSpacingStyle) return false;
					if (dim1.TextPosition.DistanceTo(dim2.TextPosition) > tol) return false;
					if (dim1.TextRotation != dim2.TextRotation) return false;
					if (dim1.ToleranceSuppressLeadingZeros != dim2.ToleranceSuppressLeadingZeros) return false;
					if (dim1.ToleranceSuppressTrailingZeros != dim2.ToleranceSuppressTrailingZeros) return false;
					if (dim1.ToleranceSuppressZeroFeet != dim2.ToleranceSuppressZeroFeet) return false;
					if (dim1.ToleranceSuppressZeroInches != dim2.ToleranceSuppressZeroInches) return false;
					if (dim1.UsingDefaultTextPosition != dim2.UsingDefaultTextPosition) return false;
					// The first matching subtype wins. A dimension type outside this chain is
					// judged by the common checks only.
					if (dim1 is Point3AngularDimension)
					{
						Point3AngularDimension p3a1 = dim1 as Point3AngularDimension;
						Point3AngularDimension p3a2 = dim2 as Point3AngularDimension;
						if (p3a1.ArcPoint.DistanceTo(p3a2.ArcPoint) > tol) return false;
						if (p3a1.CenterPoint.DistanceTo(p3a2.CenterPoint) > tol) return false;
						if (p3a1.XLine1Point.DistanceTo(p3a2.XLine1Point) > tol) return false;
						if (p3a1.XLine2Point.DistanceTo(p3a2.XLine2Point) > tol) return false;
					}
					else if (dim1 is LineAngularDimension2)
					{
						LineAngularDimension2 l2a1 = dim1 as LineAngularDimension2;
						LineAngularDimension2 l2a2 = dim2 as LineAngularDimension2;
						if (l2a1.ArcPoint.DistanceTo(l2a2.ArcPoint) > tol) return false;
						if (l2a1.XLine1End.DistanceTo(l2a2.XLine1End) > tol) return false;
						if (l2a1.XLine1Start.DistanceTo(l2a2.XLine1Start) > tol) return false;
						if (l2a1.XLine2End.DistanceTo(l2a2.XLine2End) > tol) return false;
						if (l2a1.XLine2Start.DistanceTo(l2a2.XLine2Start) > tol) return false;
					}
					else if (dim1 is AlignedDimension)
					{
						AlignedDimension ald1 = dim1 as AlignedDimension;
						AlignedDimension ald2 = dim2 as AlignedDimension;
						if (ald1.DimLinePoint.DistanceTo(ald2.DimLinePoint) > tol) return false;
						if (ald1.Oblique != ald2.Oblique) return false;
						if (ald1.XLine1Point.DistanceTo(ald2.XLine1Point) > tol) return false;
						if (ald1.XLine2Point.DistanceTo(ald2.XLine2Point) > tol) return false;
					}
					else if (dim1 is DiametricDimension)
					{
						DiametricDimension dd1 = dim1 as DiametricDimension;
						DiametricDimension dd2 = dim2 as DiametricDimension;
						if (dd1.ChordPoint.DistanceTo(dd2.ChordPoint) > tol) return false;
						if (dd1.FarChordPoint.DistanceTo(dd2.FarChordPoint) > tol) return false;
						if (dd1.LeaderLength != dd2.LeaderLength) return false;
					}
					else if (dim1 is RotatedDimension)
					{
						RotatedDimension rd1 = dim1 as RotatedDimension;
						RotatedDimension rd2 = dim2 as RotatedDimension;
						if (rd1.DimLinePoint.DistanceTo(rd2.DimLinePoint) > tol) return false;
						if (rd1.Oblique != rd2.Oblique) return false;
						if (rd1.Rotation != rd2.Rotation) return false;
						if (rd1.XLine1Point.DistanceTo(rd2.XLine1Point) > tol) return false;
						if (rd1.XLine2Point.DistanceTo(rd2.XLine2Point) > tol) return false;
					}
					else if (dim1 is RadialDimension)
					{
						RadialDimension rd1 = dim1 as RadialDimension;
						RadialDimension rd2 = dim2 as RadialDimension;
						if (rd1.Center.DistanceTo(rd2.Center) > tol) return false;
						if (rd1.ChordPoint.DistanceTo(rd2.ChordPoint) > tol) return false;
						if (rd1.LeaderLength != rd2.LeaderLength) return false;
					}
					else if (dim1 is RadialDimensionLarge)
					{
						RadialDimensionLarge rdl1 = dim1 as RadialDimensionLarge;
						RadialDimensionLarge rdl2 = dim2 as RadialDimensionLarge;
						if (rdl1.Center.DistanceTo(rdl2.Center) > tol) return false;
						if (rdl1.ChordPoint.DistanceTo(rdl2.ChordPoint) > tol) return false;
						if (rdl1.JogPoint.DistanceTo(rdl2.JogPoint) > tol) return false;
						if (rdl1.JogAngle != rdl2.JogAngle) return false;
						if (rdl1.OverrideCenter.DistanceTo(rdl2.OverrideCenter) > tol) return false;
					}
					else if (dim1 is OrdinateDimension)
					{
						OrdinateDimension o1 = dim1 as OrdinateDimension;
						OrdinateDimension o2 = dim2 as OrdinateDimension;
						if (o1.DefiningPoint.DistanceTo(o2.DefiningPoint) > tol) return false;
						if (o1.LeaderEndPoint.DistanceTo(o2.LeaderEndPoint) > tol) return false;
						if (o1.Origin.DistanceTo(o2.Origin) > tol) return false;
						if (o1.UsingXAxis != o2.UsingXAxis) return false;
						if (o1.UsingYAxis != o2.UsingYAxis) return false;
					}
					break;
				// Arc dimensions have their own DXF name, so the shared dimension checks are
				// repeated here in full after the arc-specific points and parameters.
				case "ARC_DIMENSION":
					ArcDimension aDim1 = ent as ArcDimension;
					ArcDimension aDim2 = other as ArcDimension;
					if (aDim1.ArcPoint.DistanceTo(aDim2.ArcPoint) > tol) return false;
					if (aDim1.CenterPoint.DistanceTo(aDim2.CenterPoint) > tol) return false;
					if (aDim1.Leader1Point.DistanceTo(aDim2.Leader1Point) > tol) return false;
					if (aDim1.Leader2Point.DistanceTo(aDim2.Leader2Point) > tol) return false;
					if (aDim1.XLine1Point.DistanceTo(aDim2.XLine1Point) > tol) return false;
					if (aDim1.XLine2Point.DistanceTo(aDim2.XLine2Point) > tol) return false;
					if (aDim1.ArcEndParam != aDim2.ArcEndParam) return false;
					if (aDim1.ArcStartParam != aDim2.ArcStartParam) return false;
					if (aDim1.ArcSymbolType != aDim2.ArcSymbolType) return false;
					if (aDim1.HasLeader != aDim2.HasLeader) return false;
					if (aDim1.IsPartial != aDim2.IsPartial) return false;
					if (aDim1.AlternatePrefix != aDim2.AlternatePrefix) return false;
					if (aDim1.AlternateSuffix != aDim2.AlternateSuffix) return false;
					if (aDim1.AltSuppressLeadingZeros != aDim2.AltSuppressLeadingZeros) return false;
					if (aDim1.AltSuppressTrailingZeros != aDim2.AltSuppressTrailingZeros) return false;
					if (aDim1.AltSuppressZeroFeet != aDim2.AltSuppressZeroFeet) return false;
					if (aDim1.AltSuppressZeroInches != aDim2.AltSuppressZeroInches) return false;
					if (aDim1.AltToleranceSuppressLeadingZeros != aDim2.AltToleranceSuppressLeadingZeros) return false;
					if (aDim1.AltToleranceSuppressTrailingZeros != aDim2.AltToleranceSuppressTrailingZeros) return false;
					if (aDim1.AltToleranceSuppressZeroFeet != aDim2.AltToleranceSuppressZeroFeet) return false;
					if (aDim1.AltToleranceSuppressZeroInches != aDim2.AltToleranceSuppressZeroInches) return false;
					if (aDim1.CenterMarkSize != aDim2.CenterMarkSize) return false;
					if (aDim1.CenterMarkType != aDim2.CenterMarkType) return false;
					if (aDim1.CurrentMeasurement != aDim2.CurrentMeasurement) return false;
					if (aDim1.Dimadec != aDim2.Dimadec) return false;
					if (aDim1.Dimalt != aDim2.Dimalt) return false;
					if (aDim1.Dimaltd != aDim2.Dimaltd) return false;
					if (aDim1.Dimaltf != aDim2.Dimaltf) return false;
					if (aDim1.Dimaltrnd != aDim2.Dimaltrnd) return false;
					if (aDim1.Dimalttd != aDim2.Dimalttd) return false;
					if (aDim1.Dimalttz != aDim2.Dimalttz) return false;
					if (aDim1.Dimaltu != aDim2.Dimaltu) return false;
					if (aDim1.Dimaltz != aDim2.Dimaltz) return false;
					if (aDim1.Dimapost != aDim2.Dimapost) return false;
					if (aDim1.Dimarcsym != aDim2.Dimarcsym) return false;
					if (aDim1.Dimasz != aDim2.Dimasz) return false;
					if (aDim1.Dimatfit != aDim2.Dimatfit) return false;
					if (aDim1.Dimaunit != aDim2.Dimaunit) return false;
					if (aDim1.Dimazin != aDim2.Dimazin) return false;
					if (aDim1.Dimblk1s != aDim2.Dimblk1s) return false;
					if (aDim1.Dimblk2s != aDim2.Dimblk2s) return false;
					if (aDim1.Dimblks != aDim2.Dimblks) return false;
					if (aDim1.Dimcen != aDim2.Dimcen) return false;
					if (aDim1.Dimclrd != aDim2.Dimclrd) return false;
					if (aDim1.Dimclre != aDim2.Dimclre) return false;
					if (aDim1.Dimclrt != aDim2.Dimclrt) return false;
					if (aDim1.Dimdec != aDim2.Dimdec) return false;
					if (aDim1.Dimdle != aDim2.Dimdle) return false;
					if (aDim1.Dimdli != aDim2.Dimdli) return false;
					if (aDim1.Dimdsep != aDim2.Dimdsep) return false;
					if (aDim1.DimensionStyleName != aDim2.DimensionStyleName) return false;
					if (aDim1.DimensionText != aDim2.DimensionText) return false;
					if (aDim1.Dimexe != aDim2.Dimexe) return false;
					if (aDim1.Dimexo != aDim2.Dimexo) return false;
					if (aDim1.Dimfrac != aDim2.Dimfrac) return false;
					if (aDim1.Dimfxlen != aDim2.Dimfxlen) return false;
					if (aDim1.DimfxlenOn != aDim2.DimfxlenOn) return false;
					if (aDim1.Dimgap != aDim2.Dimgap) return false;
					if (aDim1.Dimjogang != aDim2.Dimjogang) return false;
					if (aDim1.Dimjust != aDim2.Dimjust) return false;
					if (aDim1.Dimldrblks != aDim2.Dimldrblks) return false;
					if (aDim1.Dimlfac != aDim2.Dimlfac) return false;
					if (aDim1.Dimlim != aDim2.Dimlim) return false;
					if (aDim1.Dimltex1 != aDim2.Dimltex1) return false;
					if (aDim1.Dimltex2 != aDim2.Dimltex2) return false;
					if (aDim1.Dimltype != aDim2.Dimltype) return false;
					if (aDim1.Dimlunit != aDim2.Dimlunit) return false;
					if (aDim1.Dimlwd != aDim2.Dimlwd) return false;
					if (aDim1.Dimlwe != aDim2.Dimlwe) return false;
					if (aDim1.Dimpost != aDim2.Dimpost) return false;
					if (aDim1.Dimrnd != aDim2.Dimrnd) return false;
					if (aDim1.Dimsah != aDim2.Dimsah) return false;
					if (aDim1.Dimscale != aDim2.Dimscale) return false;
					if (aDim1.Dimsd1 != aDim2.Dimsd1) return false;
					if (aDim1.Dimsd2 != aDim2.Dimsd2) return false;
					if (aDim1.Dimse1 != aDim2.Dimse1) return false;
					if (aDim1.Dimse2 != aDim2.Dimse2) return false;
					if (aDim1.Dimsoxd != aDim2.Dimsoxd) return false;
					if (aDim1.Dimtad != aDim2.Dimtad) return false;
					if (aDim1.Dimtdec != aDim2.Dimtdec) return false;
					if (aDim1.Dimtfac != aDim2.Dimtfac) return false;
					if (aDim1.Dimtfill != aDim2.Dimtfill) return false;
					if (aDim1.Dimtfillclr != aDim2.Dimtfillclr) return false;
					if (aDim1.Dimtih != aDim2.Dimtih) return false;
					if (aDim1.Dimtix != aDim2.Dimtix) return false;
					if (aDim1.Dimtm != aDim2.Dimtm) return false;
					if (aDim1.Dimtmove != aDim2.Dimtmove) return false;
					if (aDim1.Dimtofl != aDim2.Dimtofl) return false;
					if (aDim1.Dimtoh != aDim2.Dimtoh) return false;
					if (aDim1.Dimtol != aDim2.Dimtol) return false;
					if (aDim1.Dimtolj != aDim2.Dimtolj) return false;
					if (aDim1.Dimtp != aDim2.Dimtp) return false;
					if (aDim1.Dimtsz != aDim2.Dimtsz) return false;
					if (aDim1.Dimtvp != aDim2.Dimtvp) return false;
					if (aDim1.Dimtxt != aDim2.Dimtxt) return false;
					if (aDim1.Dimtzin != aDim2.Dimtzin) return false;
					if (aDim1.Dimupt != aDim2.Dimupt) return false;
					if (aDim1.Dimzin != aDim2.Dimzin) return false;
					if (aDim1.DynamicDimension != aDim2.DynamicDimension) return false;
					if (aDim1.Elevation != aDim2.Elevation) return false;
					if (aDim1.HorizontalRotation != aDim2.HorizontalRotation) return false;
					if (aDim1.Measurement != aDim2.Measurement) return false;
					if (aDim1.Normal != aDim2.Normal) return false;
					if (aDim1.Prefix != aDim2.Prefix) return false;
					if (aDim1.Suffix != aDim2.Suffix) return false;
					if (aDim1.SuppressAngularLeadingZeros != aDim2.SuppressAngularLeadingZeros) return false;
					if (aDim1.SuppressLeadingZeros != aDim2.SuppressLeadingZeros) return false;
					if (aDim1.SuppressTrailingZeros != aDim2.SuppressTrailingZeros) return false;
					if (aDim1.SuppressZeroFeet != aDim2.SuppressZeroFeet) return false;
					if (aDim1.SuppressZeroInches != aDim2.SuppressZeroInches) return false;
					if (aDim1.TextAttachment != aDim2.TextAttachment) return false;
					if (aDim1.TextLineSpacingFactor != aDim2.TextLineSpacingFactor) return false;
					if (aDim1.TextLineSpacingStyle != aDim2.TextLineSpacingStyle) return false;
					if (aDim1.TextPosition.DistanceTo(aDim2.TextPosition) > tol) return false;
					if (aDim1.TextRotation != aDim2.TextRotation) return false;
					if (aDim1.ToleranceSuppressLeadingZeros != aDim2.ToleranceSuppressLeadingZeros) return false;
					if (aDim1.ToleranceSuppressTrailingZeros != aDim2.ToleranceSuppressTrailingZeros) return false;
					if (aDim1.ToleranceSuppressZeroFeet != aDim2.ToleranceSuppressZeroFeet) return false;
					if (aDim1.ToleranceSuppressZeroInches != aDim2.ToleranceSuppressZeroInches) return false;
					if (aDim1.UsingDefaultTextPosition != aDim2.UsingDefaultTextPosition) return false;
					break;
				// Only the array layout is compared for MINSERT; rows, columns and their spacing
				// must be equal.
				case "MINSERTBLOCK":
					MInsertBlock mib1 = ent as MInsertBlock;
					MInsertBlock mib2 = other as MInsertBlock;
					if (mib1.Columns != mib2.Columns) return false;
					if (mib1.ColumnSpacing != mib2.ColumnSpacing) return false;
					if (mib1.Rows != mib2.Rows) return false;
					if (mib1.RowSpacing != mib2.RowSpacing) return false;
					break;
				// Hatches are compared on area, pattern and gradient settings and loop counts, not
				// on boundary points.
				case "HATCH":
					Hatch h1 = ent as Hatch;
					Hatch h2 = other as Hatch;
					if (h1.Area != h2.Area) return false;
					if (h1.Associative != h2.Associative) return false;
					if (h1.BackgroundColor != h2.BackgroundColor) return false;
					if (h1.Elevation != h2.Elevation) return false;
					if (h1.GradientAngle != h2.GradientAngle) return false;
					if (h1.GradientName != h2.GradientName) return false;
					if (h1.GradientOneColorMode != h2.GradientOneColorMode) return false;
					if (h1.GradientShift != h2.GradientShift) return false;
					if (h1.GradientType != h2.GradientType) return false;
					if (h1.IsGradient != h2.IsGradient) return false;
					if (h1.IsHatch != h2.IsHatch) return false;
					if (h1.IsSolidFill != h2.IsSolidFill) return false;
					if (h1.Normal != h2.Normal) return false;
					if (h1.NumberOfHatchLines != h2.NumberOfHatchLines) return false;
					if (h1.NumberOfLoops != h2.NumberOfLoops) return false;
					if (h1.NumberOfPatternDefinitions != h2.NumberOfPatternDefinitions) return false;
					if (h1.Origin != h2.Origin) return false;
					if (h1.PatternAngle != h2.PatternAngle) return false;
					if (h1.PatternDouble != h2.PatternDouble) return false;
					if (h1.PatternName != h2.PatternName) return false;
					if (h1.PatternScale != h2.PatternScale) return false;
					if (h1.PatternSpace != h2.PatternSpace) return false;
					if (h1.PatternType != h2.PatternType) return false;
					if (h1.ShadeTintValue != h2.ShadeTintValue) return false;
					break;
				// Raster images must share name, path, display settings and transform. Only
				// Position gets the tol allowance.
				case "IMAGE":
					RasterImage img1 = ent as RasterImage;
					RasterImage img2 = other as RasterImage;
					if (img1.Brightness != img2.Brightness) return false;
					if (img1.ClipBoundaryType != img2.ClipBoundaryType) return false;
					if (img1.Contrast != img2.Contrast) return false;
					if (img1.DisplayOptions != img2.DisplayOptions) return false;
					if (img1.Fade != img2.Fade) return false;
					if (img1.Height != img2.Height) return false;
					if (img1.ImageHeight != img2.ImageHeight) return false;
					if (img1.ImageTransparency != img2.ImageTransparency) return false;
					if (img1.ImageWidth != img2.ImageWidth) return false;
					if (img1.IsClipped != img2.IsClipped) return false;
					if (img1.Name != img2.Name) return false;
					if (img1.Orientation != img2.Orientation) return false;
					if (img1.Path != img2.Path) return false;
					if (img1.PixelToModelTransform != img2.PixelToModelTransform) return false;
					if (img1.Position.DistanceTo(img2.Position) > tol) return false;
					if (img1.Rotation != img2.Rotation) return false;
					if (img1.Scale != img2.Scale) return false;
					if (img1.ShowImage != img2.ShowImage) return false;
					if (img1.Width != img2.Width) return false;
					break;
				// Leaders compare annotation and dimension settings. FirstVertex and LastVertex
				// are compared exactly; StartPoint and EndPoint allow tol.
				case "LEADER":
					Leader l1 = ent as Leader;
					Leader l2 = other as Leader;
					if (l1.AnnoHeight != l2.AnnoHeight) return false;
					if (l1.Annotation != l2.Annotation) return false;
					if (l1.AnnotationOffset != l2.AnnotationOffset) return false;
					if (l1.AnnoType != l2.AnnoType) return false;
					if (l1.AnnoWidth != l2.AnnoWidth) return false;
					if (l1.Dimasz != l2.Dimasz) return false;
					if (l1.Dimclrd != l2.Dimclrd) return false;
					if (l1.DimensionStyleName != l2.DimensionStyleName) return false;
					if (l1.Dimgap != l2.Dimgap) return false;
					if (l1.Dimlwd != l2.Dimlwd) return false;
					if (l1.Dimsah != l2.Dimsah) return false;
					if (l1.Dimscale != l2.Dimscale) return false;
					if (l1.Dimtad != l2.Dimtad) return false;
					if (l1.Dimtxt != l2.Dimtxt) return false;
					if (l1.FirstVertex != l2.FirstVertex) return false;
					if (l1.HasArrowHead != l2.HasArrowHead) return false;
					if (l1.IsSplined != l2.IsSplined) return false;
					if (l1.LastVertex != l2.LastVertex) return false;
					if (l1.Normal != l2.Normal) return false;
					if (l1.NumVertices != l2.NumVertices) return false;
					if (l1.StartPoint.DistanceTo(l2.StartPoint) > tol) return false;
					if (l1.EndPoint.DistanceTo(l2.EndPoint) > tol) return false;
					break;
				// Multileaders compare arrow, block, leader-line and text settings, plus the text
				// and tolerance locations within tol.
				case "MULTILEADER":
					MLeader ml1 = ent as MLeader;
					MLeader ml2 = other as MLeader;
					if (ml1.ArrowSize != ml2.ArrowSize) return false;
					if (ml1.BlockColor != ml2.BlockColor) return false;
					if (ml1.BlockConnectionType != ml2.BlockConnectionType) return false;
					if (ml1.BlockPosition.DistanceTo(ml2.BlockPosition) > tol) return false;
					if (ml1.BlockRotation != ml2.BlockRotation) return false;
					if (ml1.BlockScale != ml2.BlockScale) return false;
					if (ml1.ContentType != ml2.ContentType) return false;
					if (ml1.DoglegLength != ml2.DoglegLength) return false;
					if (ml1.EnableAnnotationScale != ml2.EnableAnnotationScale) return false;
					if (ml1.EnableDogleg != ml2.EnableDogleg) return false;
					if (ml1.EnableFrameText != ml2.EnableFrameText) return false;
					if (ml1.EnableLanding != ml2.EnableLanding) return false;
					if (ml1.ExtendLeaderToText != ml2.ExtendLeaderToText) return false;
					if (ml1.LandingGap != ml2.LandingGap) return false;
					if (ml1.LeaderCount != ml2.LeaderCount) return false;
					if (ml1.LeaderLineColor != ml2.LeaderLineColor) return false;
					if (ml1.LeaderLineCount != ml2.LeaderLineCount) return false;
					if (ml1.LeaderLineType != ml2.LeaderLineType) return false;
					if (ml1.LeaderLineWeight != ml2.LeaderLineWeight) return false;
					MText mt1 = ml1.MText;
					MText mt2 = ml2.MText;
					// Both MText sides must be null together, and when present their Contents must
					// match. The object casts keep the null test on the references themselves.
					if (((object)mt1 == null) != ((object)mt2 == null) || ((object)mt1 != null && mt1.Contents != mt2.Contents)) return false;
					if (ml1.Normal != ml2.Normal) return false;
					if (ml1.TextAlignmentType != ml2.TextAlignmentType) return false;
					if (ml1.TextAngleType != ml2.TextAngleType) return false;
					if (ml1.TextAttachmentDirection != ml2.TextAttachmentDirection) return false;
					if (ml1.TextAttachmentType != ml2.TextAttachmentType) return false;
					if (ml1.TextColor != ml2.TextColor) return false;
					if (ml1.TextHeight != ml2.TextHeight) return false;
					if (ml1.TextLocation.DistanceTo(ml2.TextLocation) > tol) return false;
					if (ml1.ToleranceLocation.DistanceTo(ml2.ToleranceLocation) > tol) return false;
					break;
				// Regions compare area, perimeter, normal and change count. Body is compared with
				// the inequality operator on the returned values.
				case "REGION":
					Region reg1 = ent as Region;
					Region reg2 = other as Region;
					if (reg1.Area != reg2.Area) return false;
					if (reg1.Body != reg2.Body) return false;
					if (reg1.IsNull != reg2.IsNull) return false;
					if (reg1.Normal != reg2.Normal) return false;
					if (reg1.NumChanges != reg2.NumChanges) return false;
					if (reg1.Perimeter != reg2.Perimeter) return false;
					break;
				case "SHAPE":
					Shape shp1 = ent as Shape;
					Shape shp2 = other as Shape;
					if (shp1.Name != shp2.Name) return false;
					if (shp1.Normal != shp2.Normal) return false;
					if (shp1.Oblique != shp2.Oblique) return false;
					if (shp1.Position.DistanceTo(shp2.Position) > tol) return false;
					if (shp1.Rotation != shp2.Rotation) return false;
					if (shp1.ShapeIndex != shp2.ShapeIndex) return false;
					if (shp1.ShapeNumber != shp2.ShapeNumber) return false;
					if (shp1.Size != shp2.Size) return false;
					if (shp1.Thickness != shp2.Thickness) return false;
					if (shp1.WidthFactor != shp2.WidthFactor) return false;
					break;
				case "TRACE":
					Trace tr1 = ent as Trace;
					Trace tr2 = other as Trace;
					if (tr1.Normal != tr2.Normal) return false;
					if (tr1.Thickness != tr2.Thickness) return false;
					break;
				case "ACAD_TABLE":
					Table tbl1 = ent as Table;
					Table tbl2 = other as Table;
					if (tbl1.BreakEnabled != tbl2.BreakEnabled) return false;
					if (tbl1.BreakFlowDirection != tbl2.BreakFlowDirection) return false;
					if (tbl1.BreakOptions != tbl2.BreakOptions) return false;
					if (tbl1.Columns.Count != tbl2.Columns.Count) return false;
					if (tbl1.Direction != tbl2.Direction) return false;
					if (tbl1.FlowDirection != tbl2.FlowDirection) return false;
					if (tbl1.HasSubSelection != tbl2.HasSubSelection) return false;
					if (tbl1.Height != tbl2.Height) return false;
					if (tbl1.HorizontalCellMargin != tbl2.HorizontalCellMargin) return false;
					if (tbl1.IsHeaderSuppressed != tbl2.IsHeaderSuppressed) return false;
					if (tbl1.IsTitleSuppressed != tbl2.IsTitleSuppressed) return false;
					if (tbl1.MinimumTableHeight != tbl2.MinimumTableHeight) return false;
					if (tbl1.MinimumTableWidth != tbl2.MinimumTableWidth) return false;
					if (tbl1.NumColumns != tbl2.NumColumns) return false;
					if (tbl1.NumRows != tbl2.NumRows) return false;
					if (tbl1.Rows.Count != tbl2.Rows.Count) return false;
					if (tbl1.SubSelection != tbl2.SubSelection) return false;
					if (tbl1.VerticalCellMargin != tbl2.VerticalCellMargin) return false;
					if (tbl1.Width != tbl2.Width) return false;
					if (tbl1.Position.DistanceTo(tbl2.Position) > tol) return false;
					break;
				case "MPOLYGON":
					MPolygon mpl1 = ent as MPolygon;
					MPolygon mpl2 = other as MPolygon;
					if (mpl1.Area != mpl2.Area) return false;
					if (mpl1.Elevation != mpl2.Elevation) return false;
					if ((DisposableWrapper)mpl1.Hatch != (DisposableWrapper)mpl2.Hatch) return false;
					if (mpl1.Normal != mpl2.Normal) return false;
					if (mpl1.NumMPolygonLoops != mpl2.NumMPolygonLoops) return false;
					if (mpl1.NumPatternDefinitions != mpl2.NumPatternDefinitions) return false;
					if (mpl1.OffsetVector != mpl2.OffsetVector) return false;
					if (mpl1.PatternAngle != mpl2.PatternAngle) return false;
					if (mpl1.PatternColor != mpl2.PatternColor) return false;
					if (mpl1.PatternDouble != mpl2.PatternDouble) return false;
					if (mpl1.PatternName != mpl2.PatternName) return false;
					if (mpl1.PatternScale != mpl2.PatternScale) return false;
					if (mpl1.PatternSpace != mpl2.PatternSpace) return false;
					if (mpl1.PatternType != mpl2.PatternType) return false;
					break;
				// Sections match on planes, name, state, colours and directions.
				case "SECTION":
					Section sec1 = ent as Section;
					Section sec2 = other as Section;
					if (sec1.BottomPlane != sec2.BottomPlane) return false;
					// Boundary uses ReferenceEquals, so this passes only when both sides return
					// the very same instance, for example both null.
					if (!ReferenceEquals(sec1.Boundary, sec2.Boundary)) return false;
					if (sec1.Elevation != sec2.Elevation) return false;
					if (sec1.IndicatorFillColor != sec2.IndicatorFillColor) return false;
					if (sec1.IndicatorTransparency != sec2.IndicatorTransparency) return false;
					if (sec1.IsLiveSectionEnabled != sec2.IsLiveSectionEnabled) return false;
					if (sec1.Name != sec2.Name) return false;
					if (sec1.Normal != sec2.Normal) return false;
					if (sec1.NumVertices != sec2.NumVertices) return false;
					if (sec1.State != sec2.State) return false;
					if (sec1.TopPlane != sec2.TopPlane) return false;
					if (sec1.VerticalDirection != sec2.VerticalDirection) return false;
					if (sec1.ViewingDirection != sec2.ViewingDirection) return false;
					break;
				// The corner points are gathered through GetStretchPoints into two collections,
				// which are then compared as DisposableWrapper values.
				case "FACE":
					Face fc1 = ent as Face;
					Face fc2 = other as Face;
					// how to get array Point3D of the Property _points
					Point3dCollection fc1Points = new Point3dCollection();
					Point3dCollection fc2Points = new Point3dCollection();
					fc1.GetStretchPoints(fc1Points);
					fc2.GetStretchPoints(fc2Points);
					if ((DisposableWrapper)fc1Points != (DisposableWrapper)fc2Points) return false;
					break;
				// Polyface meshes are compared by face and vertex counts only.
				case "POLYFACEMESH":
					PolyFaceMesh pfm1 = ent as PolyFaceMesh;
					PolyFaceMesh pfm2 = other as PolyFaceMesh;
					if (pfm1.NumFaces != pfm2.NumFaces) return false;
					if (pfm1.NumVertices != pfm2.NumVertices) return false;
					break;
				// Polygon meshes compare closure flags, sizes, densities and mesh type.
				case "POLYGONMESH":
					PolygonMesh pgm1 = ent as PolygonMesh;
					PolygonMesh pgm2 = other as PolygonMesh;
					if (pgm1.IsMClosed != pgm2.IsMClosed) return false;
					if (pgm1.IsNClosed != pgm2.IsNClosed) return false;
					if (pgm1.MSize != pgm2.MSize) return false;
					if (pgm1.MSurfaceDensity != pgm2.MSurfaceDensity) return false;
					if (pgm1.NSize != pgm2.NSize) return false;
					if (pgm1.NSurfaceDensity != pgm2.NSurfaceDensity) return false;
					if (pgm1.PolyMeshType != pgm2.PolyMeshType) return false;
					break;
				// Surfaces are compared by perimeter and isoline densities.
				case "SURFACE":
					Teigha.DatabaseServices.Surface srf1 = ent as Teigha.DatabaseServices.Surface;
					Teigha.DatabaseServices.Surface srf2 = other as Teigha.DatabaseServices.Surface;
					if (srf1.Perimeter != srf2.Perimeter) return false;
					if (srf1.UIsoLineDensity != srf2.UIsoLineDensity) return false;
					if (srf1.VIsoLineDensity != srf2.VIsoLineDensity) return false;
					break;
				// Wipeouts use the raster-image property list plus HasFrame.
				case "WIPEOUT":
					Wipeout wp1 = ent as Wipeout;
					Wipeout wp2 = other as Wipeout;

					if (wp1.HasFrame != wp2.HasFrame) return false;

					if (wp1.Brightness != wp2.Brightness) return false;
					if (wp1.ClipBoundaryType != wp2.ClipBoundaryType) return false;
					if (wp1.Contrast != wp2.Contrast) return false;
					if (wp1.DisplayOptions != wp2.DisplayOptions) return false;
					if (wp1.Fade != wp2.Fade) return false;
					if (wp1.Height != wp2.Height) return false;
					if (wp1.ImageHeight != wp2.ImageHeight) return false;
					if (wp1.ImageTransparency != wp2.ImageTransparency) return false;
					if (wp1.ImageWidth != wp2.ImageWidth) return false;
					if (wp1.IsClipped != wp2.IsClipped) return false;
					if (wp1.Name != wp2.Name) return false;
					if (wp1.Orientation != wp2.Orientation) return false;
					if (wp1.Path != wp2.Path) return false;
					if (wp1.PixelToModelTransform != wp2.PixelToModelTransform) return false;
					if (wp1.Position.DistanceTo(wp2.Position) > tol) return false;
					if (wp1.Rotation != wp2.Rotation) return false;
					if (wp1.Scale != wp2.Scale) return false;
					if (wp1.ShowImage != wp2.ShowImage) return false;
					if (wp1.Width != wp2.Width) return false;
					if (wp1.Position.DistanceTo(wp2.Position) > tol) return false;
					break;
				// Viewports get no type-specific checks; only the common properties above decide.
				case "VIEWPORT":
					break;
				// OLE frames compare link data, size and placement. OleObject uses ReferenceEquals
				// like the section boundary.
				case "OLE2FRAME":
					Ole2Frame ol1 = ent as Ole2Frame;
					Ole2Frame ol2 = other as Ole2Frame;
					if (ol1.AutoOutputQuality != ol2.AutoOutputQuality) return false;
					if (ol1.DrawAspect != ol2.DrawAspect) return false;
					if (ol1.HimetricHeight != ol2.HimetricHeight) return false;
					if (ol1.HimetricWidth != ol2.HimetricWidth) return false;
					if (ol1.IsLinked != ol2.IsLinked) return false;
					if (ol1.LinkName != ol2.LinkName) return false;
					if (ol1.LinkPath != ol2.LinkPath) return false;
					if (ol1.Location.DistanceTo(ol2.Location) > tol) return false;
					if (ol1.LockAspect != ol2.LockAspect) return false;
					if (!ReferenceEquals(ol1.OleObject, ol2.OleObject)) return false;
					if (ol1.OutputQuality != ol2.OutputQuality) return false;
					if (ol1.Position2d != ol2.Position2d) return false;
					if (ol1.Rotation != ol2.Rotation) return false;
					if (ol1.ScaleHeight != ol2.ScaleHeight) return false;
					if (ol1.ScaleWidth != ol2.ScaleWidth) return false;
					if (ol1.Type != ol2.Type) return false;
					if (ol1.UserType != ol2.UserType) return false;
					if (ol1.WcsHeight != ol2.WcsHeight) return false;
					if (ol1.WcsWidth != ol2.WcsWidth) return false;
					break;
				// Bodies compare only nullness and change count.
				case "BODY":
					Teigha.DatabaseServices.Body bd1 = ent as Teigha.DatabaseServices.Body;
					Teigha.DatabaseServices.Body bd2 = other as Teigha.DatabaseServices.Body;
					if (bd1.IsNull != bd2.IsNull) return false;
					if (bd1.NumChanges != bd2.NumChanges) return false;
					break;
				// Tolerance frames compare text, style and direction, with Location within tol.
				case "TOLERANCE":
					FeatureControlFrame fcf1 = ent as FeatureControlFrame;
					FeatureControlFrame fcf2 = other as FeatureControlFrame;
					if (fcf1.Dimclrd != fcf2.Dimclrd) return false;
					if (fcf1.Dimclrt != fcf2.Dimclrt) return false;
					if (fcf1.DimensionStyleName != fcf2.DimensionStyleName) return false;
					if (fcf1.Dimgap != fcf2.Dimgap) return false;
					if (fcf1.Dimscale != fcf2.Dimscale) return false;
					if (fcf1.Dimtxsty != fcf2.Dimtxsty) return false;
					if (fcf1.Dimtxt != fcf2.Dimtxt) return false;
					if (fcf1.Direction != fcf2.Direction) return false;
					if (fcf1.Location.DistanceTo(fcf2.Location) > tol) return false;
					if (fcf1.Normal != fcf2.Normal) return false;
					if (fcf1.Text != fcf2.Text) return false;
					if (fcf1.TextStyleName != fcf2.TextStyleName) return false;
					break;
				// Proxy entities are compared by their proxy metadata: application description,
				// original class and DXF names, and flags.
				case "ACAD_PROXY_ENTITY":
					ProxyEntity pe1 = ent as ProxyEntity;
					ProxyEntity pe2 = other as ProxyEntity;
					if (pe1.ApplicationDescription != pe2.ApplicationDescription) return false;
					if (pe1.GraphicsMetafileType != pe2.GraphicsMetafileType) return false;
					if (pe1.OriginalClassName != pe2.OriginalClassName) return false;
					if (pe1.OriginalDxfName != pe2.OriginalDxfName) return false;
					if (pe1.ProxyFlags != pe2.ProxyFlags) return false;
					break;
                // PDF underlays compare file, sheet, display settings and transform. The layer
                // collection uses ReferenceEquals.
                case "PDFREFERENCE":
                    PdfReference pdf1 = ent as PdfReference;
                    PdfReference pdf2 = other as PdfReference;
                    if (pdf1.AdjustColorForBackground != pdf2.AdjustColorForBackground) return false;
                    if (pdf1.Contrast != pdf2.Contrast) return false;
                    if (pdf1.Fade != pdf2.Fade) return false;
                    if (pdf1.Height != pdf2.Height) return false;
                    if (pdf1.IsClipped != pdf2.IsClipped) return false;
                    if (pdf1.IsOn != pdf2.IsOn) return false;
                    if (pdf1.Monochrome != pdf2.Monochrome) return false;
                    if (pdf1.Name != pdf2.Name) return false;
                    if (pdf1.NameOfSheet != pdf2.NameOfSheet) return false;
                    if (pdf1.Normal != pdf2.Normal) return false;
                    if (pdf1.Path != pdf2.Path) return false;
                    if (pdf1.Position.DistanceTo(pdf2.Position) > tol) return false;
                    if (pdf1.Rotation != pdf2.Rotation) return false;
                    if (pdf1.ScaleFactors != pdf2.ScaleFactors) return false;
                    if (pdf1.Transform != pdf2.Transform) return false;
                    if (!ReferenceEquals(pdf1.UnderlayLayerCollection, pdf2.UnderlayLayerCollection)) return false;
                    if (pdf1.Width != pdf2.Width) return false;
                    break;
                // DWF underlays use the same property list as PDF underlays.
                case "DWFREFERENCE":
                    DwfReference dwf1 = ent as DwfReference;
                    DwfReference dwf2 = other as DwfReference;
                    if (dwf1.AdjustColorForBackground != dwf2.AdjustColorForBackground) return false;
                    if (dwf1.Contrast != dwf2.Contrast) return false;
                    if (dwf1.Fade != dwf2.Fade) return false;
                    if (dwf1.Height != dwf2.Height) return false;
                    if (dwf1.IsClipped != dwf2.IsClipped) return false;
                    if (dwf1.IsOn != dwf2.IsOn) return false;
                    if (dwf1.Monochrome != dwf2.Monochrome) return false;
                    if (dwf1.Name != dwf2.Name) return false;
                    if (dwf1.NameOfSheet != dwf2.NameOfSheet) return false;
                    if (dwf1.Normal != dwf2.Normal) return false;
                    if (dwf1.Path != dwf2.Path) return false;
                    if (dwf1.Position.DistanceTo(dwf2.Position) > tol) return false;
                    if (dwf1.Rotation != dwf2.Rotation) return false;
                    if (dwf1.ScaleFactors != dwf2.ScaleFactors) return false;
                    if (dwf1.Transform != dwf2.Transform) return false;
                    if (!ReferenceEquals(dwf1.UnderlayLayerCollection, dwf2.UnderlayLayerCollection)) return false;
                    if (dwf1.Width != dwf2.Width) return false;
                    break;
				// These vertical-application DXF names pass on the common property checks alone.
				case "AECC_COGO_POINT":
				case "AECC_TIN_SURFACE":
				case "AECC_FEATURE_LINE":
				case "AECC_PARCEL":
				case "AECC_SURFACE_CONTOUR_LABELING":
				case "AECC_SURFACE_ELEVATION_LABEL":
					break;
				// An unknown DXF name shows an alert with the name. The pair still counts as equal
				// if the common checks passed.
				default:
					Application.ShowAlertDialog("Dxf name: " + dxf);
					break;
			}
			// Reached only when no check returned false.
			return true;
		}
		/// <summary>
		/// Distance allowance in drawing units, used for point comparisons and by Equal.
		/// </summary>
		private static double tol = 0.01;
		/// <summary>
		/// Tolerant comparison for doubles, used here only for polyline elevation.
		/// </summary>
		private static bool Equal(double a, double b)
		{
			// True when a and b differ by strictly less than tol; e.g. 1.000 and 1.005 are equal,
			// 1.00 and 1.02 are not. The point checks reject only distances greater than tol, so a
			// gap of exactly tol passes there.
			return Math.Abs(a - b) < tol;
		}
		/// <summary>
		/// Runs the comparison. It resets all per-run state, reads the source DWG into a side
		/// database and sorts entities by handle into the dictionaries. It then clones source-only
		/// and changed source entities into the active model space and moves all marked entities
		/// onto the category layers. It returns false when the file is missing, is the active
		/// drawing, or nothing differs; otherwise true, including after a Teigha exception was
		/// shown.
		/// </summary>
		public static bool CompareFile(string sourceFileName)
		{
			DocumentCollection docMgr = IntelliCAD.ApplicationServices.Core.Application.DocumentManager;
			Document doc = docMgr.MdiActiveDocument;
			Database db = doc.Database;
			Editor ed = doc.Editor;
			// Each run starts with fresh dictionaries, so ids from a previous comparison are never
			// reused.
			currentEraseDic = new Dictionary<ObjectId, EntityProperties>();
			lastEraseDic = new Dictionary<ObjectId, EntityProperties>();

			newDic = new Dictionary<ObjectId, EntityProperties>();
			nonEqualSrcDic = new Dictionary<ObjectId, EntityProperties>();
			refChangeSrcDic = new Dictionary<ObjectId, EntityProperties>();
			nonEqualActDic = new Dictionary<ObjectId, EntityProperties>();
			refChangeActDic = new Dictionary<ObjectId, EntityProperties>();
			equalDic = new Dictionary<ObjectId, EntityProperties>();
			// The fade alpha is rebuilt from the remembered percentage before any unchanged entity
			// receives it.
			_NoDifferenceTransparence = new Transparency(Transparency_Alpha(_NoDifferenceTransparenceInt));
			// All four categories start switched on, so the dialog shown afterwards opens with
			// every switch set to true.
			_NotInActDwg = true;
			_OnlyInActDwg = true;
			_DifferenceActDwg = true;
			_NoDifference = true;


			// The path of the active drawing. String.Compare with ignoreCase true also rejects the
			// same file written with different letter case.
			var oldName = doc.Name;
			if (!File.Exists(sourceFileName))
			{
				IntelliCAD.ApplicationServices.Core.Application.ShowAlertDialog("File not found!\nExit.");
				return false;
				
			}
			else if (String.Compare(sourceFileName, oldName, true) == 0)
			{
				// Comparing a drawing with itself is refused with a command-line message.
				ed.WriteMessage("\nTwo files is the same.\nPlease select other file.");
				return false;
			}
			// set working database for compare command
			Database tempWorking = Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase;
			// Side database with no default drawing and no document, used only to read the source
			// file.
			Database anotherDB = new Database(false, true);
			try
			{
				// The document lock and the active transaction stay open for the whole pass, so
				// the reads, fades, clones and relayering commit or abort together.
				using (DocumentLock docLock = doc.LockDocument())
				{
					using (Transaction docTrans = db.TransactionManager.StartTransaction())
					{
						// Active model space is opened for write because it is also the owner
						// passed to WblockCloneObjects later.
						BlockTableRecord docBlockModelSpace = (BlockTableRecord)docTrans.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);


						// Opened with read-and-share access, so the file may stay open elsewhere.
						// The empty string is the password argument.
						anotherDB.ReadDwgFile(sourceFileName, FileOpenMode.OpenForReadAndAllShare, true, "");
						using (Transaction othTrans = anotherDB.TransactionManager.StartTransaction())
						{

							//check for equal and erase when not equal
							foreach (ObjectId thisDrawEntId in docBlockModelSpace)
							{
								// Erased entities of the active drawing are skipped; only live
								// ones are matched here.
								if (thisDrawEntId.IsErased) continue;
								// Opened for read even on a locked layer, since the fourth
								// argument forces the open.
								Entity thisDrawEnt = (Entity)docTrans.GetObject(thisDrawEntId, OpenMode.ForRead, false, true);
								ObjectId otherEntId = ObjectId.Null;
								Entity otherEnt = null;
								try
								{
									// Entities are paired by handle: the same handle is looked up
									// in the source database without creating a new id. Any
									// failure in these two lines, including a handle absent from
									// the source, sends the entity to newDic.
									otherEntId = anotherDB.GetObjectId(false, thisDrawEntId.Handle, 0);
									otherEnt = othTrans.GetObject(otherEntId, OpenMode.ForRead, false, true) as Entity;
								}
								catch // for objects of the active drawing not including the source drawing
								{
									newDic.Add(thisDrawEntId, new EntityProperties(thisDrawEnt)); // not include in the source
									continue;
								}
								//objID == otherObjId only return true for the same session -- so we have to get value to compare by other method
								if (otherEnt != null)
								{
									// Pairs that pass are faded. Pairs that fail are recorded on
									// both sides, and neither entity is changed in this loop.
									if (Compare(thisDrawEnt, otherEnt))
									{
										// Properties are captured before the fade, so
										// RestoreDatabase and DoFinal can put the original
										// transparency back.
										equalDic.Add(thisDrawEntId, new EntityProperties(thisDrawEnt));
										thisDrawEnt.UpgradeOpen();
										// Faded in place; e.g. with 85 percent the entity gets
										// alpha 38 and stays on its own layer.
										thisDrawEnt.Transparency = _NoDifferenceTransparence;
										thisDrawEnt.DowngradeOpen();
										thisDrawEnt.Dispose();
									}
									else
									{ // worn't be equal each other
										// Both sides are recorded: the active id here, and below
										// the source id, which is later replaced by its clone's
										// id.
										nonEqualActDic.Add(thisDrawEntId, new EntityProperties(thisDrawEnt));
										nonEqualSrcDic.Add(otherEntId, new EntityProperties(otherEnt));
									}
								}
							}

							//check for erased entities by current dwg
							BlockTableRecord othDrawModelSpace = (BlockTableRecord)othTrans.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(anotherDB), OpenMode.ForRead);
							// A second pass walks the source model space to find what the active
							// drawing lacks.
							foreach (ObjectId othDrawEntId in othDrawModelSpace)
							{
								try
								{
									// Objects that are not entities fail the cast and, like any
									// other error in this block, are skipped by the empty catch.
									Entity othDrawEnt = (Entity)othTrans.GetObject(othDrawEntId, OpenMode.ForRead, false, true);
									if(othDrawEnt == null)
									{
										continue;
									}
									// Only the out id is used: it stays ObjectId.Null when the
									// handle is unknown in the active drawing.
									db.TryGetObjectId(othDrawEntId.Handle, out ObjectId thisDrawEntId);

									// A handle that is erased in the active drawing, or missing
									// there altogether, both count as an object removed from the
									// source.
									if (thisDrawEntId != ObjectId.Null)
									{
										if (thisDrawEntId.IsErased)
										{
											lastEraseDic.Add(othDrawEntId, new EntityProperties(othDrawEnt));
										}
									}
									else
									{
										lastEraseDic.Add(othDrawEntId, new EntityProperties(othDrawEnt));
									}
								}
								catch
								{

								}
							}

							// When no differences are found, returning inside the using blocks
							// disposes docTrans without Commit. That aborts it and removes the
							// fades already applied to unchanged entities.
							if (nonEqualSrcDic.Count == 0 && newDic.Count == 0 && refChangeSrcDic.Count == 0 && currentEraseDic.Count == 0 && lastEraseDic.Count == 0)
							{
								IntelliCAD.ApplicationServices.Core.Application.ShowAlertDialog("Two files is equal.");
								return false;
							}
							/* when entities is erased by currentDwg, don't do any thing with the currentDwg 
							but after comparing -> erase them by using lastEraseDic Dictionary. */
							// erasing the ACTIVE dwg
							if (currentEraseDic.Count > 0)
							{
								// Erased active-drawing entities are brought back with
								// Erase(false) and put on the erased layer, next to the
								// source-only clones.
								string layerErase = ErasedObjectsLayerName;
								Utils.CreateLayer(db, layerErase, _NotInActDwgColor);
								ObjectIdCollection ObjIdErases = new ObjectIdCollection();
								foreach (KeyValuePair<ObjectId, EntityProperties> pair in currentEraseDic)
								{
									ObjectId id = pair.Key;
									ObjIdErases.Add(id);
									// openErased is true because these ids are erased in the
									// active drawing.
									Entity apprObj = (Entity)docTrans.GetObject(id, OpenMode.ForWrite, true);
									apprObj.Erase(false);
                                    apprObj.Layer = layerErase;
									// Colour index 256 is ByLayer, so the colour passed to
									// Utils.CreateLayer, and later set by UpdateColorObjects,
									// decides how the entity looks.
									apprObj.ColorIndex = 256;
									apprObj.DowngradeOpen();
									apprObj.Dispose();
								}
							}
							
                            // Source-only entities are copied into the active model space so they
                            // can be shown there.
                            if (lastEraseDic.Count > 0)
							{
								string layerErase = ErasedObjectsLayerName;
								Utils.CreateLayer(db, layerErase, _NotInActDwgColor);
								ObjectIdCollection ObjIdErases = new ObjectIdCollection();
								foreach (KeyValuePair<ObjectId, EntityProperties> pair in lastEraseDic)
									ObjIdErases.Add(pair.Key);

                                // A fresh map is used, so only this run's pairs are walked below.
                                ErasedEntMap = new Teigha.DatabaseServices.IdMapping();
								// With Replace, records the copied entities depend on replace
								// same-named records already in the active drawing.
								db.WblockCloneObjects(ObjIdErases, docBlockModelSpace.ObjectId, ErasedEntMap, Teigha.DatabaseServices.DuplicateRecordCloning.Replace, false);
								foreach (Teigha.DatabaseServices.IdPair obj in ErasedEntMap)
								{
									// The map also lists non-entity records brought along. Only
									// entity clones are relayered and tracked.
									if (obj.Value.ObjectClass.IsDerivedFrom(Teigha.Runtime.RXObject.GetClass(typeof(Entity))))
									{
										ObjectId id = obj.Value;
										Entity apprObj = (Entity)docTrans.GetObject(id, OpenMode.ForWrite);
										apprObj.Layer = layerErase;
										apprObj.ColorIndex = 256;

                                        // Re-keys the entry from the source id to the clone id
                                        // while keeping the source properties, so DoFinal and
                                        // RestoreDatabase open the clone in the active database.
                                        // Changing the dictionary is allowed here because the loop
                                        // enumerates the map, not the dictionary.
                                        if (lastEraseDic.ContainsKey(obj.Key))
										{
                                            EntityProperties ep = lastEraseDic[obj.Key];
                                            lastEraseDic.Remove(obj.Key);
                                            lastEraseDic.Add(id, ep);
										}
										apprObj.DowngradeOpen();
										apprObj.Dispose();
									}
								}
							}
							// color for the New objects
							if (newDic.Count > 0)
							{
								// Entities only in the active drawing move onto the new-objects
								// layer. Their ids are first copied into a collection, then opened
								// one by one.
								string layerNew = NewObjectsLayerName;
								Utils.CreateLayer(db, layerNew, _OnlyInActDwgColor);
								ObjectIdCollection ObjInserts = new ObjectIdCollection();
								foreach (KeyValuePair<ObjectId, EntityProperties> pair in newDic)
									ObjInserts.Add(pair.Key);
								foreach (ObjectId id in ObjInserts)
								{
									Entity apprObj = (Entity)docTrans.GetObject(id, OpenMode.ForWrite);
									apprObj.Layer = layerNew;
									apprObj.ColorIndex = 256;
									apprObj.DowngradeOpen();
									apprObj.Dispose();
								}
							}
							// color for changed objects from the active dwg -- origin file
							if (nonEqualSrcDic.Count > 0)
							{
								// Changed source entities get the same clone treatment. The
								// dictionary is rebuilt from the map, so only clones that are
								// entities end up in it.
								string layerchgOrg = NonEqualLayerName;
								Utils.CreateLayer(db, layerchgOrg, _DifferenceObjsSrcColor);
								ObjectIdCollection ObjIdNonEquals = new ObjectIdCollection();
								foreach (KeyValuePair<ObjectId, EntityProperties> pair in nonEqualSrcDic)
								{
									ObjIdNonEquals.Add(pair.Key);
								}
								nonEqualSrcDic = new Dictionary<ObjectId, EntityProperties>();
								nonEqualMap = new Teigha.DatabaseServices.IdMapping();

								db.WblockCloneObjects(ObjIdNonEquals, docBlockModelSpace.ObjectId, nonEqualMap, Teigha.DatabaseServices.DuplicateRecordCloning.Replace, false);

								foreach (Teigha.DatabaseServices.IdPair obj in nonEqualMap)
								{
									if (obj.Value.ObjectClass.IsDerivedFrom(Teigha.Runtime.RXObject.GetClass(typeof(Entity))))
									{
										Entity apprObj = (Entity)docTrans.GetObject(obj.Value, OpenMode.ForWrite);
										// Properties come from the clone before its layer and
										// colour change, so DoFinal restores the source version's
										// own layer and colour.
										nonEqualSrcDic.Add(apprObj.ObjectId, new EntityProperties(apprObj));
										apprObj.Layer = layerchgOrg;
										apprObj.ColorIndex = 256;
										apprObj.DowngradeOpen();
										apprObj.Dispose();
									}
								}
							}
							// Same cloning for the reference-changed group, with the source-side
							// colour. The two command-line messages print each source/clone id
							// pair and the clone's handle.
							if (refChangeSrcDic.Count > 0)
							{
								string layerRefPin = RefChangedLayerName;
								Utils.CreateLayer(db, layerRefPin, _DifferenceObjsSrcColor);
								ObjectIdCollection refPinIds = new ObjectIdCollection();
								foreach (KeyValuePair<ObjectId, EntityProperties> pair in refChangeSrcDic)
									refPinIds.Add(pair.Key);
								refChangeSrcDic = new Dictionary<ObjectId, EntityProperties>();
								RefChangedMap = new Teigha.DatabaseServices.IdMapping();
								db.WblockCloneObjects(refPinIds, docBlockModelSpace.ObjectId, RefChangedMap, Teigha.DatabaseServices.DuplicateRecordCloning.Replace, false);
								foreach (Teigha.DatabaseServices.IdPair obj in RefChangedMap)
								{
									if (obj.Value.ObjectClass.IsDerivedFrom(Teigha.Runtime.RXObject.GetClass(typeof(Entity))))
									{
										Entity apprObj = (Entity)docTrans.GetObject(obj.Value, OpenMode.ForWrite);
										refChangeSrcDic.Add(apprObj.ObjectId, new EntityProperties(apprObj));
										apprObj.Layer = layerRefPin;
										apprObj.ColorIndex = 256;
										ed.WriteMessage("\nrefChanged Key: " + obj.Key.ToString() + "\tValue: " + obj.Value.ToString());
										ed.WriteMessage("\nrefChanged_Id: " + apprObj.ObjectId.ToString() + "\tHandle: " + apprObj.ObjectId.Handle.ToString());
										apprObj.DowngradeOpen();
										apprObj.Dispose();
									}
								}
							}

							// color for changed objects from the active dwg -- current file
							if (nonEqualActDic.Count > 0)
							{
								// Active-drawing versions of changed entities stay in place and
								// are only relayered onto the CurrentDwg layer with ByLayer
								// colour.
								string layerchgCur = NonEqualCurrentDwgLayerName;
								Utils.CreateLayer(db, layerchgCur, _DifferenceObjsActDwgColor);
								foreach (KeyValuePair<ObjectId, EntityProperties> pair in nonEqualActDic)
								{
									Entity apprObj = (Entity)docTrans.GetObject(pair.Key, OpenMode.ForWrite);
									apprObj.Layer = layerchgCur;
									apprObj.ColorIndex = 256;
									apprObj.DowngradeOpen();
									apprObj.Dispose();
								}
							}
							// Reference-changed active entities are relayered the same way onto
							// their own CurrentDwg layer.
							if (refChangeActDic.Count > 0)
							{
								string layerRefPin = RefChangedCurrentDwgLayerName;
								Utils.CreateLayer(db, layerRefPin, _DifferenceObjsActDwgColor);
								foreach (KeyValuePair<ObjectId, EntityProperties> pair in refChangeActDic)
								{
									Entity apprObj = (Entity)docTrans.GetObject(pair.Key, OpenMode.ForWrite);
									apprObj.Layer = layerRefPin;
									apprObj.ColorIndex = 256;
									apprObj.DowngradeOpen();
									apprObj.Dispose();
								}
							}
							// The side-database transaction only read objects, so committing it
							// changes nothing in the active drawing.
							othTrans.Commit();
						}
						// The side database is disposed before the active transaction commits, and
						// again in the finally block.
						anotherDB.Dispose();
						docBlockModelSpace.DowngradeOpen();
						docBlockModelSpace.Dispose();
						// This commit makes the fades, un-erases, clones and relayering permanent.
						// An exception before it rolls all of them back.
						docTrans.Commit();
					}
				}
				// Repeats the equality test after the clone passes rebuilt nonEqualSrcDic and
				// refChangeSrcDic from their maps.
				if (nonEqualSrcDic.Count == 0 && newDic.Count == 0 && refChangeSrcDic.Count == 0 && currentEraseDic.Count == 0 && lastEraseDic.Count == 0)
				{
					IntelliCAD.ApplicationServices.Core.Application.ShowAlertDialog("Two files is equal.");
				}
				else
				{
					// Builds a summary of counts, using the singular for exactly one; e.g. 1 gives
					// "Having <1> new object." and 3 gives "Having <3> new objects."
					string changedInfo = "";
					if (newDic.Count > 0)
					{
						if (newDic.Count == 1) changedInfo += "\nHaving <" + newDic.Count.ToString() + "> new object.";
						else changedInfo += "\nHaving <" + newDic.Count.ToString() + "> new objects.";
					}
					if (nonEqualSrcDic.Count > 0 || refChangeSrcDic.Count > 0) // current vs originFile
					{
						// Changed objects are counted from the source-side dictionaries, i.e. from
						// the clones that were made.
						int values = nonEqualSrcDic.Count + refChangeSrcDic.Count;
						if (values == 1) changedInfo += "\nHaving <" + values.ToString() + "> differences object.";
						else changedInfo += "\nHaving <" + values.ToString() + "> differences objects.";
					}
					if (lastEraseDic.Count > 0 || currentEraseDic.Count > 0)
					{
						// The erased count adds both erase dictionaries.
						int values = lastEraseDic.Count + currentEraseDic.Count;
						if (values == 1) changedInfo += "\nHaving <" + values.ToString() + "> erased object.";
						else changedInfo += "\nHaving <" + values.ToString() + "> erased objects.";
					}
				}
			}
			catch (Teigha.Runtime.Exception e)
			{
				// Only Teigha exceptions are shown. The method still returns true afterwards, so
				// Compare goes on to the settings dialog.
				IntelliCAD.ApplicationServices.Core.Application.ShowAlertDialog(e.Message);
			}
			finally
			{
				// Disposing the side database here also covers early returns and exceptions.
				anotherDB.Dispose();
				// The working database captured before the comparison is put back.
				Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase = tempWorking;
				if (tempWorking != db) tempWorking.Dispose();
			}
			// True means the drawing was marked and Compare should continue with the dialog.
			return true;
		}
		/// <summary>
		/// Variant of the command without the settings dialog. It checks for an exact ICADVER of
		/// "14.0" and for model space, then runs CompareFile alone, with no DoFinal or
		/// RestoreDatabase afterwards.
		/// </summary>
		public static void Compare0()
		{
			string ver = (string)Application.GetSystemVariable("ICADVER");
			if (ver != "14.0")
			{
				IntelliCAD.ApplicationServices.Core.Application.ShowAlertDialog("Sorry, this command works ONLY with CMS IntelliCAD 14.0 version.");
				return;
			}
			string TILEMODE = Application.GetSystemVariable("TILEMODE").ToString();
			if (TILEMODE == "0")
			{
				IntelliCAD.ApplicationServices.Core.Application.ShowAlertDialog("This command works in ModelSpace only.\nExit.");
				return;
			}
			DocumentCollection docMgr = IntelliCAD.ApplicationServices.Core.Application.DocumentManager;
			Document doc = docMgr.MdiActiveDocument;
			Database db = doc.Database;
			Editor ed = doc.Editor;
			string fileSelect = String.Empty;
			// select a dwg as a compare file
			fileSelect = "C:\\intelliCad\\dwg compare\\check 0927\\compare_source.dwg";
			// A fixed path is tried first; if it does not exist, the file picker is shown.
			if (!File.Exists(fileSelect))
			{
				fileSelect = Utils.SelFileDwg("Select a drawing for compare", "");
			}
			try
			{
				// if the erase file is not available.
				if (!CompareFile(fileSelect))
				{
					// Returns with no further action either way. CompareFile has already marked
					// the drawing or reported why it stopped.
					return;
				}
			}
			catch (Teigha.Runtime.Exception e) { ed.WriteMessage("\nError: n{0}", e.Message); }
		}

		#endregion

	}
}
