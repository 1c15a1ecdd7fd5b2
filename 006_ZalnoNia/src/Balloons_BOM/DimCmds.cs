/*
 * Dimensions objects interactively: SmartDim picks the dimension type from the kind of object
 * selected. It repeatedly asks for an entity, which may be nested, and works on a copy transformed
 * by the pick's matrix. For a line, arc, circle, or a line or arc segment of a polyline, it asks a
 * keyword question and calls the matching jig method. Each jig method builds a dimension in UCS
 * terms, moves it to world, appends it to the current space and drags it. The dimension is kept
 * only when the drag returns OK. The three string fields remember the last keyword chosen per
 * object kind on this instance.
 */
using System;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using IS = IntelliCAD.ApplicationServices;
using IntelliCAD.ApplicationServices;
using IntelliCAD.EditorInput;
using Core = IntelliCAD.ApplicationServices.Core;
using Teigha.Runtime;
using ZalnoNia;

namespace Balloons_BOM
{
    public class DimCmds
    {
		/// <summary>
		/// Each field is empty until SmartDim first gives it a default. It is then overwritten with
		/// every accepted keyword, so the next prompt of that kind offers the previous choice.
		/// </summary>
		string defaultLineDim = "";
		string defaultArcDim = "";
		string defaultCircleDim = "";

		/// <summary>
		/// Expects pt1 and pt2 in UCS coordinates, plus the matrix back to world. The dimension
		/// line starts at pt1, and the drag then places it.
		/// </summary>
		public bool RotatedDimJig(Point3d pt1, Point3d pt2, Matrix3d ucs2wcs)
		{
			Document doc = Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
			Editor ed = doc.Editor;
			
			using (Transaction tran = db.TransactionManager.StartTransaction())
			{
				RotatedDimension rdim = new RotatedDimension();
				rdim.XLine1Point = pt1;
				rdim.XLine2Point = pt2;
				rdim.DimLinePoint = pt1;
				rdim.TransformBy(ucs2wcs);
				// HorizontalRotation is set after the transform as 2π minus the resulting
				// rotation. For example, a rotation of π/6 gives 11π/6.
				rdim.HorizontalRotation = (2 * Math.PI) - rdim.Rotation;
				BlockTableRecord btr = (BlockTableRecord)tran.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
				btr.AppendEntity(rdim);
				tran.AddNewlyCreatedDBObject(rdim, true);
				// The dimension is already in the transaction while the jig runs. An OK drag
				// commits it, and any other result leaves it uncommitted so it is discarded.
				RotatedDimJig rdj = new RotatedDimJig(rdim, pt1, pt2, ucs2wcs);
		#pragma warning disable 0618
				PromptResult res = ed.Drag(rdj);		
		#pragma warning restore 0618
				if(res.Status == PromptStatus.OK)
				{
					tran.Commit();
					return true;
				}
				else
				{
					tran.Dispose();
					return false;
				}
			}
		}
		
		/// <summary>
		/// Takes world points, converts them to UCS and builds an aligned dimension with empty
		/// override text, in the drawing's current dimension style. The dimension is then
		/// transformed back to world before the drag.
		/// </summary>
		public bool AliDimJig(Point3d pt1, Point3d pt2)
		{
			Document doc = Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
			Editor ed = doc.Editor;
				
			using (Transaction tran = db.TransactionManager.StartTransaction())
			{
				Matrix3d wcs2ucs = ed.CurrentUserCoordinateSystem.Inverse();
				AlignedDimension adim = new AlignedDimension(pt1.TransformBy(wcs2ucs), pt2.TransformBy(wcs2ucs), pt1.TransformBy(wcs2ucs), "", db.Dimstyle);
				adim.TransformBy(ed.CurrentUserCoordinateSystem);
				BlockTableRecord btr = (BlockTableRecord)tran.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
				btr.AppendEntity(adim);
				tran.AddNewlyCreatedDBObject(adim, true);
				AlignedDimJig adj = new AlignedDimJig(adim);
		#pragma warning disable 0618
				PromptResult res = ed.Drag(adj);		
		#pragma warning restore 0618
				if(res.Status == PromptStatus.OK)
				{
					tran.Commit();
					return true;
				}
				else
				{
					tran.Dispose();
					return false;
				}
			}
		}
		
