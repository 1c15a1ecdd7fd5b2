// Stands in for the members of the toolkit's DWF importer (Teigha.Export_Import.DWFImport) that 015's copy lacks and its callers use; importing is not rebuilt.
using System;
using Teigha.Runtime;

namespace Teigha.Export_Import
{
	public partial class DWFImport
	{
		readonly Dictionary properties = new Dictionary();

		public DWFImport() : base(IntPtr.Zero, true)
		{
		}

		/// <summary>The importer's settings; the stand-in offers none.</summary>
		public Dictionary Properties => properties;

		public ErrorStatus Import()
		{
			return ErrorStatus.NotImplementedYet;
		}
	}
}
