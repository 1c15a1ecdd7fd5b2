// Stands in for the member of the toolkit's DWF image record (Teigha.Export_Import.DWFImageResource) that 015's copy lacks and its callers use.
namespace Teigha.Export_Import
{
	public sealed partial class DWFImageResource
	{
		/// <summary>The string at offset 0, set through the same string helper the page's copy uses.</summary>
		public unsafe string FileName
		{
			get
			{
				string value = ((OdString*)GetImpObj())->Value;
				System.GC.KeepAlive(this);
				return value;
			}
			set
			{
				OdString s = OdString.Of(value);
				Module1.rjm((OdString*)GetImpObj(), &s);
			}
		}
	}
}
