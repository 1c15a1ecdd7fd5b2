/*
 * Interactive drag commands. Three EntityJig subclasses each reshape or move one temporary entity
 * as the cursor moves. A DrawJig subclass previews selected drawing entities at a new place and
 * then moves them there. In every jig, Editor.Drag keeps calling Sampler, which reads new input
 * into a field and returns NoChange when the value is the same; for the EntityJigs, Update then
 * applies that field to the entity. The command methods gather setup input with ordinary prompts,
 * build the entity and jig, call Drag, and print the final value on OK. Only the ExDrawJig command
 * writes to the database, inside a transaction it commits after an accepted drag.
 */
using System;
using Teigha.Runtime;
using IntelliCAD.ApplicationServices;
using IntelliCAD.EditorInput;
using Teigha.Geometry;
using Teigha.DatabaseServices;

namespace Example_Net_API
{
    public static class ExJig
    {
        #region Jig Point
        /// <summary>
        /// Moves a circle's center to follow the sampled point. Update casts the entity to Circle,
        /// so the jig needs a Circle; with any other entity the cast yields null and the Center
        /// assignment throws.
        /// </summary>
        private class PointJig : EntityJig
        {
            #region Fields

            /// <summary>
            /// Optional. When it is null, the point prompt is given no base point.
            /// </summary>
            private Point3d? mpntBasePoint;

            private string mstrPrompt;

            /// <summary>
            /// Holds the last sampled point, which Update and the NoChange check both read. It
            /// starts at the origin, where ExJigPoint also centers the circle, so a first sample of
            /// exactly the origin reports NoChange.
            /// </summary>
            public Point3d mEndPoint = new Point3d();

            #endregion

            #region Constructor

            public PointJig(Entity objEntity , Point3d? pntBasePoint , string strPrompt) : base(objEntity)
            {
                mpntBasePoint = pntBasePoint;
                mstrPrompt = strPrompt;
            }
            #endregion

            #region Overrides

            /// <summary>
            /// Runs after Sampler returns OK. It copies mEndPoint into the circle's center and
            /// returns true.
            /// </summary>
            protected override bool Update()
            {
                // Use this opportunity to update some data...
                (Entity as Circle).Center = mEndPoint;

                return true;
            }

            protected override SamplerStatus Sampler(JigPrompts prompts)
            {
                JigPromptPointOptions optJigPromptPoint = new JigPromptPointOptions(mstrPrompt);

                // A base point is set only when one was given; ExJigPoint passes null, so its
                // prompt has none.
                if (mpntBasePoint != null)
                {
                    optJigPromptPoint.BasePoint = mpntBasePoint.Value;
                    optJigPromptPoint.UseBasePoint = true;
                }

                // Now we decide which user controls to show for *this* part of
                // the user-interface.
                optJigPromptPoint.UserInputControls = UserInputControls.Accept3dCoordinates | UserInputControls.NullResponseAccepted;

                PromptPointResult dlrValue = prompts.AcquirePoint(optJigPromptPoint);

                // Equals compares the points exactly, so any difference, however small, counts as
                // a change and leads to an Update.
                if (dlrValue.Status == PromptStatus.Cancel)
                    return SamplerStatus.Cancel;
                else if (dlrValue.Value.Equals(mEndPoint))
                {
                    return SamplerStatus.NoChange;
                }
                else
                {
                    mEndPoint = dlrValue.Value;

                    return SamplerStatus.OK;
                }
            }
            #endregion
        }
        /// <summary>
        /// Asks for a radius, then drags a circle of that radius by its center and prints the point
        /// where it is accepted.
        /// </summary>
        [CommandMethod("DOTNET_EXAMPLES" , "ExJigPoint" , "ExJigPoint" , CommandFlags.Modal)]
        public static void ExJigPoint()
        {
            // Get our document and editor
            Document dwgDocument = Core.Application.DocumentManager.MdiActiveDocument;
            Editor edtDocument = dwgDocument.Editor;

            // Get the circle radius from the user.
            PromptDistanceOptions optPointUnit = new PromptDistanceOptions("\nRadius Circle");

            PromptDoubleResult dlptResult = edtDocument.GetDistance(optPointUnit);

            // We only proceeded if a valid double was returned earlier.
            if (dlptResult.Status != PromptStatus.OK)
                return;

            // The circle is never added to the database and exists only for the preview. Its
            // center starts at the origin to match mEndPoint's initial value.
            Circle dummyCircle = new Circle(Point3d.Origin , Vector3d.ZAxis, dlptResult.Value);

            // Create the PointJig class and pass it the necessary parameters.
            PointJig JigPointer = new PointJig(
                dummyCircle ,
                null ,
                "\nTest JigPoint");

            // Starting the status at Keyword makes the loop body run at least once.
            PromptStatus dlrStatus = PromptStatus.Keyword;

            while (dlrStatus == PromptStatus.Keyword)
            {
                // Drag calls Sampler and Update in turn until the input is accepted or ended.
                PromptResult dlrPointer = edtDocument.Drag(JigPointer);

                dlrStatus = dlrPointer.Status;

                // Any status other than OK or Keyword ends the command with no message.
                if (dlrStatus != PromptStatus.OK && dlrStatus != PromptStatus.Keyword)
                    return;
                if (dlrStatus == PromptStatus.OK)
                {
                    // The sampler acquires a point, so the OK result is read as a
                    // PromptPointResult, whose Value is the final point.
                    PromptPointResult dlrPoint = dlrPointer as PromptPointResult;
                    edtDocument.WriteMessage("\nResult: {0}" , dlrPoint.Value);
                    return;
                }
                if (dlrStatus == PromptStatus.Keyword)
                {
                    PromptPointResult dlrKeyword = dlrPointer as PromptPointResult;
                    edtDocument.WriteMessage("\nResult Keyword: {0}" , dlrKeyword.StringResult);
                    return;
                }
            }
        }
        #endregion

