/*
 * Measures areas and lengths interactively in the active drawing, either from picked outlines or
 * from selected curves, and keeps a running total in add or subtract mode. AreaX drives a loop.
 * GetFirstPoint handles mode keywords and entity picks through SelectAndGetArea. GetSecondPoint
 * and PickNextPoint collect vertices while the point monitor draws a closed transient preview, and
 * Calculate reports the outline's figures. All methods share the instance fields for the mode,
 * totals, vertex list and exit flags, so AreaX resets them before each run. Accepted outlines and
 * spline conversions are added to the drawing only for highlighting and are erased when the
 * command ends.
 */
using System;
using System.Collections.Generic;

using Teigha.DatabaseServices;
using Teigha.Runtime;
using Teigha.Geometry;
using Teigha.Colors;

using IntelliCAD.EditorInput;
using IntelliCAD.ApplicationServices;
using IntelliCAD.Interop;
using Color = Teigha.Colors.Color;
using Application = IntelliCAD.ApplicationServices.Core.Application;
using ZalnoNia;
using Teigha.GraphicsInterface;
using Polyline = Teigha.DatabaseServices.Polyline;


namespace AreaX_Command
{
	public class MyCommands
	{
		#region Declare Fields
		private  Document _doc;
		private  Editor _editor;
		private  Database _db;

		private  string _option = "";
		private  double _area = 0;
		private  double _perimeter = 0;
		/// <summary>
		/// Per-entity counts of how many times a selected curve was added or subtracted. An id sits
		/// in at most one of the two dictionaries, because a pick in the opposite mode first
		/// cancels out an existing count.
		/// </summary>
		private  Dictionary<ObjectId, int> addDic = new Dictionary<ObjectId, int>();
		private  Dictionary<ObjectId, int> subtractDic = new Dictionary<ObjectId, int>();
        /// <summary>
        /// Colour indices handed to both overrules for added, subtracted and removed highlights.
        /// </summary>
        const int addColor = 3;
        const int subtractColor = 1;
        const int removeColor = 45;

        /// <summary>
        /// Transient preview rebuilt by the point monitor. Being non-null also tells AreaX that a
        /// preview was drawn, which it requires before calling Calculate.
        /// </summary>
        private  Polyline _pline = null;
		/// <summary>
		/// Vertices of the outline being picked, starting with the first and second points.
		/// </summary>
		private  List<Point2d> _points;
		/// <summary>
		/// True only when vertex picking ended through a keyword. A cancel or other status leaves
		/// it false, so the outline is neither calculated nor kept.
		/// </summary>
		private  bool _pickDone;
		private FillCurveDrawableOverrule hOverrule;
		/// <summary>
		/// Polylines this command appended to the drawing; the final cleanup erases every one of
		/// them.
		/// </summary>
		private List<Polyline> polylines;

