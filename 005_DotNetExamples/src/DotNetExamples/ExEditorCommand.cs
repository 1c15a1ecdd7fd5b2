/*
 * Holds separate editor commands and one LISP function, each working on the active document with
 * no state shared between them. They list the loaded assemblies, zoom the view to the drawing
 * extents, and draw a three-point circle through Editor.Command from strings, from points, or from
 * an argument that cannot convert. They also fill the region around a picked point with a solid
 * hatch, check a traced boundary against expected vertices for the LISP test, and show the main
 * window caption. The LISP test reports by integer code, built from the codes that TestPolyline
 * returns.
 */
using System;
using System.Linq;
using System.Text;
using IntelliCAD.ApplicationServices;
using IntelliCAD.DatabaseServices;
using IntelliCAD.EditorInput;
using IntelliCAD.Windows;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Teigha.Geometry;
using System.Windows.Forms;
using System.Runtime.Versioning;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace DotNetExamples
{
    [SupportedOSPlatform("windows")]
    public class ExEditorCommand
    {
		[CommandMethod("ExLoadedAssemblies")]  
	    public static void ExLoadedAssemblies() {
		     StringBuilder sb = new StringBuilder();

			System.Reflection.Assembly[] assems = System.AppDomain.CurrentDomain.GetAssemblies();
			foreach (System.Reflection.Assembly assem in assems)
			{
				string loc = assem.Location;
				// When a path contains "Microsoft", only the module file name is shown. Any other
				// path longer than 70 characters keeps its first 32 and last 32 characters, so a
				// 100-character path becomes 32 + 5 + 32 = 69 characters.
				if (loc.Contains("Microsoft")) {
					loc = assem.ManifestModule.Name;
				} else {
					if (loc.Length > 70) {
						loc = loc.Substring(0, 32) + " ... " + loc.Substring(loc.Length - 32);
					}
				}
				sb.Append(loc);
				sb.Append("\n");
			}

			System.Windows.Forms.MessageBox.Show(sb.ToString(), "Loaded assemblies");
		}

	    [CommandMethod("ExNetZoom")]
	    public static void ExNetZoom() {
		    var acadApp = Application.DocumentManager.MdiActiveDocument;

		    // Only X and Y of the stored drawing extents are used, so the view ignores Z.
		    Point3d minPoint3d = acadApp.Database.Extmin;
		    Point3d maxPoint3d = acadApp.Database.Extmax;

		    var minPoint = new Point2d(minPoint3d.X, minPoint3d.Y);
		    var maxPoint = new Point2d(maxPoint3d.X, maxPoint3d.Y);

		    using (var view = new ViewTableRecord())
		    {

			    // For extents (0,0) to (10,4), width is 10 and height is 4, giving a centre of
			    // (0,0) + (5,2) = (5,2).
			    double width = Math.Abs(maxPoint.X - minPoint.X);
			    double height = Math.Abs(maxPoint.Y - minPoint.Y);
			    view.CenterPoint = minPoint + new Vector2d(width / 2, height / 2);
			    view.Width = width;
			    view.Height = height;

			    acadApp.Editor.SetCurrentView(view);
		    }
	    }

		[CommandMethod("ExDrawCircleFromStrings")]
		public static void ExampleCircleFromStrings() {
			try {
				var doc = Application.DocumentManager.MdiActiveDocument;
				var ed  = doc.Editor;
				var cmd = "CIRCLE";
				var opt = "3P";
				var sP1 = " 10.0, 10.0, 0.0 ";
				var sP2 = "  4.5,  4.5, 0.0 ";
				var sP3 = " 10.0,  0.0, 0.0 ";
				
				// The strings are passed as command input in the order the CIRCLE prompts ask for
				// them, with "3P" choosing the three-point option.
				ed.Command(cmd, opt, sP1, sP2, sP3);
			} catch (System.Exception e) {
				MessageBox.Show(e.Message);
			}
		}

		[CommandMethod("ExDrawCircleFromPoints")]
		public static void ExDrawCircleFromPoints()
		{
			try
			{
				var doc = Application.DocumentManager.MdiActiveDocument;
				var ed  = doc.Editor;
				var cmd = "CIRCLE";
				var opt = "3P";
				var p1 = new Point3d(10.0,10.0,0.0);
				var p2 = new Point3d( 4.5, 4.5,0.0);
				var p3 = new Point3d(10.0, 0.0,0.0);
				
				// Point3d values are passed directly instead of text, giving the same circle as
				// ExDrawCircleFromStrings.
				ed.Command(cmd, opt, p1, p2, p3);
			}
			catch (System.Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		[CommandMethod("ExDrawCircleException")]
		public static void ExDrawCircleException()
		{
			try
			{
				var doc = Application.DocumentManager.MdiActiveDocument;
				var ed  = doc.Editor;
				
				// Conversion to points will throw an exception.
				ed.Command("CIRCLE", default(DateTime));
			}
			catch (System.Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		[CommandMethod("HatchFromPoint")]
		public static void CreateHatchFromPointCommand()
		{
			Document acDoc = Application.DocumentManager.MdiActiveDocument;
			Database acCurDb = acDoc.Database;
			Editor ed = acDoc.Editor;

			// Get the PickPoint
			PromptPointResult ppr = ed.GetPoint("\nSelect internal point: ");
			if (ppr.Status != PromptStatus.OK)
				return;
			Point3d ptSeed = ppr.Value;

			// Trace the boundary
			DBObjectCollection loop = ed.TraceBoundary(ptSeed, true);
			if (loop.Count == 0)
				return;

			// Start a transaction
			using (Transaction acTrans = acDoc.TransactionManager.StartTransaction())
			{
				// Open the current space for write.
				BlockTableRecord acBlkTblRec = (BlockTableRecord)acTrans.GetObject(acCurDb.CurrentSpaceId, OpenMode.ForWrite);

				// Add a hatch object
				Hatch acHatch = new Hatch();
				// The hatch is added to the space and to the transaction before it is made
				// associative and before loops are added that refer to the curves' database ids.
				acHatch.SetDatabaseDefaults();
				acHatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
				acBlkTblRec.AppendEntity(acHatch);
				acTrans.AddNewlyCreatedDBObject(acHatch, true);
				acHatch.Associative = true;

				// Add associated curve(s) and create a hatch loop.
				// You can have more than one closed loop,
				// e.g. if you had a hatch with a hole in it.
				foreach(DBObject dbObj in loop)
				{
					Curve ent = dbObj as Curve;
					// Traced objects that are not curves are skipped. Each curve forms its own
					// loop from its new object id.
					if (ent != null)
					{
						ObjectId entId = acBlkTblRec.AppendEntity(ent);
						acTrans.AddNewlyCreatedDBObject(ent, true);
						acHatch.AppendLoop(HatchLoopTypes.Default,
							new ObjectIdCollection { entId });
					}
				}

				// Evaluate the hatch
				acHatch.EvaluateHatch(true);

				// Commit the transaction
				acTrans.Commit();
			}	// End using

		}	// End CreateHatchFromPointCommand()

		/// <summary>
		/// Returns 0 when both boundaries match. Otherwise it returns the TestPolyline code plus
		/// 100 for the first case, or plus 200 for the second, so an unmatched vertex 2 in the
		/// second case gives 212. Any exception gives 901.
		/// </summary>
		[LispFunction("DotNet_UnitTest_TraceBoundary")]
		public static int DotNet_UnitTest_TraceBoundary(ResultBuffer objLispArguments)
		{
			try
			{
				// TraceBoundary works on existing geometry, so these seeds and expected vertices
				// must match objects already in the active drawing.
				Point3d pt = new Point3d(0.289639201246862, 9.81670322549093, 0);
				Point3d[] points = new Point3d[]{ 
					new Point3d(-0.359474011457228, 10.006463166872, 0),
					new Point3d(0.288143666428286 ,   9.50945425128561 , 0),
					new Point3d(0.967067638292912 ,    10.0468708346085 , 0)};
				var result = TestPolyline(pt, points);
				if(result > 0) return result + 100;
	
				Point3d pt2 = new Point3d( 79.7024398991263,18.6920850374791 , 0);
				Point3d[] aPolylinePoint = new Point3d[]{
					new Point3d( 88.9390959904988,4.43840548798683 , 0), 
					new Point3d( 93.5902657961324,25.7635802572128 , 0), 
					new Point3d( 88.0458956073347,29.537759964045 , 0), 
					new Point3d( 76.1313543833796,32.9135466441656 , 0), 
					new Point3d( 68.8369179420283,29.9051067559246 , 0), 
					new Point3d( 65.8602464980028,12.0450780917722 , 0), 
					new Point3d( 78.2490012844218,4.15389104959771 , 0), 
					new Point3d( 85.3590238467899,3.4580165009404 , 0)};

				
				result = TestPolyline(pt2, aPolylinePoint);
				if(result > 0) return result + 200;

				return 0;
			}
			catch
			{
				return 901;
			}

		}

		/// <summary>
		/// Traces the boundary and tests results against supplied values
		/// </summary>
		/// <param name="seedPoint">Seed point for trace boundary</param>
		/// <param name="aPolylinePoint">Expected points from a Polyline</param>
		/// <returns>0 if successful, else error code is returned</returns>
		private static int TestPolyline(Point3d seedPoint, Point3d[] aPolylinePoint)
		{
			Document acDoc = Application.DocumentManager.MdiActiveDocument;
			Database acCurDb = acDoc.Database;
			Editor ed = acDoc.Editor;
			
			DBObjectCollection loop = ed.TraceBoundary(seedPoint, true);

			// Returns 1 when nothing is traced, 2 when the first traced object is not a Polyline,
			// and 3 when its vertex count differs. Only the first traced object is checked.
			if (loop.Count < 1)
				return 1;

			Polyline pl = loop[0] as Polyline;

			if (null == pl)
				return 2;

			int nVertices = pl.NumberOfVertices;
			
			if (nVertices != aPolylinePoint.Count())
                return 3;

			Tolerance t = new Tolerance(0.0001, 0.0001);

			for (int i = 0; i < nVertices; i++)
			{
				Point3d p1 = pl.GetPoint3dAt(i);
				bool found = false;
				
				// A traced vertex passes if it equals any expected point within 0.0001, so vertex
				// order and starting vertex do not matter.
				foreach (Point3d p in aPolylinePoint)
				{
					found = p1.IsEqualTo(p, t);
					if (found)
						break;
				}
				
				if (false == found)
					return 10 + i;
			}

			return 0;
		}

		private static void DumpPolyline(Polyline pPolyline)
		{
			if (null != pPolyline)
			{
				// Walks each vertex of a non-null polyline, reading it as a 3D point.
				int n = pPolyline.NumberOfVertices;
				for (int i = 0; i < n; i++)
				{
					Point3d pt = pPolyline.GetPoint3dAt(i);
				}
			}
		}

		//Tests the Window.MainWindow.Text Property
		[CommandMethod("ExNetTestMainWindow")]
		public static void ExNetTestMainWindow()
		{
			Window mw = Application.MainWindow;
			// The caption is shown only when a main window is available.
			if (mw != null)
			{
				MessageBox.Show(mw.Text);
			}

		}
	}
}