        #region Jig Angle
        /// <summary>
        /// Rotates an entity about a fixed base point, around the Z axis, by the sampled angle.
        /// Each Update applies only the change since the previous one.
        /// </summary>
        private class AngleJig : EntityJig
        {
            #region Fields

            /// <summary>
            /// Holds the latest angle from AcquireAngle and is passed straight to Matrix3d.Rotation
            /// as the angle. It starts at 0, so a first sample of exactly 0 reports NoChange.
            /// </summary>
            public double mdblRotation;

            /// <summary>
            /// Holds the rotation already applied to the entity. Update rotates by mdblRotation
            /// minus this value and then sets it equal, so the entity's total rotation always
            /// matches mdblRotation.
            /// </summary>
            private double mdblBaseAngle = 0.0;

            private Point3d mpntBasePoint;

            private string mstrPrompt;

            #endregion

            #region Constructor

            public AngleJig(Entity objEntity , Point3d pntBasePoint , string strPrompt) : base(objEntity)
            {
                mpntBasePoint = pntBasePoint;

                mstrPrompt = strPrompt;
            }
            #endregion

            #region Overrides

            /// <summary>
            /// TransformBy changes the entity in place, so each call must rotate only by the
            /// difference. With samples 0.5 then 0.8, the first call rotates by 0.5 and the second
            /// by 0.3, for a total of 0.8 from the start.
            /// </summary>
            protected override bool Update()
            {
                // Use this opportunity to update some data...
                // We rotate around the base point
                // NOTE: This will fail unless we also account for an extrusion...
                // This is left as an example for the reader.
                Entity.TransformBy(Matrix3d.Rotation(mdblRotation - mdblBaseAngle, Vector3d.ZAxis, mpntBasePoint));

                mdblBaseAngle = mdblRotation;

                return true;
            }

