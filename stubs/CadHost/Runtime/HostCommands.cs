// Stands in for the CAD application's own commands that the plug-ins run (through Editor.Command), in their plainest form.
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace IntelliCAD.Runtime
{
	static class HostCommands
	{
		/// <summary>CIRCLE: a circle by its centre and radius, or (3P) through three points.</summary>
		[CommandMethod("CIRCLE")]
		static void Circle()
		{
			Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
			var centerOptions = new PromptPointOptions("\nCenter point for circle or [3P]: ");
			centerOptions.Keywords.Add("3P");
			PromptPointResult center = editor.GetPoint(centerOptions);
			Circle circle;
			if (center.Status == PromptStatus.OK)
			{
				PromptDoubleResult radius = editor.GetDistance(new PromptDistanceOptions("\nRadius of circle: ") { UseBasePoint = true, BasePoint = center.Value });
				if (radius.Status != PromptStatus.OK)
					return;
				circle = new Circle(center.Value, Vector3d.ZAxis, radius.Value);
			}
			else if (center.Status == PromptStatus.Keyword)
			{
				var points = new Point3d[3];
				for (int i = 0; i < 3; i++)
				{
					PromptPointResult point = editor.GetPoint(new[] { "\nFirst point on circle: ", "\nSecond point on circle: ", "\nThird point on circle: " }[i]);
					if (point.Status != PromptStatus.OK)
						return;
					points[i] = point.Value;
				}
				circle = Through(points[0], points[1], points[2]);
				if (circle == null)
				{
					editor.WriteMessage("\nThe three points are on one line.");
					return;
				}
			}
			else
				return;
			using (Transaction transaction = editor.Document.Database.TransactionManager.StartTransaction())
			{
				var space = (BlockTableRecord)transaction.GetObject(editor.Document.Database.CurrentSpaceId, OpenMode.ForWrite);
				circle.SetDatabaseDefaults();
				space.AppendEntity(circle);
				transaction.AddNewlyCreatedDBObject(circle, true);
				transaction.Commit();
			}
		}

		/// <summary>The circle in the XY plane through three points (their Z is dropped), or null when they are on one line.</summary>
		static Circle Through(Point3d a, Point3d b, Point3d c)
		{
			double d = 2 * (a.X * (b.Y - c.Y) + b.X * (c.Y - a.Y) + c.X * (a.Y - b.Y));
			if (System.Math.Abs(d) < 1e-12)
				return null;
			double aa = a.X * a.X + a.Y * a.Y, bb = b.X * b.X + b.Y * b.Y, cc = c.X * c.X + c.Y * c.Y;
			var center = new Point3d((aa * (b.Y - c.Y) + bb * (c.Y - a.Y) + cc * (a.Y - b.Y)) / d, (aa * (c.X - b.X) + bb * (a.X - c.X) + cc * (b.X - a.X)) / d, 0);
			return new Circle(center, Vector3d.ZAxis, center.DistanceTo(new Point3d(a.X, a.Y, 0)));
		}
	}
}