		/// <summary>
		/// Builds an arc-length dimension from the arc's centre, start and end. The arc point
		/// starts at the start point until the jig moves it.
		/// </summary>
		public bool ArcDimJig(Arc arc)
		{
			Document doc = Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
			Editor ed = doc.Editor;
				
			using (Transaction tran = db.TransactionManager.StartTransaction())
			{
				Matrix3d wcs2ucs = ed.CurrentUserCoordinateSystem.Inverse();
				ArcDimension adim = new ArcDimension(arc.Center.TransformBy(wcs2ucs), arc.StartPoint.TransformBy(wcs2ucs), arc.EndPoint.TransformBy(wcs2ucs), arc.StartPoint.TransformBy(wcs2ucs), "", db.Dimstyle);
				adim.TransformBy(ed.CurrentUserCoordinateSystem);
				BlockTableRecord btr = (BlockTableRecord)tran.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
				btr.AppendEntity(adim);
				tran.AddNewlyCreatedDBObject(adim, true);
				ArcDimJig adj = new ArcDimJig(adim);
		#pragma warning disable 0618
				PromptResult res = ed.Drag(adj);		
		#pragma warning restore 0618
				if(res.Status == PromptStatus.OK)
				{
					tran.Commit();
					return true;
				}
				else
				{
					tran.Dispose();
					return false;
				}
			}
		}

		/// <summary>
		/// Builds a radial dimension from the centre to the arc's start point with a leader length
		/// of 0. The jig also receives the arc.
		/// </summary>
		public bool RadDimJig(Arc arc)
		{
			Document doc = Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
			Editor ed = doc.Editor;
				
			using (Transaction tran = db.TransactionManager.StartTransaction())
			{
				Matrix3d wcs2ucs = ed.CurrentUserCoordinateSystem.Inverse();
				RadialDimension rdim = new RadialDimension(arc.Center.TransformBy(wcs2ucs), arc.StartPoint.TransformBy(wcs2ucs), 0.0, "", db.Dimstyle);
				rdim.TransformBy(ed.CurrentUserCoordinateSystem);
				BlockTableRecord btr = (BlockTableRecord)tran.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
				btr.AppendEntity(rdim);
				tran.AddNewlyCreatedDBObject(rdim, true);
				RadDimJig radj = new RadDimJig(rdim, arc);
		#pragma warning disable 0618
				PromptResult res = ed.Drag(radj);		
		#pragma warning restore 0618
				if(res.Status == PromptStatus.OK)
				{
					tran.Commit();
					return true;
				}
				else
				{
					tran.Dispose();
					return false;
				}
			}
		}

		/// <summary>
		/// Circle overload of the radial jig: it measures from the centre to the circle's start
		/// point.
		/// </summary>
		public bool RadDimJig(Circle arc)
		{
			Document doc = Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
			Editor ed = doc.Editor;
				
			using (Transaction tran = db.TransactionManager.StartTransaction())
			{
				Matrix3d wcs2ucs = ed.CurrentUserCoordinateSystem.Inverse();
				RadialDimension rdim = new RadialDimension(arc.Center.TransformBy(wcs2ucs), arc.StartPoint.TransformBy(wcs2ucs), 0.0, "", db.Dimstyle);
				rdim.TransformBy(ed.CurrentUserCoordinateSystem);
				BlockTableRecord btr = (BlockTableRecord)tran.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
				btr.AppendEntity(rdim);
				tran.AddNewlyCreatedDBObject(rdim, true);
				RadDimJig radj = new RadDimJig(rdim, arc);
		#pragma warning disable 0618
				PromptResult res = ed.Drag(radj);
		#pragma warning restore 0618
				if(res.Status == PromptStatus.OK)
				{
					tran.Commit();
					return true;
				}
				else
				{
					tran.Dispose();
					return false;
				}
			}
		}