		/// <summary>
		/// exit ends the whole command after the current step. exitSelectCurve tells GetFirstPoint
		/// to return to AreaX so it prompts afresh after an entity selection ends.
		/// </summary>
		private bool exit = false;
		private bool exitSelectCurve = false;
		/// <summary>
		/// Value of LUPREC used to build "F" format strings, e.g. LUPREC 3 gives "F3" and 12.34567
		/// prints as 12.346.
		/// </summary>
		private string _padding = Application.GetSystemVariable("LUPREC").ToString();
		#endregion
		#region Command AreaX
		[CommandMethod("AreaX")]
		public void AreaX()
		{
			string sProduct = (string)Application.GetSystemVariable("_PRODUCT");
			string sVendor = (string)Application.GetSystemVariable("_VENDORNAME");
			string sIcadVer = (string)Application.GetSystemVariable("IcadVer");
			
			// Continues only when the vendor name and the first two characters of IcadVer match;
			// otherwise it alerts, echoes to the command line and returns before any state is
			// touched.
			if (sVendor != "Cad Manufacturing Solutions" 
				|| sIcadVer.Substring(0, 2) != "14") //check version
			{
				Application.ShowAlertDialog("Sorry, this command works ONLY with CMS IntelliCAD 14 based versions.");
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(
					"Sorry, this command works ONLY with CMS IntelliCAD 14 based versions.");
				return;
			}

			// State is reset here because the same instance may run the command again; totals
			// start at zero and the mode is empty.
			_doc = Application.DocumentManager.MdiActiveDocument;
			_editor = _doc.Editor;
			_db = _doc.Database;
			_option = "";
			_area = 0.0;
			_perimeter = 0;
			exit = false;
			addDic = new Dictionary<ObjectId, int>();
			subtractDic = new Dictionary<ObjectId, int>();
			_padding = Application.GetSystemVariable("LUPREC").ToString();
			polylines = new List<Polyline>();
			hOverrule = null;
			using (Transaction tr = _db.TransactionManager.StartTransaction())
			{
				try
				{
					// Opened for write so accepted outlines can be appended to the current space
					// within this transaction.
					BlockTableRecord btr = (BlockTableRecord)tr.GetObject(_db.CurrentSpaceId, OpenMode.ForWrite);
                    hOverrule = new FillCurveDrawableOverrule(addColor, subtractColor, removeColor);
                    hOverrule.Start();
                    // Each pass measures one outline or handles one entity-pick session; the loop
                    // leaves when a prompt is cancelled or exit is raised.
                    while (true)
					{
						exitSelectCurve = false;
						Point3d pt;
						if (!GetFirstPoint(out pt)) break;
						// An entity selection ended with Enter or Esc, so prompt for a first point
						// again instead of asking for a second one.
						if (exitSelectCurve) continue;
						Point3d secondPt;
						if (!GetSecondPoint(pt, out secondPt)) break;
						_points = new List<Point2d>();
						_points.Add(new Point2d(pt.X, pt.Y));
						_points.Add(new Point2d(secondPt.X, secondPt.Y));
						try
						{
							// Preview overrule and point monitor are active only while vertices
							// are picked; the finally below undoes both even when a prompt throws.
							MyPolylineOverrule.Instance.StartOverrule(_points, _option, addColor, subtractColor);
							_editor.PointMonitor += _editor_PointMonitor;
							while (true)
							{
								if (!PickNextPoint()) break;
							}
							// Both conditions are needed: _pickDone means the outline was
							// accepted, and _pline shows the cursor moved at least once.
							if (_pline != null && _pickDone) Calculate();
						}
						catch { throw; }
						finally
						{
							ClearTransientGraphics();
							_editor.PointMonitor -= _editor_PointMonitor;
							MyPolylineOverrule.Instance.EndOverrule();
						}
						// Set when a point was picked with no mode chosen, so a single measurement
						// ends the command.
						if (exit) return;
						// Only accepted outlines with at least three vertices are kept and highlighted in
						// the current mode's colour. A two-point pick has no area.
						if (_points.Count > 2 && _pickDone)
						{
							Polyline pline = ZalnoNia.FunctionLibrary.AddPline(_points);
							var id = btr.AppendEntity(pline);
							polylines.Add(pline);
							tr.AddNewlyCreatedDBObject(pline, true);
                            hOverrule.AddHightlightEntities(new ObjectId[] { id }, _option);
                        }
                    }
                }
				catch { throw; }
				finally
				{
					// Runs on every exit path: highlights stop and the temporary polylines are
					// erased so they are not saved with the drawing.
					if (hOverrule != null) hOverrule.Stop();
					//Erase polyline for not saving
					foreach (var pl in polylines)
					{
						pl.Erase();
						pl.RecordGraphicsModified(true);
					}
				}
			}
		}
		#endregion

