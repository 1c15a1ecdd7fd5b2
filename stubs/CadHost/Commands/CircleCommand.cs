// Stands in for the CAD application's CIRCLE command, in its plainest form: a center and a radius, or three points.
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace IntelliCAD.Commands
{
	static class CircleCommand
	{
		/// <summary>
		/// Draws a circle in the current space from its center and radius (a number, or a point on the circle),
		/// or (3P) through three points.
		/// </summary>
		[CommandMethod("CIRCLE")]
		static void Circle()
		{
			Database database = Application.DocumentManager.MdiActiveDocument.Database;
			Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
			var centerOptions = new PromptPointOptions("\nSpecify center point for circle or [3P]: ");
			centerOptions.Keywords.Add("3P");
			PromptPointResult center = editor.GetPoint(centerOptions);
			Circle circle;
			if (center.Status == PromptStatus.Keyword)
			{
				circle = ThroughThreePoints(editor);
				if (circle == null)
					return;
			}
			else if (center.Status != PromptStatus.OK)
				return;
			else
			{
				PromptDoubleResult radius = editor.GetDistance(new PromptDistanceOptions("\nSpecify radius of circle: ") { BasePoint = center.Value, UseBasePoint = true });
				if (radius.Status != PromptStatus.OK)
					return;
				circle = new Circle(center.Value, Vector3d.ZAxis, radius.Value);
			}
			using (Transaction transaction = database.TransactionManager.StartTransaction())
			{
				var space = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite);
				circle.SetDatabaseDefaults(database);
				space.AppendEntity(circle);
				transaction.AddNewlyCreatedDBObject(circle, true);
				transaction.Commit();
			}
		}

		/// <summary>The circle in the XY plane through the three points asked (their Z dropped); null when one is cancelled or they lie on one line.</summary>
		static Circle ThroughThreePoints(Editor editor)
		{
			var points = new Point3d[3];
			for (int i = 0; i < 3; i++)
			{
				PromptPointResult point = editor.GetPoint(new[] { "\nSpecify first point on circle: ", "\nSpecify second point on circle: ", "\nSpecify third point on circle: " }[i]);
				if (point.Status != PromptStatus.OK)
					return null;
				points[i] = point.Value;
			}
			Point3d a = points[0], b = points[1], c = points[2];
			double d = 2 * (a.X * (b.Y - c.Y) + b.X * (c.Y - a.Y) + c.X * (a.Y - b.Y));
			if (System.Math.Abs(d) < 1e-12)
			{
				editor.WriteMessage("\nThe three points lie on one line.");
				return null;
			}
			double aa = a.X * a.X + a.Y * a.Y, bb = b.X * b.X + b.Y * b.Y, cc = c.X * c.X + c.Y * c.Y;
			var center = new Point3d((aa * (b.Y - c.Y) + bb * (c.Y - a.Y) + cc * (a.Y - b.Y)) / d, (aa * (c.X - b.X) + bb * (a.X - c.X) + cc * (b.X - a.X)) / d, 0);
			return new Circle(center, Vector3d.ZAxis, center.DistanceTo(new Point3d(a.X, a.Y, 0)));
		}
	}
}