		/// <summary>
		/// Builds a diametric dimension between the circle's start point and the point returned by
		/// FunctionLibrary.MidPoint(cir).
		/// </summary>
		public bool DiaDimJig(Circle cir)
		{
			Document doc = Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
			Editor ed = doc.Editor;
				
			using (Transaction tran = db.TransactionManager.StartTransaction())
			{
				Matrix3d wcs2ucs = ed.CurrentUserCoordinateSystem.Inverse();
				DiametricDimension rdim = new DiametricDimension(cir.StartPoint.TransformBy(wcs2ucs), FunctionLibrary.MidPoint(cir).TransformBy(wcs2ucs), 0.0, "", db.Dimstyle);
				rdim.TransformBy(ed.CurrentUserCoordinateSystem);
				BlockTableRecord btr = (BlockTableRecord)tran.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
				btr.AppendEntity(rdim);
				tran.AddNewlyCreatedDBObject(rdim, true);
				DiaDimJig diaj = new DiaDimJig(rdim, cir);
		#pragma warning disable 0618
				PromptResult res = ed.Drag(diaj);
		#pragma warning restore 0618
				if(res.Status == PromptStatus.OK)
				{
					tran.Commit();
					return true;
				}
				else
				{
					tran.Dispose();
					return false;
				}
			}
		}

