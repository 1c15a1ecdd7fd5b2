using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Balloons_BOM
{
    /// <summary>What the balloon and dimension jigs share: each sample is the point the user drags the entity to.</summary>
    public abstract class PointJig : EntityJig
    {
        private readonly string message;
        protected Point3d point;

        protected PointJig(Entity entity, string message) : base(entity)
        {
            this.message = message;
        }

        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            PromptPointResult res = prompts.AcquirePoint(new JigPromptPointOptions(message));
            if (res.Status != PromptStatus.OK)
                return SamplerStatus.Cancel;
            if (res.Value.DistanceTo(point) < Tolerance.Global.EqualPoint)
                return SamplerStatus.NoChange;
            point = res.Value;
            return SamplerStatus.OK;
        }
    }
}