            protected override SamplerStatus Sampler(JigPrompts prompts)
            {
                // We are asking them for an angle, as we use that to rotate
                // the line that's being dragged
                JigPromptAngleOptions jigPromptAngle = new JigPromptAngleOptions(mstrPrompt);

                // The angle is measured from the same point the line is rotated about.
                jigPromptAngle.BasePoint = mpntBasePoint;
                jigPromptAngle.UseBasePoint = true;

                // Now we decide which user controls to show for *this* part of
                // the user-interface.
                jigPromptAngle.UserInputControls = UserInputControls.Accept3dCoordinates | UserInputControls.NullResponseAccepted;

                PromptDoubleResult dlrAngle = prompts.AcquireAngle(jigPromptAngle);

                if (dlrAngle.Status == PromptStatus.Cancel)
                    return SamplerStatus.Cancel;

                else if (dlrAngle.Value.Equals(mdblRotation))
                {
                    // With the same angle as before, Update is skipped and no zero rotation is
                    // applied.
                    return SamplerStatus.NoChange;
                }
                else
                {
                    mdblRotation = dlrAngle.Value;

                    return SamplerStatus.OK;
                }
            }
            #endregion
        }   
        [CommandMethod("DOTNET_EXAMPLES" , "ExJigAngle" , "ExJigAngle" , CommandFlags.Modal)]
        public static void ExJigAngle()
        {
            // Get our document and editor.
            Document dwgDocument = Core.Application.DocumentManager.MdiActiveDocument;
            Editor edtDocument = dwgDocument.Editor;
                
            // Get the line length from the user.
            PromptDistanceOptions optLengthLine = new PromptDistanceOptions("\nLength Line");

            PromptDoubleResult dlrLength = edtDocument.GetDistance(optLengthLine);

            // We only proceeded if a valid double was returned earlier.
            if (dlrLength.Status != PromptStatus.OK)
                return;

            PromptPointOptions optBasePoint = new PromptPointOptions("\nPick base point");

            // The picked point becomes both the line's start and the rotation center passed to
            // AngleJig.
            PromptPointResult dlrBasePoint = edtDocument.GetPoint(optBasePoint);

            if (dlrBasePoint.Status != PromptStatus.OK)
                return;
            
            Line dummyLine = new Line();
            
            dummyLine.StartPoint = Point3d.Origin;

            // The line is built along +X from the origin with the entered length; the displacement
            // below moves it into place.
            dummyLine.EndPoint = new Point3d(dlrLength.Value, 0.0 , 0.0);

            // The line is shifted so that its start sits on the picked point. The rotation
            // therefore swings it around its start. For length 10 and base (100,0,0), the line
            // runs from (100,0,0) to (110,0,0).
            Matrix3d TranslateBasePoint = Matrix3d.Displacement(dlrBasePoint.Value.GetAsVector());

            dummyLine.TransformBy(TranslateBasePoint);

            // Create the AngleJig class and pass it the necessary parameters.
            AngleJig JigAngle = new AngleJig(
                dummyLine , 
                dlrBasePoint.Value ,
                "\nTest JigAngle");

            PromptStatus dlrStatus = PromptStatus.Keyword;

            while (dlrStatus == PromptStatus.Keyword)
            {
                PromptResult dlrAngle = edtDocument.Drag(JigAngle);

                dlrStatus = dlrAngle.Status;

                if (dlrStatus != PromptStatus.OK && dlrStatus != PromptStatus.Keyword)
                    return;
                if (dlrStatus == PromptStatus.OK)
                {
                    // The angle sampler produces a PromptDoubleResult, whose Value is the accepted
                    // angle.
                    PromptDoubleResult dlrDouble = dlrAngle as PromptDoubleResult;

                    edtDocument.WriteMessage("\nResult: {0}" , dlrDouble.Value);

                    return;
                }
                if (dlrStatus == PromptStatus.Keyword)
                {
                    PromptDoubleResult dlrKeyword = dlrAngle as PromptDoubleResult;
     
                    edtDocument.WriteMessage("\nResult Keyword: {0}" , dlrKeyword.StringResult);

                    return;
                }
            }
        }
        #endregion

        #region Jig Distance
        /// <summary>
        /// Resizes a circle centered on the base point so that its radius follows the sampled
        /// distance. As in PointJig, Update needs the entity to be a Circle.
        /// </summary>
        private class DistanceJig : EntityJig
        {
            #region Fields

            /// <summary>
            /// Holds the last sampled distance. It starts at 0, so the first sample differs unless
            /// it is exactly 0.
            /// </summary>
            public double mdblDistance;
            private Point3d mpntBasePoint;
            private string mstrPrompt;

            #endregion

            #region Construtor

            public DistanceJig(Entity objEntity , Point3d pntBasePoint , string strPrompt) : base(objEntity)
            {
                mpntBasePoint = pntBasePoint;
                mstrPrompt = strPrompt;
            }
            #endregion

            #region Overrides

            protected override bool Update()
            {
                (Entity as Circle).Radius = mdblDistance;
                return true;
            }