        [CommandMethod("SmartDim")]
        public void SmartDim()
        {
			if(FunctionLibrary.IsValidVersion("14") == false)
			    return;
			Document doc = Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
			Editor ed = doc.Editor;

			// On first use the defaults become Aligned for lines, Length for arcs and Radius for
			// circles.
			if (defaultLineDim == "")
				defaultLineDim = "Aligned";			
			PromptKeywordOptions pko = new PromptKeywordOptions("\nType of dimensions [Aligned/Linear]:", "Aligned Linear");
			pko.Keywords.Default = defaultLineDim;
			
			if (defaultArcDim == "")
				defaultArcDim = "Length";			
			PromptKeywordOptions pko1 = new PromptKeywordOptions("\nType of dimensions [Radius/Length]:", "Radius Length");
			pko1.Keywords.Default = defaultArcDim;
            pko1.AllowNone = true;
			
			if (defaultCircleDim == "")
				defaultCircleDim = "Radius";			
			PromptKeywordOptions pko2 = new PromptKeywordOptions("\nType of dimensions [Radius/Diameter]:", "Radius Diameter");
			pko2.Keywords.Default = defaultCircleDim;

            DBObject obj = null;

			PromptNestedEntityResult res;
			PromptNestedEntityOptions peo = new PromptNestedEntityOptions("\nSelect object to dimension:");
			peo.UseNonInteractivePickPoint = false;

			// Repeats until a pick returns anything but OK, so several objects can be dimensioned
			// in one run.
			do
			{
				res = ed.GetNestedEntity(peo);
				if (res.Status != PromptStatus.OK)
				{
					break;
				}
				using (Transaction tran = doc.TransactionManager.StartOpenCloseTransaction())
				{
					obj = tran.GetObject(res.ObjectId, OpenMode.ForRead);
					// Entities nested in blocks are copied with res.Transform so that their
					// geometry is in world space. The picked object itself is only read.
					if (obj is Entity ent)
						obj = ent.GetTransformedCopy(res.Transform);

					if (obj is Line line)
					{
						PromptResult tkwRes = ed.GetKeywords(pko);
						// Both statuses are accepted as a choice, and StringResult supplies the
						// keyword that drives the branch.
						if (tkwRes.Status == PromptStatus.OK || tkwRes.Status == PromptStatus.Keyword)
						{
							// save the value so we can be 
							// the command reentrant
							defaultLineDim = tkwRes.StringResult;
							pko.Keywords.Default = defaultLineDim;

							if (defaultLineDim == "Aligned")
							{
								AliDimJig(line.StartPoint, line.EndPoint);
							}
							else if (defaultLineDim == "Linear")
							{
								Matrix3d ucs2wcs = ed.CurrentUserCoordinateSystem;
								// Line ends are world points, so they are brought into UCS first,
								// because RotatedDimJig takes UCS points plus the matrix back to
								// world.
								RotatedDimJig(line.StartPoint.TransformBy(ucs2wcs.Inverse()), line.EndPoint.TransformBy(ucs2wcs.Inverse()), ucs2wcs);
							}
							else
							{
							}
						}
					}
					else if (obj is Arc arc)
					{
						PromptResult tkwRes = ed.GetKeywords(pko1);
						if (tkwRes.Status == PromptStatus.OK || tkwRes.Status == PromptStatus.Keyword)
						{
							// save the value so we can be 
							// the command reentrant
							defaultArcDim = tkwRes.StringResult;
							pko1.Keywords.Default = defaultArcDim;

							if (defaultArcDim == "Radius")
								RadDimJig(arc);
							else if (defaultArcDim == "Length")
								ArcDimJig(arc);
						}
					}
					else if (obj is Circle circle)
					{
						PromptResult tkwRes = ed.GetKeywords(pko2);
						if (tkwRes.Status == PromptStatus.OK || tkwRes.Status == PromptStatus.Keyword)
						{
							// save the value so we can be 
							// the command reentrant
							defaultCircleDim = tkwRes.StringResult;
							pko2.Keywords.Default = defaultCircleDim;

							if (defaultCircleDim == "Radius")
								RadDimJig(circle);
							else if (defaultCircleDim == "Diameter")
								DiaDimJig(circle);
						}
					}
					else if (obj is Polyline pline)
					{
						if (pline != null)
						{
							// The pick point is moved from UCS to world to find the nearest point
							// on the polyline. The integer part of its parameter is the segment
							// index; for example, parameter 2.4 selects segment 2.
							Point3d pt11 = res.PickedPoint.TransformBy(ed.CurrentUserCoordinateSystem);
							Point3d nearPt = pline.GetClosestPointTo(pt11, false);
							int objIndex = (int)pline.GetParameterAtPoint(nearPt);
							if (pline.GetSegmentType(objIndex) == SegmentType.Line)
							{
								PromptResult tkwRes = ed.GetKeywords(pko);
								if (tkwRes.Status == PromptStatus.OK || tkwRes.Status == PromptStatus.Keyword)
								{
									// save the value so we can be 
									// the command reentrant
									defaultLineDim = tkwRes.StringResult;
									pko.Keywords.Default = defaultLineDim;

									// The segment's ends come back as world points, matching what
									// AliDimJig takes, and the Linear branch converts them to UCS
									// as for a plain line.
									LineSegment3d stline = pline.GetLineSegmentAt(objIndex);
									if (defaultLineDim == "Aligned")
									{
										AliDimJig(stline.StartPoint, stline.EndPoint);
									}
									else if (defaultLineDim == "Linear")
									{
										Matrix3d ucs2wcs = ed.CurrentUserCoordinateSystem;
										RotatedDimJig(stline.StartPoint.TransformBy(ucs2wcs.Inverse()), stline.EndPoint.TransformBy(ucs2wcs.Inverse()), ucs2wcs);
									}
									else
									{
									}
								}
							}
							else if (pline.GetSegmentType(objIndex) == SegmentType.Arc)
							{
								PromptResult tkwRes = ed.GetKeywords(pko1);
								if (tkwRes.Status == PromptStatus.OK || tkwRes.Status == PromptStatus.Keyword)
								{
									// save the value so we can be 
									// the command reentrant
									defaultArcDim = tkwRes.StringResult;
									pko1.Keywords.Default = defaultArcDim;

									CircularArc3d carc = pline.GetArcSegmentAt(objIndex);
									Point3d arcCenter = carc.Center;
									Vector3d arcNormal = carc.Normal;
									// CircularArc3d angles are measured from its ReferenceVector,
									// whereas Arc angles start from the plane's X axis. Adding the
									// reference vector's angle on that plane to both ends gives
									// the same arc.
									double angle = carc.ReferenceVector.AngleOnPlane(new Plane(arcCenter, arcNormal));
									arc = new Arc(arcCenter, arcNormal, carc.Radius, carc.StartAngle + angle, carc.EndAngle + angle);
									
									if (defaultArcDim == "Radius")
										RadDimJig(arc);
									else if (defaultArcDim == "Length")
										ArcDimJig(arc);
								}
							}
						}
					}
					// This transaction only read the picked object; each jig method commits or
					// drops its own transaction separately.
					tran.Commit();
				}
			}
			while (res.Status == PromptStatus.OK);
		}  
	}
}