		#region More function
		/// <summary>
		/// Builds a throwaway closed polyline from _points to read its area and length, then folds
		/// them into the totals by mode. Example: totals of 10 and a new area of 4 give 14 in Add
		/// mode and 6 in Subtract mode. With no mode, the total becomes 4, because each outline
		/// replaces it.
		/// </summary>
		private void Calculate()
		{
			Polyline pline = new Polyline(_points.Count);
			for (int i = 0; i < _points.Count; i++) pline.AddVertexAt(i, _points[i], 0, 0, 0);
			pline.Closed = true;
			double area = pline.Area;
			double perimeter = pline.Length;
			_editor.WriteMessage("\nArea= {0}, Length= {1}",
				area.ToString("F" + _padding),
				perimeter.ToString("F" + _padding));
			if (_option == "Add")
			{
				_area += area;
				_perimeter += perimeter;
			}
			else if (_option == "Subtract")
			{
				_area -= area;
				_perimeter -= perimeter;
			}
			else
			{
				_area = area;
				_perimeter = perimeter;
			}
			_editor.WriteMessage("\nTotal Area= {0} \nTotal Length= {1}",
					 _area.ToString("F" + _padding),
					 _perimeter.ToString("F" + _padding));
			pline.Dispose();
		}

		/// <summary>
		/// Returns true with a point, or true with exitSelectCurve set after an entity selection
		/// ends. Returns false on cancel, on Enter, or when exit is raised. Keywords switch the
		/// mode and offer only the modes not already active.
		/// </summary>
		private bool GetFirstPoint(out Point3d pt)
		{
			pt = new Point3d();
			PromptPointOptions pPtOpts = new PromptPointOptions("");
			string message = "First point: ";
			List<String> keywords = new List<string>();
			if (_option == "Add")
			{
				message = "(Add mode) Pick first point or";
				keywords = new List<String>() { "Entity", "Subtract" };
			}
			else if (_option == "Subtract")
			{
				message = "(Subtract mode) Pick first point or";
				keywords = new List<String>() { "Entity", "Add" };
			}
			else if (_option == "")
			{
				message = "Pick first point or";
				keywords = new List<String>() { "Entity", "Add", "Subtract" };
			}

			while (true)
			{
				pPtOpts = new PromptPointOptions("");
				foreach (var keyword in keywords) pPtOpts.Keywords.Add(keyword);
				pPtOpts.AppendKeywordsToMessage = true;

				pPtOpts.Message = "\n" + message;
				pPtOpts.AllowNone = true;
				PromptPointResult pPtRes1 = _editor.GetPoint(pPtOpts);
				if (pPtRes1.Status == PromptStatus.OK)
				{
					// With no mode chosen, the measurement after this point is the last one.
					if (_option == "") exit = true;
					pt = pPtRes1.Value;
					return true;
				}
				else if (pPtRes1.Status == PromptStatus.Keyword)
				{
					string KeywordString = pPtRes1.StringResult;
					switch (KeywordString)
					{
						case "Entity":
							// Loops back to this prompt unless the selection set one of the flags
							// checked below.
							SelectAndGetArea();
							break;
						case "Add":
							_option = KeywordString;
							exit = false;
							message = "(Add mode) Pick first point or";
							keywords = new List<String>() { "Entity", "Subtract" };
							break;
						case "Subtract":
							_option = KeywordString;
							exit = false;
							message = "(Subtract mode) Pick first point or";
							keywords = new List<String>() { "Entity", "Add" };
							break;
					}
				}
				else
				{
					return false;
				}
				if (exit) return false;
				if (exitSelectCurve) return true;
			}
		}

