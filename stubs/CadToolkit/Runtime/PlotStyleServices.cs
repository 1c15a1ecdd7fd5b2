// Stands in for the toolkit's plot style module (Teigha.Runtime.PlotStyleServices); native modules do not load in the stand-in, so none is handed out.
using System;
using Teigha.DatabaseServices;

namespace Teigha.Runtime
{
	/// <summary>Makes plot style tables and reads them from files (the binary table files are not read: a table read is a new one).</summary>
	public class PlotStyleServices : Module
	{
		internal PlotStyleServices() : base(IntPtr.Zero, true)
		{
		}

		public PlotStyleTable CreatePlotStyleTable()
		{
			return new PlotStyleTable();
		}

		public PlotStyleTable LoadPlotStyleTable(FileStreamBuf fileBuf)
		{
			return new PlotStyleTable();
		}
	}
}
