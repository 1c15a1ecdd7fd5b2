// Stands in for the members of the toolkit's PDF export parameters (Teigha.Export_Import.mPDFExportParams) that 015's copy lacks and its callers use.
using System.Collections.Specialized;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using TD_PDF_2D_EXPORT;

namespace Teigha.Export_Import
{
	public sealed partial class mPDFExportParams
	{
		/// <summary>
		/// A zeroed native block for the parameters (document part at 0, 2D part at 56, PRC part at 140,
		/// output at 176, base part at 188), with the 2D part's defaults.
		/// </summary>
		public unsafe mPDFExportParams() : base(NativeBlock.Allocate(256), true)
		{
			Module1.xhq((PDFExport2DParams*)((nint)GetImpObj() + 56));
		}

		public Database Database { get; set; }

		/// <summary>The toolkit stream the PDF is written to.</summary>
		public DisposableWrapper OutputStream { get; set; }

		public StringCollection Layouts { get; set; }

		public bool BookmarksEnabled { get; set; }

		public unsafe string Title
		{
			get => DocumentString(3);
			set => SetDocumentString(&Module1.xkj, value);
		}

		public unsafe string Author
		{
			get => DocumentString(4);
			set => SetDocumentString(&Module1.xkl, value);
		}

		public unsafe string Subject
		{
			get => DocumentString(5);
			set => SetDocumentString(&Module1.xkn, value);
		}

		public unsafe string Keywords
		{
			get => DocumentString(6);
			set => SetDocumentString(&Module1.xkp, value);
		}

		public unsafe string Creator
		{
			get => DocumentString(7);
			set => SetDocumentString(&Module1.xkr, value);
		}

		public unsafe string Producer
		{
			get => DocumentString(8);
			set => SetDocumentString(&Module1.xkt, value);
		}

		/// <summary>The document string at the given int index, where Module1's setters put it.</summary>
		unsafe string DocumentString(int index)
		{
			string value = ((OdString*)((int*)GetImpObj() + index))->Value;
			System.GC.KeepAlive(this);
			return value;
		}

		/// <summary>Sets a document string through the given Module1 setter.</summary>
		unsafe void SetDocumentString(delegate*<PDFExportDocumentParams*, OdString*, void> setter, string value)
		{
			OdString s = OdString.Of(value);
			setter((PDFExportDocumentParams*)GetImpObj(), &s);
			System.GC.KeepAlive(this);
		}
	}
}
