// Stands in for the native types that 015's export, layer-filter and Module1 code names: opaque, only pointed at.

internal struct OdRxObject { }
internal struct OdRxObjectPtr { }
internal struct OdBaseObjectPtr { }
internal struct OdRefCounter { }
internal struct OdError { }
internal struct OdError_FileNotFound { }
internal struct OdError_FileException { }
internal struct OdGsPageParams { }
internal struct OdGiRasterImage { }
internal struct OdRxRasterServices { }
internal struct OdPrcContextForPdfExport { }
internal struct OdNonCopyable { }
internal struct OdMutex { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct OdDbHostAppProgressMeter { }
internal struct ExHostAppServices { }
internal struct OdHatchPatternManager { }
internal struct OdDbDatabase { }
internal struct RxSystemServicesImpl { }
internal struct OdStreamBuf { }
internal struct OdBaseFileBuf { }
internal struct OdWrFileBuf { }
internal struct OdRdFileBuf { }
internal struct OdDbUndoController { }
internal struct OdDbUndoControllerRecord { }
internal struct ExUndoController { }
internal struct ExUndoControllerRecord { }
internal struct ExUndoControllerIterator { }
internal struct OdLyLayerFilter { }
internal enum OdCodePageId { }
internal enum OdResult { }
internal enum OdRxObjMod { }

// Arrays and smart pointers, under the names the code gives them.
internal struct dfd { internal struct Buffer { } }
internal struct der { internal struct Buffer { } }
internal struct dfn { internal struct Buffer { } }
internal struct dfo { internal struct Buffer { } }
internal struct djq { internal struct Buffer { } }
internal struct zd { }
internal struct zc { }
internal struct abc { }
internal struct abk { }
internal struct abv { }
internal struct aah { }
internal struct arp { }
internal struct ayr { }
internal struct bic { }
internal struct cnt { }
internal struct dfa { }
internal struct dff { }
internal struct dfg { }
internal struct dfi { }
internal struct dfj { }
internal struct dfk { }
internal struct dfl { }
internal struct dfm { }
internal struct diu { }
internal struct div { }
internal struct diw { }
internal struct djd { }
internal struct dje { }
internal struct djf { }
internal struct djg { }
internal struct wa { }
internal struct wn { }

// Tags of the placement forms of new and delete.
internal struct aa { internal struct __clr_placement_new_t { } }
internal struct ax { internal struct __clr_placement_new_t { } }
internal struct ec { internal struct __clr_placement_new_t { } }
internal struct fc { internal struct __clr_placement_new_t { } }
internal struct fs { internal struct __clr_placement_new_t { } }
internal struct ij { internal struct __clr_placement_new_t { } }
internal struct jc { internal struct __clr_placement_new_t { } }
internal struct kl { internal struct __clr_placement_new_t { } }
internal struct mx { internal struct __clr_placement_new_t { } }
internal struct oh { internal struct __clr_placement_new_t { } }
internal struct pr { internal struct __clr_placement_new_t { } }
internal struct qh { internal struct __clr_placement_new_t { } }
internal struct ru { internal struct __clr_placement_new_t { } }

namespace std
{
	internal struct cgw { }
	internal struct cgx { }
	internal struct cgy { }
	internal struct cgz { }
	internal struct chd { }
	internal struct dgh { }
	internal struct djc { }
	internal struct djh { }
	internal struct djj { }
	internal struct djl { }
	internal struct _Zero_then_variadic_args_t { }
}

namespace OdDb
{
	internal enum FilerSeekType { }
}

namespace OdPDF
{
	internal enum PDFFormatVersions { }
}

namespace PDF3D_ENUMS
{
	internal enum PRCCompressionLevel { }
}

namespace TD_DWF_EXPORT
{
	internal struct DwExportParams { }
	internal struct Dwf3dExportParams { }
	internal struct DwfPageData { }
	internal struct OdDwfExport { }
	internal struct DwfExportModule { }
}

namespace TD_DWF_IMPORT
{
	// Public: DWFImport.GetImpObj (protected internal) hands it out.
	public struct OdDwfImport { }
	internal struct OdDwfImportModule { }
}

namespace TD_STL_EXPORT
{
	internal struct STLModule { }
}

namespace TD_PDF_2D_EXPORT
{
	internal struct PDFExportParams { }
	internal struct PDFExportBaseParams { }
	internal struct PDFExportDocumentParams
	{
		internal enum PDF_A_mode { }
	}
	internal struct PDFExport2DParams
	{
		internal enum PDFExportFlags { }
		internal enum ExportHatchesType { }
		internal enum SearchableTextType { }
		internal enum ColorPolicy { }
	}
	internal struct PDFExport3DParams { }
	internal struct PRCExportParams
	{
		internal enum PRCSupport { }
	}
	internal struct PdfExportModule { }
	internal struct OdPdfExport { }
	internal struct Watermark { }
}
