// Stands in for the toolkit's geometry held by a constraint group (Teigha.DatabaseServices.ConstrainedGeometry): the subentity it stands for.
namespace Teigha.DatabaseServices
{
	public class ConstrainedGeometry
	{
		internal ConstrainedGeometry(FullSubentityPath subentity)
		{
			Subentity = subentity;
		}

		internal FullSubentityPath Subentity { get; }
	}
}
