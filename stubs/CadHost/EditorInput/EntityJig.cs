// Stands in for the CAD application's entity jig (IntelliCAD.EditorInput.EntityJig): a jig that updates one entity from its samples.
using Teigha.DatabaseServices;

namespace IntelliCAD.EditorInput
{
	public abstract class EntityJig : Jig
	{
		protected EntityJig(Entity entity)
		{
			Entity = entity;
		}

		protected Entity Entity { get; }

		protected abstract bool Update();

		internal override void Apply()
		{
			Update();
		}
	}
}