            protected override SamplerStatus Sampler(JigPrompts prompts)
            {
                JigPromptDistanceOptions jigPromptDistance = new JigPromptDistanceOptions(mstrPrompt);


                // Now we decide which user controls to show for *this* part of
                // the user-interface.
                jigPromptDistance.BasePoint = mpntBasePoint;
                jigPromptDistance.UseBasePoint = true;
                jigPromptDistance.DefaultValue = 4000.000;
                jigPromptDistance.UserInputControls =
                    UserInputControls.Accept3dCoordinates |
                    UserInputControls.NullResponseAccepted;

                // The distance is measured from mpntBasePoint, which is also the circle's center,
                // so the value is the radius out to the cursor.
                PromptDoubleResult dlrDistance = prompts.AcquireDistance(jigPromptDistance);

                if (dlrDistance.Status == PromptStatus.Cancel)
                    return SamplerStatus.Cancel;

                else if (dlrDistance.Value.Equals(mdblDistance))
                {
                    return SamplerStatus.NoChange;
                }
                else
                {
                    mdblDistance = dlrDistance.Value;

                    return SamplerStatus.OK;
                }
            }
            #endregion
        }
        [CommandMethod("DOTNET_EXAMPLES" , "ExJigDistance" , "ExJigDistance" , CommandFlags.Modal)]
        public static void ExJigDistance()
        {
            // Get our document and editor
            Document dwgDocument = Core.Application.DocumentManager.MdiActiveDocument;
            Editor edtDocument = dwgDocument.Editor;
            
            // Get the base point from the user.
            PromptPointOptions optBasePoint = new PromptPointOptions("\nPick base point");

            PromptPointResult dlrBasePoint = edtDocument.GetPoint(optBasePoint);

            if (dlrBasePoint.Status != PromptStatus.OK)
                return;

            // The radius of 1.0 is only the starting size; the first Update replaces it with the
            // sampled distance.
            Circle dummyCircle = new Circle(dlrBasePoint.Value , Vector3d.ZAxis , 1.0);

            // Create the DistanceJig class and pass it the necessary parameters.
            DistanceJig jigDistance = new DistanceJig(
                dummyCircle , 
                dlrBasePoint.Value ,
                "\nTest DistanceJig");

            PromptStatus dlrStatus = PromptStatus.Keyword;

            while (dlrStatus == PromptStatus.Keyword)
            {
                PromptResult dlrDistance = Core.Application.DocumentManager.MdiActiveDocument.Editor.Drag(jigDistance);

                dlrStatus = dlrDistance.Status;

                if (dlrStatus != PromptStatus.OK && dlrStatus != PromptStatus.Keyword)
                    return;
                if (dlrStatus == PromptStatus.OK)
                {
                    // A distance sampler produces a PromptDoubleResult, whose Value is the
                    // accepted radius.
                    PromptDoubleResult dlrDouble = dlrDistance as PromptDoubleResult;
                    edtDocument.WriteMessage("\nResult: {0}" , dlrDouble.Value);
        
                    return;
                }
                if (dlrStatus == PromptStatus.Keyword)
                {
                    PromptDoubleResult dlrKeyword = dlrDistance as PromptDoubleResult;

                    edtDocument.WriteMessage("\nResult Keyword: {0}" , dlrKeyword.StringResult);

                    return;
                }
            }
        }
        #endregion

        #region Example Draw Jig



        /// <summary>
        /// Moves a set of database entities. During the drag, WorldDraw shows them displaced from
        /// mBase to mLocation without changing them. After the drag, TransformEntities applies that
        /// same displacement to the entities themselves.
        /// </summary>
        public class ExDrawJig : DrawJig
        {
            /// <summary>
            /// Base point in world coordinates; the constructor converts it from the current UCS.
            /// </summary>
            private Point3d mBase;

            /// <summary>
            /// Current drag target. It stays at the world origin until Sampler records a point.
            /// </summary>
            private Point3d mLocation;

            private System.Collections.Generic.List<Entity> mEntities;

            public Point3d Base
            {
                get { return mBase; }
                set { mBase = value; }
            }

            public Point3d Location
            {
                get { return mLocation; }
                set { mLocation = value; }
            }

            /// <summary>
            /// Read again from the active editor's current UCS matrix on every access.
            /// </summary>
            public Matrix3d UCS
            {
                get
                {
                    return Core.Application.DocumentManager.MdiActiveDocument.Editor.CurrentUserCoordinateSystem;
                }
            }

            /// <summary>
            /// Entities must be added before Drag, because WorldDraw and TransformEntities both
            /// walk this list. The caller keeps them open for write.
            /// </summary>
            public void AddEntity(Entity ent)
            {
                mEntities.Add(ent);
            }

