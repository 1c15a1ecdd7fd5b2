/*
 * Previews a move of several entities. The jig asks for a point, turns its offset from the base
 * point into a displacement matrix, and draws every entity through that matrix without modifying
 * the entities themselves.
 */
using IntelliCAD.ApplicationServices.Core;
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace ZalnoNia
{
    public class MoveJig : DrawJig
    {
        protected Point3d basePt;
        protected Entity[] entities;
        private Point3d insPt;

        public MoveJig(Entity[] entities, Point3d basePt)
        {
            this.entities = entities;
            this.basePt = basePt;
            Displacement = Matrix3d.Identity;
        }

        /// <summary>
        /// Starts as identity, so before any point is picked the entities draw in their own place.
        /// The caller can read this matrix to apply the final move.
        /// </summary>
        public Matrix3d Displacement { get; private set; }
        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            JigPromptPointOptions jpr = new JigPromptPointOptions("\nPick point: ");
            jpr.UserInputControls = UserInputControls.Accept3dCoordinates;

            PromptPointResult pres = prompts.AcquirePoint(jpr);
            // The picked point is stored before the tolerance check, so PickPoint returns the
            // latest point even when Sampler reports NoChange.
            insPt = pres.Value;
            
            // A point within the global equal-point tolerance of the base point keeps the previous
            // matrix and skips a redraw.
            if (basePt.DistanceTo(pres.Value) < Tolerance.Global.EqualPoint)
                return SamplerStatus.NoChange;

            Displacement = Matrix3d.Displacement(pres.Value - basePt);
            

            return SamplerStatus.OK;
        }
        protected override bool WorldDraw(WorldDraw draw)
        {
            WorldGeometry geom = draw.Geometry;
            if (geom != null)
            {
                // Push and pop bracket the loop so the displacement applies only to these
                // entities' preview.
                geom.PushModelTransform(Displacement);
                foreach (var ent in entities)
                    geom.Draw(ent);
                geom.PopModelTransform();
            }

            return true;
        }

        public Point3d PickPoint()
        {
            return insPt;
        }
    }
}
