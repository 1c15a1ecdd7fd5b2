// Stands in for the CAD application's entity jig (IntelliCAD.EditorInput.EntityJig): a jig that drags one entity.
using Teigha.DatabaseServices;

namespace IntelliCAD.EditorInput
{
	public abstract class EntityJig : Jig
	{
		protected EntityJig(Entity entity)
		{
			Entity = entity;
		}

		protected internal Entity Entity { get; }

		/// <summary>Brings the entity up to the sampled input; false when it could not.</summary>
		protected internal abstract bool Update();
	}
}
