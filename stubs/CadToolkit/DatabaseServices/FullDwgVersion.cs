// Stands in for the toolkit's file version with its maintenance release (Teigha.DatabaseServices.FullDwgVersion).
namespace Teigha.DatabaseServices
{
	public sealed class FullDwgVersion
	{
		internal FullDwgVersion(DwgVersion version)
		{
			Version = version;
		}

		public DwgVersion Version { get; }

		public override string ToString()
		{
			return Version.ToString();
		}
	}
}
