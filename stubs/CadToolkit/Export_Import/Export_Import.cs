// Stands in for the drawing toolkit's export entry points (Teigha.Export_Import.Export_Import): exporting is not rebuilt, so each answers not-implemented.
using Teigha.DatabaseServices;
using Teigha.GraphicsSystem;
using Teigha.Runtime;

namespace Teigha.Export_Import
{
	public static class Export_Import
	{
		public static ErrorStatus ExportPDF(mPDFExportParams parameters)
		{
			return ErrorStatus.NotImplementedYet;
		}

		public static ErrorStatus ExportDwf(mDwfExportParams parameters)
		{
			return ErrorStatus.NotImplementedYet;
		}

		public static ErrorStatus Publish3d(mDwf3dExportParams parameters)
		{
			return ErrorStatus.NotImplementedYet;
		}

		public static ErrorStatus ExportSTL(Entity entity, string fileName, bool binary, double deviation)
		{
			return ErrorStatus.NotImplementedYet;
		}

		public static ErrorStatus ExportBitmap(LayoutHelperDevice device, string fileName)
		{
			return ErrorStatus.NotImplementedYet;
		}
	}
}
