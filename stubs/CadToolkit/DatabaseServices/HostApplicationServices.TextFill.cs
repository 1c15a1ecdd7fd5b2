// Stands in for the toolkit's application services (Teigha.DatabaseServices.HostApplicationServices): whether text is drawn filled (TEXTFILL).
namespace Teigha.DatabaseServices
{
	public abstract partial class HostApplicationServices
	{
		public bool TEXTFILL { get; set; } = true;
	}
}