            public ExDrawJig(Point3d basePt)
            {
                // Applies the UCS matrix to turn the picked UCS point into world coordinates. For
                // example, with a UCS moved by (10,0,0), a picked (1,0,0) becomes (11,0,0).
                mBase = basePt.TransformBy(UCS);
                mEntities = new System.Collections.Generic.List<Entity>();
            }

            // transform entities to the new location
            // (we can only transform permanently in command scope)
            public void TransformEntities()
            {
                // The displacement is Location minus Base. Base (0,0,0) and location (5,2,0) move
                // every entity by (5,2,0).
                Matrix3d mat = Matrix3d.Displacement(mBase.GetVectorTo(mLocation));

                foreach (Entity ent in mEntities)
                {
                    ent.TransformBy(mat);
                }
            }

            // jig override for draw
            protected override bool WorldDraw(Teigha.GraphicsInterface.WorldDraw draw)
            {
                // set the local geometry transform to jig to the new location
                Matrix3d mat = Matrix3d.Displacement(mBase.GetVectorTo(mLocation));

                Teigha.GraphicsInterface.WorldGeometry geom = draw.Geometry;

                if (geom != null)
                {
                    // The displacement is pushed as a model transform, so the entities are drawn
                    // at the new place while their data stays untouched. The matching
                    // PopModelTransform below restores the previous transform.
                    geom.PushModelTransform(mat);

                    foreach (Entity ent in mEntities)
                    {
                        geom.Draw(ent);
                    }

                    geom.PopModelTransform();
                }
                return false;
            }

            protected override void ViewportDraw(Teigha.GraphicsInterface.ViewportDraw draw)
            {
                base.ViewportDraw(draw);
            }

            // sampler for the new location point
            protected override SamplerStatus Sampler(JigPrompts prompts)
            {

                JigPromptPointOptions jigOpts = new JigPromptPointOptions("\nNew location:");
                jigOpts.UseBasePoint = true;
                jigOpts.BasePoint = mBase;

                // The jig image only updates when the new point differs from mLocation
                // beyond the given tolerance

                PromptPointResult res = prompts.AcquirePoint(jigOpts);

                // Error is handled like Cancel and ends the drag.
                if (res.Status == PromptStatus.Cancel || res.Status == PromptStatus.Error)
                    return SamplerStatus.Cancel;
                else if (!mLocation.IsEqualTo(res.Value, new Tolerance(1e-9, 1e-9)))
                {
                    // Only a real move is stored. Moves within 1e-9 of mLocation return NoChange.
                    mLocation = res.Value;
                    return SamplerStatus.OK;
                }
                else
                    return SamplerStatus.NoChange;
            }
        }

        /// <summary>
        /// Lets the user select objects and a base point, drag the objects to a new location, and
        /// moves them there when the drag is accepted.
        /// </summary>
        [CommandMethod("ExDrawJig")]
        public static void ExampleDrawJig()
        {
            try
            {
                // The selected entities are opened through this working database's transaction
                // manager.
                Database dwg = Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase;
                Editor ed = Core.Application.DocumentManager.MdiActiveDocument.Editor;

                PromptSelectionResult selRes = ed.GetSelection();

                if (selRes.Status != PromptStatus.OK)
                    return;

                PromptPointOptions opts = new PromptPointOptions("\nBase point:");

                PromptPointResult pres = ed.GetPoint(opts);

                if (pres.Status != PromptStatus.OK)
                    return;

                ExDrawJig jig = new ExDrawJig(pres.Value);

                // The transaction stays open through Drag, so the opened entities remain usable
                // for drawing and for TransformEntities.
                using (Transaction trans = dwg.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId entId in selRes.Value.GetObjectIds())
                    {
                        // Opened for write so that TransformEntities can change them before the
                        // commit.
                        Entity ent = (Entity)trans.GetObject(entId, OpenMode.ForWrite);
                        jig.AddEntity(ent);
                    }

                    PromptResult res = Core.Application.DocumentManager.MdiActiveDocument.Editor.Drag(jig);

                    // Only an accepted drag moves the entities and commits. Any other status
                    // aborts the transaction, so the change is not committed.
                    if (res.Status == PromptStatus.OK)
                    {
                        jig.TransformEntities();

                        trans.Commit();
                    }
                    else
                        trans.Abort();
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from selection, prompting or the transaction is written to the
                // command line instead of propagating.
                Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString());
            }
        }
        #endregion
    }
}
