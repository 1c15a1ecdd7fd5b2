// Stands in for the drawing toolkit's export enums (Teigha.Export_Import): the values 015's parameter classes and their callers name.
using System;

namespace Teigha.Export_Import
{
	/// <summary>
	/// The PDF flags word. kUseHLR, kASCIIHexEncoding and kExportHyperlinks are the bits that
	/// mPDFExportParams' own flag properties edit (7, 9, 10); the others take bits that neither those
	/// properties nor the 2D defaults use.
	/// </summary>
	[Flags]
	public enum PDFExportFlags
	{
		kUseHLR = 1 << 7,
		kASCIIHexEncoding = 1 << 9,
		kExportHyperlinks = 1 << 10,
		kEmbededTTF = 1 << 16,
		kExportBgColor = 1 << 17,
		kExportVisibleOnly = 1 << 18,
		kExportAllLayouts = 1 << 19
	}

	public enum PDFExportVersions
	{
		kVer_1_4 = 14,
		kVer_1_5 = 15,
		kPDFv1_5 = kVer_1_5
	}

	public enum PDF_A_mode
	{
	}

	/// <summary>Bitmap is the default, which GradientHatchesExportType stores as 0.</summary>
	public enum ExportHatchesType
	{
		Bitmap,
		kPdfPaths
	}

	public enum SearchableTextType
	{
	}

	public enum ColorPolicy
	{
		kNoPolicy
	}

	public enum PRCSupport
	{
	}

	public enum PRCCompressionLevel
	{
	}

	public enum DwfFormat
	{
		kSingle
	}

	/// <summary>A version's number is its value.</summary>
	public enum DwfVersion
	{
		kVersion_600 = 600
	}
}
