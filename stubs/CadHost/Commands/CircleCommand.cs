// Stands in for the CAD application's CIRCLE command, in its plainest form: a center and a radius.
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace IntelliCAD.Commands
{
	static class CircleCommand
	{
		/// <summary>Draws a circle in the current space from its center and radius (a number, or a point on the circle).</summary>
		[CommandMethod("CIRCLE")]
		static void Circle()
		{
			Database database = Application.DocumentManager.MdiActiveDocument.Database;
			Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
			PromptPointResult center = editor.GetPoint(new PromptPointOptions("\nSpecify center point for circle: "));
			if (center.Status != PromptStatus.OK)
				return;
			PromptDoubleResult radius = editor.GetDistance(new PromptDistanceOptions("\nSpecify radius of circle: ") { BasePoint = center.Value, UseBasePoint = true });
			if (radius.Status != PromptStatus.OK)
				return;
			using (Transaction transaction = database.TransactionManager.StartTransaction())
			{
				var space = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite);
				var circle = new Circle(center.Value, Vector3d.ZAxis, radius.Value);
				circle.SetDatabaseDefaults(database);
				space.AppendEntity(circle);
				transaction.AddNewlyCreatedDBObject(circle, true);
				transaction.Commit();
			}
		}
	}
}
