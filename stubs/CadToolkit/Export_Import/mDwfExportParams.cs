// Stands in for the members of the toolkit's DWF export parameters (Teigha.Export_Import.mDwfExportParams) that 015's copy lacks and its callers use.
using Teigha.Runtime;

namespace Teigha.Export_Import
{
	public sealed partial class mDwfExportParams
	{
		/// <summary>A zeroed native block for the parameters, 96 bytes as Module1 frees them.</summary>
		public mDwfExportParams() : base(NativeBlock.Allocate(96), true)
		{
		}

		public string FileName { get; set; }

		public unsafe string Password
		{
			get => String(64);
			set => SetString(&Module1.xex, value);
		}

		public unsafe string Publisher
		{
			get => String(68);
			set => SetString(&Module1.xez, value);
		}

		public unsafe string WideComments
		{
			get => String(72);
			set => SetString(&Module1.xfb, value);
		}

		public unsafe string SourceProductName
		{
			get => String(76);
			set => SetString(&Module1.xfd, value);
		}

		/// <summary>The string at the given byte offset, where Module1's setters put it.</summary>
		unsafe string String(int offset)
		{
			string value = ((OdString*)((nint)GetImpObj() + offset))->Value;
			System.GC.KeepAlive(this);
			return value;
		}

		/// <summary>Sets a string through the given Module1 setter.</summary>
		unsafe void SetString(delegate*<TD_DWF_EXPORT.DwExportParams*, OdString*, void> setter, string value)
		{
			OdString s = OdString.Of(value);
			setter(GetImpObj(), &s);
			System.GC.KeepAlive(this);
		}
	}
}
