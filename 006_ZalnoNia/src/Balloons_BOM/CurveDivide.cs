/*
 * Provides three editor commands that divide or cut curves in the current space. DivideCurve asks
 * for a curve and then either a positive segment count or free text reported as a keyword. A count
 * goes to the Divide overload that drops points at equal arc lengths. Free text is taken as a
 * block name, which is loaded from the drawing or from a .dwg file on the search path, and
 * references are placed at the same stations. BreakCurve cuts each selected curve where it meets
 * the others, and SplitCurve cuts one curve into equal-length pieces. Every command returns at
 * once when FunctionLibrary.IsValidVersion("14") is false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using IS = IntelliCAD.ApplicationServices;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using IntelliCAD.ApplicationServices;
using IntelliCAD.EditorInput;
using Core = IntelliCAD.ApplicationServices.Core;
using ZalnoNia;

namespace Balloons_BOM
{  
    public class CurveDivide
    {
		/// <summary>
		/// Holds the last count accepted by SplitCurve and serves as that prompt's default,
		/// starting at 3. Being static, it is shared by every call in the process.
		/// </summary>
		static int segs = 3;

        /// <summary>
        /// Adds num - 1 DBPoint entities at equal distances along the curve, leaving out both ends.
        /// For example, a curve of length 10 with num 4 gets points at distances 2.5, 5 and 7.5. A
        /// num of 1 adds nothing.
        /// </summary>
        static void Divide(ObjectId id, int num)
		{
            Database db = HostApplicationServices.WorkingDatabase;
			using (Transaction tran = db.TransactionManager.StartTransaction())
			{
			    BlockTableRecord btr = (BlockTableRecord)tran.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
				Curve cur = (Curve)tran.GetObject(id, OpenMode.ForRead);
				// The length is measured from the start parameter, which is also the origin
				// GetPointAtDist uses, so i * dist always lands within the curve.
				double sparam = cur.GetDistanceAtParameter(cur.EndParam) - cur.GetDistanceAtParameter(cur.StartParam);
				double dist = sparam/num;
				
				for (int i = 1; i < num; i++)
				{
					DBPoint pt = new DBPoint(cur.GetPointAtDist(i * dist));
					btr.AppendEntity(pt);
					tran.AddNewlyCreatedDBObject(pt, true);
				}
				tran.Commit();
			}
		}
		
        /// <summary>
        /// Uses the same stations as the point overload, but inserts a reference to blockId at each
        /// one and turns it to follow the curve there.
        /// </summary>
        static void Divide(ObjectId curveId, int num, ObjectId blockId)
		{
            Database db = HostApplicationServices.WorkingDatabase;
			using (Transaction tran = db.TransactionManager.StartTransaction())
			{
			    BlockTableRecord btr = (BlockTableRecord)tran.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
				Curve cur = (Curve)tran.GetObject(curveId, OpenMode.ForRead);
				double sparam = cur.GetDistanceAtParameter(cur.EndParam) - cur.GetDistanceAtParameter(cur.StartParam);
				double dist = sparam/num;
				Vector3d vref = new Vector3d(1, 0, 0);
				
				for (int i = 1; i < num; i++)
				{
					Point3d pt = cur.GetPointAtDist(i * dist);
					// The first derivative at the station is the curve's tangent direction, which
					// sets the block's orientation.
					Vector3d vect = cur.GetFirstDerivative(pt);
					BlockReference br = new BlockReference(pt, blockId);
					btr.AppendEntity(br);
					tran.AddNewlyCreatedDBObject(br, true);
					// The angle from world X to the tangent, measured about world Z, lies in
					// 0..2π. For example, a tangent along +Y gives π/2.
					br.Rotation = vref.GetAngleTo(vect, new Vector3d(0, 0, 1));
				}
				tran.Commit();
			}
		}
	
        [CommandMethod("DivideCurve")]
        public static void DivideCurve()
        {
			if(FunctionLibrary.IsValidVersion("14") == false)
			    return;
			Document doc = Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
			Editor ed = doc.Editor;

			PromptEntityOptions peo = new PromptEntityOptions("\nSelect a curve: ");
			peo.SetRejectMessage("Not a curve");
			peo.AddAllowedClass(typeof(Curve), false);
			PromptEntityResult res = ed.GetEntity(peo);                   
    	          
            if (res.Status != PromptStatus.OK)
                return;                               
		
			// With arbitrary input allowed, text that is not an integer returns with a Keyword
			// status and switches to the block branch. Zero and negative counts are refused by the
			// prompt itself.
			PromptIntegerOptions pio = new PromptIntegerOptions("\nNumber of segments or [Block]: ");
			pio.AllowArbitraryInput = true;
			pio.AllowNegative = false;
			pio.AllowZero = false;
			pio.AppendKeywordsToMessage = true;
			PromptIntegerResult pir = ed.GetInteger(pio);
			
			if (pir.Status == PromptStatus.Keyword)
			{
				PromptStringOptions pso = new PromptStringOptions("\nEnter block name: ");
				PromptResult pr1 = ed.GetString(pso);
			    if (pr1.Status != PromptStatus.OK) 
					return;
				string blkname = pr1.StringResult;
				
				ObjectId blkid = ObjectId.Null;
				using (Transaction tran = db.TransactionManager.StartTransaction()) 
				{
					BlockTable bt = (BlockTable)tran.GetObject(db.BlockTableId, OpenMode.ForRead);
					// An existing definition is reused. Otherwise the name, with .dwg appended
					// when absent, is searched on the support paths, and the whole file is
					// inserted as a block definition named blkname.
					if (bt.Has(blkname))
						blkid = bt[blkname];
					else
					{
						try
						{
							string fileName = blkname.EndsWith(".dwg") == true ? blkname : blkname + ".dwg";
							fileName = HostApplicationServices.Current.FindFile(fileName, db, FindFileHint.Default);
							using (Database db2 = new Database(false, true)) 
							{
								db2.ReadDwgFile(fileName, System.IO.FileShare.None, false, null);
								blkid = db.Insert(blkname, db2, false);
							}
							// A failure in the file lookup, the read or the insert shows "Block
							// not found" and ends the command without placing anything.
							tran.Commit();
						}
						catch 
						{
							ed.WriteMessage("\nBlock not found.");
							return;
						}
					}
				}
				// The same options are reused for the count, now refusing free text so only a
				// positive integer is accepted.
				pio.AllowArbitraryInput = false;
				pio.Message = "\nNumber of blocks: ";
				pir = ed.GetInteger(pio);
                if (pir.Status == PromptStatus.OK)
					Divide(res.ObjectId, pir.Value, blkid);
			}
			else
			{
                if (pir.Status != PromptStatus.OK)
					return;
					
				Divide(res.ObjectId, pir.Value);
			}
		}
		
        [CommandMethod("BreakCurve")]
        public static void BreakCurve()
        {
			if(FunctionLibrary.IsValidVersion("14") == false)
			    return;
			Document doc = Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
			Editor ed = doc.Editor;

			// The filter matches DXF type names like *Line, Arc, Circle or Ellipse. A matched
			// entity that is not a Curve is skipped by the as-cast below.
			PromptSelectionResult sres = ed.GetSelection(new PromptSelectionOptions(),
											new SelectionFilter(new TypedValue[] {	new TypedValue((int) DxfCode.Start, "*Line,Arc,Circle,Ellipse")}));
			if(sres.Status != PromptStatus.OK)
				return;
				
			using (Transaction tran = db.TransactionManager.StartTransaction())
			{
			    BlockTableRecord btr = (BlockTableRecord)tran.GetObject(db.CurrentSpaceId , OpenMode.ForWrite, false);
				ObjectId[] objids = sres.Value.GetObjectIds();
				int cnt = objids.Length;
				ObjectIdCollection tbd_ids = new ObjectIdCollection();
				
				// Each curve is tested against every other selected curve, so n selections cost
				// n*(n-1) intersection calls. A curve is split only at its own intersection
				// parameters.
				for (int i = 0; i < cnt; i++)
				{
					List<double> distlist =  new List<double>();
					Curve curve = tran.GetObject(objids[i], OpenMode.ForRead) as Curve;
					if (curve == null)
						continue;
					for (int j = 0; j < cnt; j++)
					{
						if (j != i)
						{
							Curve curve2 = tran.GetObject(objids[j], OpenMode.ForRead) as Curve;
							if (curve2 == null)
								continue;
							Point3dCollection pts = new Point3dCollection();
							try
							{
								// A pair whose intersection throws is ignored and contributes no
								// points.
								curve.IntersectWith(curve2, Intersect.OnBothOperands, pts, IntPtr.Zero, IntPtr.Zero);
							}
							catch{}
							foreach (Point3d pt3d in pts)
							{
								// Each hit is snapped onto this curve and turned into a parameter.
								// Exactly equal parameters are kept once, so three curves crossing
								// at one point still give a single cut there.
								Point3d pt = curve.GetClosestPointTo(pt3d, false);
								double dist =  curve.GetParameterAtPoint(pt);
								if (distlist.Contains(dist) == false)
								    distlist.Add(dist);
							}
						}
					}
					if (distlist.Count  > 0)
					{
						// The cut parameters are handed to GetSplitCurves in ascending order.
						distlist.Sort();
						try
						{
							int cnt2 = 0;
							DBObjectCollection pieces = curve.GetSplitCurves(new DoubleCollection(distlist.ToArray()));
							foreach (Curve c in pieces)
							{
								if (pieces.Count < 2)
									break;
								btr.AppendEntity(c);
								tran.AddNewlyCreatedDBObject(c, true);
								c.SetPropertiesFrom(curve);
								cnt2++;
							}
							// The original is erased only when the split really made more than one
							// piece; a single piece means nothing changed, so it is not added and
							// the original stays.
							if (cnt2 > 1)
								tbd_ids.Add(objids[i]);
						}
						catch{}
					}
				}
				
				// Originals are erased only after the loop, so every curve is intersected against
				// the full, unchanged selection.
				foreach (ObjectId tbd_id in tbd_ids)
				{
					DBObject ent = tran.GetObject(tbd_id, OpenMode.ForWrite);
					ent.Erase();
				}
				
				tran.Commit();
			}
		}
		
        [CommandMethod("SplitCurve")]
        public static void SplitCurve()
        {
			if(FunctionLibrary.IsValidVersion("14") == false)
			    return;
			Document doc = Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
			Editor ed = doc.Editor;

			PromptEntityOptions peo = new PromptEntityOptions("\nSelect a curve");
			peo.SetRejectMessage("Not a curve");
			peo.AddAllowedClass(typeof(Curve), false);
			PromptEntityResult res = ed.GetEntity(peo);

            if (res.Status != PromptStatus.OK)
                return;
			
			PromptIntegerOptions pio = new PromptIntegerOptions("\nNumber of segments");
			pio.AllowArbitraryInput = true;
			pio.AllowNegative = false;
			pio.AllowZero = false;
			// The default is the last accepted count, and LowerLimit 2 guarantees at least one
			// interior cut.
			pio.DefaultValue = segs;
			pio.LowerLimit = 2;
			pio.UseDefaultValue = true;
			PromptIntegerResult pir = ed.GetInteger(pio);
			
            if (pir.Status == PromptStatus.OK)
            {
                segs = pir.Value;
                using (Transaction tran = db.TransactionManager.StartTransaction())
                {
                    BlockTableRecord btr = (BlockTableRecord)tran.GetObject(db.CurrentSpaceId, OpenMode.ForWrite, false);
                    Curve curve = (Curve)tran.GetObject(res.ObjectId, OpenMode.ForWrite);
                    // Example: length 12 with segs 3 gives dist 4, so the loop collects cut points
                    // at distances 4 and 8.
                    double parad = curve.GetDistanceAtParameter(curve.EndParam) - curve.GetDistanceAtParameter(curve.StartParam);
                    double dist = parad / segs;
                    double dist1 = 0;
                    Point3dCollection coll = new Point3dCollection();

                    for (int counter = 1; counter < segs; counter++)
                    {
                        dist1 += dist;
                        Point3d pt = curve.GetPointAtDist(dist1);
                        coll.Add(pt);
                    }

                    // For a closed curve the end point is added too, so the seam also becomes a
                    // cut point.
                    if (curve.Closed == true)
                    {
                        Point3d pt = curve.EndPoint;
                        coll.Add(pt);
                    }

                    if (coll.Count > 0)
                    {
                        DBObjectCollection dbs = curve.GetSplitCurves(coll);
                        if (dbs.Count > 0)
                        {
                            foreach (DBObject ent in dbs)
                            {
                                Curve curve1 = ent as Curve;
                                if (curve1 != null)
                                {
                                    double testparam = Math.Abs(curve1.GetDistanceAtParameter(curve1.EndParam) - curve1.GetDistanceAtParameter(curve1.StartParam));
                                    // Pieces shorter than 2% of the step are dropped; with dist 4
                                    // that means anything under 0.08. The pieces that are kept
                                    // copy the original's layer and other properties.
                                    if (testparam > dist * 0.02)
                                    {
                                        curve1.SetPropertiesFrom(curve);
                                        btr.AppendEntity(curve1);
                                        tran.AddNewlyCreatedDBObject(curve1, true);
                                    }
                                }
                            }
                            // The original is erased once any split pieces came back, after the
                            // kept pieces were added.
                            curve.Erase();
                        }
                    }
                    tran.Commit();
                }
            }
		}
	}
}