		/// <summary>
		/// Prompts for single curves until Enter or Esc, reporting each curve's area and length and
		/// updating totals and highlight counts. Example in Add mode: picking curve A twice makes
		/// its count 2. Two later picks in Subtract mode bring it back to 0 and remove its
		/// highlight, and a third adds it to subtractDic with count 1.
		/// </summary>
		private void SelectAndGetArea()
		{
			string message = "\nSelect a curve";
			if (_option == "Add") message = "\n(Add mode) Select a curve";
			else if (_option == "Subtract") message = "\n(Subtracting mode) Select a curve";

			// Group code 0 filters by entity type name; the wildcard matches every type name
			// ending in POLYLINE.
			SelectionFilter filter = new SelectionFilter(new TypedValue[]{
				new TypedValue(0, "arc,*polyline,circle,ellipse,spline")
			});

			PromptSelectionOptions pOptions = new PromptSelectionOptions();
			pOptions.MessageForAdding = message;
			pOptions.SingleOnly = true;
			using (Transaction tr = _db.TransactionManager.StartTransaction())
			{
				BlockTableRecord btr = (BlockTableRecord)tr.GetObject(_db.CurrentSpaceId, OpenMode.ForWrite);
				while (true)
				{
					PromptSelectionResult selRes = _editor.GetSelection(pOptions, filter);
					if (selRes.Status == PromptStatus.OK)
					{
						ObjectId objId = selRes.Value.GetObjectIds()[0];
						if (objId != ObjectId.Null)
						{
							if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Curve))))
							{
								if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))) ||
									objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Mline))))
								{
									_editor.WriteMessage("Selected object does not have an area.");
								}
								else
								{
									//get curve and then curve area in this part
									using (Curve curve = (Curve)objId.Open(OpenMode.ForRead))
									{
										// Length comes from the library helper, while the area
										// comes from the curve itself.
										double perimeter = ZalnoNia.FunctionLibrary.TryGetLength(curve, 0);
										_editor.WriteMessage("\nArea= {0}, Length= {1}",
											curve.Area.ToString("F" + _padding),
											perimeter.ToString("F" + _padding));
										if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Spline))))
										{
											// A spline is converted to a polyline added to the
											// drawing so it can be highlighted. objId then names
											// that new polyline, so counts and highlights apply to
											// it rather than to the spline.
											Spline sp = (Spline)tr.GetObject(objId, OpenMode.ForRead);
											Polyline pline = (Polyline)sp.ToPolyline();
											objId = btr.AppendEntity(pline);
											polylines.Add(pline);
											tr.AddNewlyCreatedDBObject(pline, true);
										}
										if (_option == "Add")
										{
											_area += curve.Area;
											_perimeter += perimeter;
											if (addDic.ContainsKey(objId))
											{
												addDic[objId] += 1;
											}
											else
											{
												if (subtractDic.ContainsKey(objId))
												{
													int temp = subtractDic[objId];
													if (temp > 1)
													{
														subtractDic[objId] -= 1;
													}
													else
													{
														subtractDic.Remove(objId);
														hOverrule.RemoveHighlightEntities(new ObjectId[] { objId }, "Subtract");
													}
												}
												else
												{
													addDic.Add(objId, 1);
													hOverrule.AddHightlightEntities(new ObjectId[] { objId }, "Add");
												}
											}
										}
										else if (_option == "Subtract")
										{
											_area -= curve.Area;
											_perimeter -= perimeter;
											if (subtractDic.ContainsKey(objId))
											{
												subtractDic[objId] += 1;
											}
											else
											{
												if (addDic.ContainsKey(objId))
												{
													int temp = addDic[objId];
													if (temp > 1) addDic[objId] -= 1;
													else
													{
														addDic.Remove(objId);
														hOverrule.RemoveHighlightEntities(new ObjectId[] { objId }, "Add");
													}
												}
												else
												{
													subtractDic.Add(objId, 1);
													hOverrule.AddHightlightEntities(new ObjectId[] { objId }, "Subtract");
												}
											}
										}
										else
										{
											// With no mode chosen, one entity measurement ends the
											// whole command, and the running total is not printed.
											exit = true;
											break;
										}
										_editor.WriteMessage("\nTotal Area: {0}, \nTotal Length: {1}",
												_area.ToString("F" + _padding),
												 _perimeter.ToString("F" + _padding));
									}
								}
							}
							else
							{
								_editor.WriteMessage("Selected object does not have an area");
							}
						}
					}
					else
					{
						if (selRes.Status == PromptStatus.None || selRes.Status == PromptStatus.Cancel)
						{
							// Enter or Esc ends entity selection and returns to the first-point
							// prompt; a selection error just prompts again.
							exitSelectCurve = true;
							break;
						}
						else if (selRes.Status == PromptStatus.Error)
						{
							continue;
						}
					}
				}
				tr.Commit();
			}
		}
		/// <summary>
		/// Rubber-bands from the first point; any status other than OK makes AreaX end the command.
		/// </summary>
		private bool GetSecondPoint(Point3d basePt, out Point3d pt)
		{
			pt = new Point3d();
			PromptPointOptions pPtOpts = new PromptPointOptions("\nSecond point: ");
			pPtOpts.UseBasePoint = true;
			pPtOpts.BasePoint = basePt;
			PromptPointResult pPtRes;
			pPtRes = _editor.GetPoint(pPtOpts);
			if (pPtRes.Status == PromptStatus.OK)
			{
				pt = pPtRes.Value;
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns true to keep picking and false to stop. Undo and Total are offered only once
		/// there are three vertices. Undo removes only when more than two remain, so the first two
		/// points always stay.
		/// </summary>
		private bool PickNextPoint()
		{
			PromptPointOptions pPtOpts = new PromptPointOptions("\nNext point: ");
			pPtOpts.AllowNone = true;
			if (_points.Count > 2)
			{
				pPtOpts.Keywords.Add("Undo");
				pPtOpts.Keywords.Add("Total");
				pPtOpts.Keywords.Default = "Total";
				pPtOpts.AppendKeywordsToMessage = true;
				pPtOpts.AllowArbitraryInput = false;
			}
			PromptPointResult pPtRes2 = _editor.GetPoint(pPtOpts);
			if (pPtRes2.Status == PromptStatus.OK)
			{
				_points.Add(new Point2d(pPtRes2.Value.X, pPtRes2.Value.Y));
				return true;
			}
			else if (pPtRes2.Status == PromptStatus.Keyword)
			{
				if (pPtRes2.StringResult == "Undo")
				{
					if (_points.Count > 2)
					{
						_points.RemoveAt(_points.Count - 1);
					}
                    return true;
				}
				else
				{
					// Any keyword other than Undo, which is Total, accepts the outline.
					_pickDone = true;
                    return false;
				}
			}
			else
			{
				_pickDone = false;
				return false;
			}
		}

		/// <summary>
		/// Erases the preview drawn in DirectTopmost mode with subdrawing mode 128 and disposes it.
		/// It is called before each redraw and when picking stops.
		/// </summary>
		private void ClearTransientGraphics()
		{

			if (_pline != null)
			{
				TransientManager.CurrentTransientManager.EraseTransients(TransientDrawingMode.DirectTopmost,
					128,
					new IntegerCollection());
				_pline.Dispose();
				_pline = null;
			}
		}

		/// <summary>
		/// Runs on every cursor move. It rebuilds a closed preview from the picked vertices plus
		/// the cursor point, so the preview always shows the outline as if the cursor were the next
		/// vertex.
		/// </summary>
		private void _editor_PointMonitor(object sender, PointMonitorEventArgs e)
		{
			ClearTransientGraphics();

			Point2d ptTemp = new Point2d(e.Context.RawPoint.X, e.Context.RawPoint.Y);
			_pline = new Polyline(_points.Count + 1);
			for (int i = 0; i < _points.Count; i++)
			{
				_pline.AddVertexAt(i, _points[i], 0, 0, 0);
			}
			_pline.AddVertexAt(_points.Count, ptTemp, 0, 0, 0);
			_pline.Closed = true;
			TransientManager.CurrentTransientManager.AddTransient(_pline,
				TransientDrawingMode.DirectTopmost,
				128,
				new IntegerCollection());
		}
		#endregion
	}
}
