/*
 * Reads and writes fields of native DWF export, PDF 2D/3D export and PRC parameter structures at
 * fixed byte offsets, and manages the ref-counted arrays and smart-pointer holders that go with
 * them. A getter and its setter always share one offset, so both must change together if a layout
 * moves. Pointers are stored and read as 32-bit ints, so every offset here assumes 4-byte
 * pointers. Array helpers find a buffer's header 16 bytes before the data pointer, step through
 * 76-byte page-data elements, and pass each element to xcm for copying or to xdk for teardown.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Stores the flag as exactly 0 or 1 in the byte at offset 44, and the paired getter treats any
	/// nonzero byte as true. The same pattern repeats for each byte from 45 to 51 and for bytes 84
	/// and 85.
	/// </summary>
	internal static unsafe void xed(TD_DWF_EXPORT.DwExportParams* self, [MarshalAs(UnmanagedType.U1)] bool bFlag)
	{
		*((byte*)self + 44) = ((!bFlag) ? ((byte)0) : ((byte)1));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xee(TD_DWF_EXPORT.DwExportParams* self)
	{
		return ((sbyte*)self)[44] != 0;
	}

	internal static unsafe void xef(TD_DWF_EXPORT.DwExportParams* self, [MarshalAs(UnmanagedType.U1)] bool bFlag)
	{
		*((byte*)self + 45) = ((!bFlag) ? ((byte)0) : ((byte)1));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xeg(TD_DWF_EXPORT.DwExportParams* self)
	{
		return ((sbyte*)self)[45] != 0;
	}

	internal static unsafe void xeh(TD_DWF_EXPORT.DwExportParams* self, [MarshalAs(UnmanagedType.U1)] bool bFlag)
	{
		*((byte*)self + 46) = ((!bFlag) ? ((byte)0) : ((byte)1));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xei(TD_DWF_EXPORT.DwExportParams* self)
	{
		return ((sbyte*)self)[46] != 0;
	}

	internal static unsafe void xej(TD_DWF_EXPORT.DwExportParams* self, [MarshalAs(UnmanagedType.U1)] bool bFlag)
	{
		*((byte*)self + 47) = ((!bFlag) ? ((byte)0) : ((byte)1));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xek(TD_DWF_EXPORT.DwExportParams* self)
	{
		return ((sbyte*)self)[47] != 0;
	}

	internal static unsafe void xel(TD_DWF_EXPORT.DwExportParams* self, [MarshalAs(UnmanagedType.U1)] bool bFlag)
	{
		*((byte*)self + 48) = ((!bFlag) ? ((byte)0) : ((byte)1));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xem(TD_DWF_EXPORT.DwExportParams* self)
	{
		return ((sbyte*)self)[48] != 0;
	}

	internal static unsafe void xen(TD_DWF_EXPORT.DwExportParams* self, [MarshalAs(UnmanagedType.U1)] bool bFlag)
	{
		*((byte*)self + 49) = ((!bFlag) ? ((byte)0) : ((byte)1));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xeo(TD_DWF_EXPORT.DwExportParams* self)
	{
		return ((sbyte*)self)[49] != 0;
	}

	internal static unsafe void xep(TD_DWF_EXPORT.DwExportParams* self, [MarshalAs(UnmanagedType.U1)] bool bFlag)
	{
		*((byte*)self + 50) = ((!bFlag) ? ((byte)0) : ((byte)1));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xeq(TD_DWF_EXPORT.DwExportParams* self)
	{
		return ((sbyte*)self)[50] != 0;
	}

	internal static unsafe void xer(TD_DWF_EXPORT.DwExportParams* self, [MarshalAs(UnmanagedType.U1)] bool bFlag)
	{
		*((byte*)self + 51) = ((!bFlag) ? ((byte)0) : ((byte)1));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xes(TD_DWF_EXPORT.DwExportParams* self)
	{
		return ((sbyte*)self)[51] != 0;
	}

	/// <summary>
	/// The uint is written through an int cast at offset 56, so its bit pattern is kept and xeu
	/// casts it back to the same value. For example, 4294967295 is stored as -1 and read back as
	/// 4294967295.
	/// </summary>
	internal static unsafe void xet(TD_DWF_EXPORT.DwExportParams* self, uint uValue)
	{
		*(int*)((sbyte*)self + 56) = (int)uValue;
	}

	internal static unsafe uint xeu(TD_DWF_EXPORT.DwExportParams* self)
	{
		return (uint)(*(int*)((sbyte*)self + 56));
	}

	/// <summary>
	/// The ushort sits at offset 60, directly after the four-byte value at 56.
	/// </summary>
	internal static unsafe void xev(TD_DWF_EXPORT.DwExportParams* self, ushort uValue)
	{
		*(ushort*)((sbyte*)self + 60) = uValue;
	}

	internal static unsafe ushort xew(TD_DWF_EXPORT.DwExportParams* self)
	{
		return *(ushort*)((sbyte*)self + 60);
	}

	/// <summary>
	/// Each string setter passes rjm the address of an OdString slot inside the params together
	/// with the caller's string. The slots are at offsets 64, 68, 72 and 76, four bytes apart.
	/// </summary>
	internal static unsafe void xex(TD_DWF_EXPORT.DwExportParams* self, OdString* sPassword)
	{
		rjm((OdString*)((sbyte*)self + 64), sPassword);
	}

	internal static unsafe void xez(TD_DWF_EXPORT.DwExportParams* self, OdString* sPublisher)
	{
		rjm((OdString*)((sbyte*)self + 68), sPublisher);
	}

	internal static unsafe void xfb(TD_DWF_EXPORT.DwExportParams* self, OdString* sWideComments)
	{
		rjm((OdString*)((sbyte*)self + 72), sWideComments);
	}

	internal static unsafe void xfd(TD_DWF_EXPORT.DwExportParams* self, OdString* sSourceProductName)
	{
		rjm((OdString*)((sbyte*)self + 76), sSourceProductName);
	}

	/// <summary>
	/// Returns the address of the array holder embedded at offset 80, not a copy, so changes made
	/// through it alter the params themselves.
	/// </summary>
	internal static unsafe dfd* xff(TD_DWF_EXPORT.DwExportParams* self)
	{
		return (dfd*)((sbyte*)self + 80);
	}

	internal static unsafe void xfg(TD_DWF_EXPORT.DwExportParams* self, [MarshalAs(UnmanagedType.U1)] bool bFlag)
	{
		*((byte*)self + 84) = ((!bFlag) ? ((byte)0) : ((byte)1));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xfh(TD_DWF_EXPORT.DwExportParams* self)
	{
		return ((sbyte*)self)[84] != 0;
	}

	internal static unsafe void xfi(TD_DWF_EXPORT.DwExportParams* self, [MarshalAs(UnmanagedType.U1)] bool bFlag)
	{
		*((byte*)self + 85) = ((!bFlag) ? ((byte)0) : ((byte)1));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xfj(TD_DWF_EXPORT.DwExportParams* self)
	{
		return ((sbyte*)self)[85] != 0;
	}

	/// <summary>
	/// xdm always runs on the object. The 96-byte block is freed only when bit 0 of deleteFlags is
	/// set. With flags 0 the memory stays in place, and the same pointer is returned for the caller
	/// to handle.
	/// </summary>
	internal static unsafe void* xfk(TD_DWF_EXPORT.DwExportParams* self, uint deleteFlags)
	{
		xdm(self);
		if ((deleteFlags & 1) != 0)
		{
			delete(self, 96u);
		}
		return self;
	}

	internal static unsafe void xfl(dfd* self)
	{
		// The holder stores a pointer to its first element. The buffer header sits 16 bytes before
		// that pointer, and the header address is what xfs receives.
		xfs(*(int*)self - 16);
	}

	internal static unsafe void xfr(dfd.Buffer* self)
	{
		// The header is cast to OdRefCounter, so its counter lives at the very start of the
		// buffer.
		yid((OdRefCounter*)self);
	}

	internal static unsafe TD_DWF_EXPORT.DwfPageData* xfu(dfd.Buffer* self)
	{
		// Elements begin right after the 16-byte header (4 ints), which mirrors the minus 16 used
		// to reach the header from the data pointer.
		return (TD_DWF_EXPORT.DwfPageData*)((int*)self + 4);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xfv(dfd* self)
	{
		// True only when yic on the header yields 2 or more; a result of exactly 1 gives false.
		return yic(*(int*)self - 16) > 1;
	}

	internal static unsafe dfd.Buffer* xfw(dfd* self)
	{
		// xfw and aekx compute the same header address.
		return (dfd.Buffer*)(*(int*)self - 16);
	}

	internal static unsafe dfd.Buffer* aekx(dfd* self)
	{
		return (dfd.Buffer*)(*(int*)self - 16);
	}

	internal static unsafe void xgd(TD_DWF_EXPORT.DwfPageData* pElement, TD_DWF_EXPORT.DwfPageData* value)
	{
		xcm(pElement, value);
	}

	internal static unsafe void xge(TD_DWF_EXPORT.DwfPageData* pElement, TD_DWF_EXPORT.DwfPageData* value)
	{
		xcm(pElement, value);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool xgh()
	{
		// Returns a constant false, whatever the state.
		return false;
	}

	internal static unsafe void xgi(TD_DWF_EXPORT.DwfPageData* objects, uint numObjects)
	{
		// This check is needed because the loop decrements before it tests. Entering with 0 would
		// wrap numObjects to 4294967295.
		if (numObjects == 0)
		{
			return;
		}
		// Starts one element past the end and walks backward, so elements reach xdk in reverse
		// order. For 3 elements the pointer visits byte offsets 152, 76, then 0.
		TD_DWF_EXPORT.DwfPageData* ptr = (TD_DWF_EXPORT.DwfPageData*)((byte*)objects + numObjects * 76);
		while (true)
		{
			numObjects--;
			// Moving 19 ints back is 76 bytes, the size of one page-data element.
			ptr = (TD_DWF_EXPORT.DwfPageData*)((int*)ptr - 19);
			xdk(ptr);
			if (numObjects == 0)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Copies pairs in ascending order, passing each destination/source pair to xcm and moving both
	/// pointers forward 76 bytes. Zero elements returns at once, for the same wrap-around reason as
	/// in xgi.
	/// </summary>
	internal static unsafe void xgj(TD_DWF_EXPORT.DwfPageData* pDestination, TD_DWF_EXPORT.DwfPageData* pSource, uint numElements)
	{
		if (numElements == 0)
		{
			return;
		}
		do
		{
			numElements--;
			xcm(pDestination, pSource);
			pDestination = (TD_DWF_EXPORT.DwfPageData*)((int*)pDestination + 19);
			pSource = (TD_DWF_EXPORT.DwfPageData*)((int*)pSource + 19);
		}
		while (numElements != 0);
	}

	internal static unsafe void xgk(TD_DWF_EXPORT.DwfPageData* pObject)
	{
		xdk(pObject);
	}

	/// <summary>
	/// Follows the same deleting pattern as xfk, but calls xdk and frees 76 bytes, one element's
	/// size.
	/// </summary>
	internal static unsafe void* xgl(TD_DWF_EXPORT.DwfPageData* self, uint deleteFlags)
	{
		xdk(self);
		if ((deleteFlags & 1) != 0)
		{
			delete(self, 76u);
		}
		return self;
	}

	/// <summary>
	/// Returns its argument unchanged; xgn does the same.
	/// </summary>
	internal static unsafe TD_DWF_EXPORT.DwfPageData* xgm(TD_DWF_EXPORT.DwfPageData* _Val)
	{
		return _Val;
	}

	internal static unsafe TD_DWF_EXPORT.DwfPageData* xgn(TD_DWF_EXPORT.DwfPageData* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Does the same forward copy as xgj, but the for loop already handles a len of 0 without a
	/// separate check.
	/// </summary>
	internal static unsafe void xgo(dfd* self, TD_DWF_EXPORT.DwfPageData* dest, TD_DWF_EXPORT.DwfPageData* source, uint len)
	{
		TD_DWF_EXPORT.DwfPageData* ptr = source;
		for (uint num = len; num != 0; num--)
		{
			xcm(dest, ptr);
			dest = (TD_DWF_EXPORT.DwfPageData*)((int*)dest + 19);
			ptr = (TD_DWF_EXPORT.DwfPageData*)((int*)ptr + 19);
		}
	}

	internal static unsafe void xgp(TD_DWF_EXPORT.DwfPageData* pDestination, TD_DWF_EXPORT.DwfPageData* pSource, uint numElements)
	{
		if (numElements == 0)
		{
			return;
		}
		do
		{
			numElements--;
			xcm(pDestination, pSource);
			pDestination = (TD_DWF_EXPORT.DwfPageData*)((int*)pDestination + 19);
			pSource = (TD_DWF_EXPORT.DwfPageData*)((int*)pSource + 19);
		}
		while (numElements != 0);
	}

	/// <summary>
	/// Size and tag are ignored and the given address is returned, so nothing is allocated. The
	/// matching delete overloads do nothing.
	/// </summary>
	internal static unsafe void* @new(uint size, void* _Where, aa.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal static unsafe void delete(void* pointer, void* where, aa.__clr_placement_new_t tag)
	{
	}

	internal static unsafe TD_DWF_IMPORT.OdDwfImportModule* xgr(dfg* self)
	{
		// Returns the pointer held in the holder's first four bytes as it is, so an empty holder
		// yields null.
		return (TD_DWF_IMPORT.OdDwfImportModule*)(*(int*)self);
	}

	/// <summary>
	/// The holder is zeroed before xgy runs, so xgy starts from an empty holder rather than from
	/// leftover bytes. The raw pointer is read from pObject's first four bytes and passed on as an
	/// int.
	/// </summary>
	internal static unsafe dfg* xgt(dfg* self, OdBaseObjectPtr* pObject)
	{
		*(int*)self = 0;
		xgy(self, *(int*)pObject);
		return self;
	}

	internal static unsafe TD_DWF_IMPORT.OdDwfImport* xgu(dff* self)
	{
		return (TD_DWF_IMPORT.OdDwfImport*)(*(int*)self);
	}

	internal static unsafe void* @new(uint size, void* _Where, ij.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal static unsafe void* xhb(TD_DWF_EXPORT.ImageResource* self, uint deleteFlags)
	{
		// The object begins with an OdString, so the object pointer goes straight to yhb. The
		// block freed is 16 bytes.
		yhb((OdString*)self);
		if ((deleteFlags & 1) != 0)
		{
			delete(self, 16u);
		}
		return self;
	}

	internal static unsafe void* @new(uint size, void* _Where, mx.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal static unsafe TD_DWF_EXPORT.DwfPageData* xhd(dfd* self, uint index)
	{
		// xhe receives the index and xgc receives the holder before the address is formed. The
		// data pointer is read only after both calls, so any change they make to it is picked up.
		// The result is data plus index*76; for example, index 2 gives data + 152.
		xhe(self, index);
		xgc(self);
		return (TD_DWF_EXPORT.DwfPageData*)((int)(index * 76) + *(int*)self);
	}

	internal static unsafe void* @new(uint size, void* _Where, fc.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal static unsafe void delete(void* pointer, void* where, fc.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// The support flags go in the int at byte 8, the same slot that xjo reads.
	/// </summary>
	internal static unsafe void xhk(TD_PDF_2D_EXPORT.PRCExportParams* self, TD_PDF_2D_EXPORT.PRCExportParams.PRCSupport flags)
	{
		*(int*)((int*)self + 2) = (int)flags;
	}

	internal static unsafe void xhn(TD_PDF_2D_EXPORT.PRCExportParams* self)
	{
		// The member at byte offset 24 (6 ints) goes first through xhj and then through xhg.
		TD_PDF_2D_EXPORT.PRCExportParams* ptr = (TD_PDF_2D_EXPORT.PRCExportParams*)((int*)self + 6);
		xhj(ptr);
		xhg((TD_PDF_2D_EXPORT.PDFExportBaseParams*)ptr);
	}

	/// <summary>
	/// Writes the default for every field. The dpi values are 72 at byte 16, 600 at byte 18, and
	/// 400 at bytes 20 and 22. Both 400 values lie inside the 72..600 range that xll and xln check
	/// against byte 18. The value 2822 at byte 32 is the initial set of export flags that xky reads
	/// back.
	/// </summary>
	internal static unsafe void xhq(TD_PDF_2D_EXPORT.PDFExport2DParams* self)
	{
		*(int*)((sbyte*)self + 8) = 16777215;
		*(int*)((sbyte*)self + 12) = 0;
		*(int*)((sbyte*)self + 32) = 2822;
		*(ushort*)((sbyte*)self + 16) = 72;
		*(int*)((sbyte*)self + 24) = 0;
		*(int*)((sbyte*)self + 28) = 0;
		*(ushort*)((sbyte*)self + 18) = 600;
		*(ushort*)((sbyte*)self + 20) = 400;
		*(ushort*)((sbyte*)self + 22) = 400;
		*(int*)((sbyte*)self + 36) = 0;
		*(int*)((sbyte*)self + 40) = 0;
		*((sbyte*)self + 44) = 1;
		*((sbyte*)self + 45) = 0;
		*((sbyte*)self + 46) = 0;
		*(ushort*)((sbyte*)self + 48) = 50;
		*((sbyte*)self + 53) = 0;
		*(ushort*)((sbyte*)self + 80) = 0;
		*((sbyte*)self + 54) = 1;
		*((sbyte*)self + 55) = 0;
		*((sbyte*)self + 56) = 0;
		*(int*)((sbyte*)self + 60) = 0;
		*((sbyte*)self + 50) = 0;
		*((sbyte*)self + 64) = 0;
		*((sbyte*)self + 65) = 0;
		*((sbyte*)self + 68) = 0;
		*((sbyte*)self + 69) = 0;
		*((sbyte*)self + 66) = 0;
		*((sbyte*)self + 67) = 0;
		*((sbyte*)self + 70) = 0;
		*(int*)((sbyte*)self + 76) = 0;
		*((sbyte*)self + 51) = 0;
		*((sbyte*)self + 52) = 0;
	}

	internal static unsafe void xhs(TD_PDF_2D_EXPORT.PDFExport2DParams* self)
	{
		// The member at byte 84 goes first through xho and then through xhg.
		TD_PDF_2D_EXPORT.PDFExport2DParams* ptr = (TD_PDF_2D_EXPORT.PDFExport2DParams*)((sbyte*)self + 84);
		xho(ptr);
		xhg((TD_PDF_2D_EXPORT.PDFExportBaseParams*)ptr);
	}

	internal static unsafe TD_STL_EXPORT.STLModule* xht(dfi* self)
	{
		return (TD_STL_EXPORT.STLModule*)(*(int*)self);
	}

	internal static unsafe dfi* xhv(dfi* self, OdRxObject* pObject)
	{
		*(int*)self = 0;
		// Unlike the other holder constructors, this one passes xiu the object pointer itself
		// rather than the value read from it.
		xiu(self, pObject);
		return self;
	}

	internal static unsafe TD_DWF_EXPORT.OdDwfExport* xhw(dfj* self)
	{
		return (TD_DWF_EXPORT.OdDwfExport*)(*(int*)self);
	}

	internal static unsafe TD_DWF_EXPORT.DwfExportModule* xhy(dfk* self)
	{
		return (TD_DWF_EXPORT.DwfExportModule*)(*(int*)self);
	}

	internal static unsafe dfk* xia(dfk* self, OdBaseObjectPtr* pObject)
	{
		*(int*)self = 0;
		xix(self, *(int*)pObject);
		return self;
	}

	internal static unsafe TD_PDF_2D_EXPORT.PdfExportModule* xib(dfl* self)
	{
		return (TD_PDF_2D_EXPORT.PdfExportModule*)(*(int*)self);
	}

	internal static unsafe dfl* xid(dfl* self, OdBaseObjectPtr* pObject)
	{
		*(int*)self = 0;
		xiz(self, *(int*)pObject);
		return self;
	}

	internal static unsafe TD_PDF_2D_EXPORT.OdPdfExport* xie(dfm* self)
	{
		return (TD_PDF_2D_EXPORT.OdPdfExport*)(*(int*)self);
	}

	internal static unsafe OdRxRasterServices* xig(dfa* self)
	{
		return (OdRxRasterServices*)(*(int*)self);
	}

	internal static unsafe OdRxRasterServices* xih(dfa* self)
	{
		return (OdRxRasterServices*)(*(int*)self);
	}

	internal static unsafe dfa* xij(dfa* self, OdBaseObjectPtr* pObject)
	{
		*(int*)self = 0;
		xjc(self, *(int*)pObject);
		return self;
	}

	internal static unsafe dfo* xik(dfo* self, dfo* source)
	{
		// The source's header goes through yid before self's old header goes through xiq, and only
		// after that is the data pointer copied. Keeping this order matters when self and source
		// share one buffer, because xiq then runs on it only after yid has.
		yid((OdRefCounter*)(*(int*)source - 16));
		xiq(*(int*)self - 16);
		*(int*)self = *(int*)source;
		return self;
	}

	internal static unsafe void xil(dfo* self)
	{
		// Passes only the header to xiq; the data pointer stays in the holder unchanged.
		xiq(*(int*)self - 16);
	}

	internal static unsafe OdGiRasterImage* xio(abc* self)
	{
		return (OdGiRasterImage*)(*(int*)self);
	}

	internal static unsafe abc* krg(abc* self, OdRxObjectPtr* pObject)
	{
		*(int*)self = 0;
		xjf(self, *(int*)pObject);
		return self;
	}

	internal static unsafe zc* aekj(zc* self, zc* source)
	{
		// Follows the same assignment order as xik, but self's old header goes to mpt.
		yid((OdRefCounter*)(*(int*)source - 16));
		mpt(*(int*)self - 16);
		*(int*)self = *(int*)source;
		return self;
	}

	internal static unsafe void xip(dfo.Buffer* self)
	{
		yid((OdRefCounter*)self);
	}

	internal static unsafe arp* xis(dfo.Buffer* self)
	{
		// Elements of this array start 16 bytes past the header.
		return (arp*)((int*)self + 4);
	}

	internal static unsafe dfo.Buffer* xjd(dfo* self)
	{
		return (dfo.Buffer*)(*(int*)self - 16);
	}

	internal static unsafe dfo.Buffer* aeky(dfo* self)
	{
		return (dfo.Buffer*)(*(int*)self - 16);
	}

	/// <summary>
	/// Uses the same reverse walk as xgi, but with 4-byte elements, each passed to xji. A count of
	/// 0 returns at once to avoid the wrap-around.
	/// </summary>
	internal static unsafe void xjh(arp* objects, uint numObjects)
	{
		if (numObjects == 0)
		{
			return;
		}
		arp* ptr = (arp*)((byte*)objects + numObjects * 4);
		while (true)
		{
			numObjects--;
			ptr = (arp*)((int*)ptr - 1);
			xji(ptr);
			if (numObjects == 0)
			{
				break;
			}
		}
	}

	internal static unsafe void* @new(uint size, void* _Where, ax.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal static unsafe void delete(void* pointer, void* where, ax.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// Only the address is stored, in the int at byte 4, which xjm reads back. Nothing here changes
	/// any count on pDb.
	/// </summary>
	internal static unsafe void xjl(TD_PDF_2D_EXPORT.PDFExportBaseParams* self, OdRxObject* pDb)
	{
		*(int*)((int*)self + 1) = (int)pDb;
	}

	internal static unsafe OdRxObject* xjm(TD_PDF_2D_EXPORT.PDFExportBaseParams* self)
	{
		return (OdRxObject*)(*(int*)((int*)self + 1));
	}

	internal static unsafe zd* xjn(TD_PDF_2D_EXPORT.PDFExportBaseParams* self)
	{
		// Returns the address of the member at byte 12, not its value.
		return (zd*)((int*)self + 3);
	}

	internal static unsafe TD_PDF_2D_EXPORT.PRCExportParams.PRCSupport xjo(TD_PDF_2D_EXPORT.PRCExportParams* self)
	{
		return *(TD_PDF_2D_EXPORT.PRCExportParams.PRCSupport*)((int*)self + 2);
	}

	internal static unsafe OdPrcContextForPdfExport* xjp(TD_PDF_2D_EXPORT.PRCExportParams* self)
	{
		// Reads the raw pointer in the slot at byte 16. xjq writes that same slot through ktv
		// rather than directly.
		return (OdPrcContextForPdfExport*)(*(int*)((int*)self + 4));
	}

	internal static unsafe void xjq(TD_PDF_2D_EXPORT.PRCExportParams* self, OdRxObject* pContext)
	{
		ktv((OdRxObjectPtr*)((int*)self + 4), pContext);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xjr(TD_PDF_2D_EXPORT.PRCExportParams* self, PDF3D_ENUMS.PRCCompressionLevel* compressionLev)
	{
		// The int at byte 12 packs the settings: bits 0-1 hold the compression level, bit 2 (value
		// 4) turns on B-rep compression, and bit 3 (value 8) turns on tessellation compression.
		// The level is written out only when bit 2 is set. For example, a field of 6 gives level 2
		// and true, while a field of 2 gives false and leaves compressionLev untouched.
		uint num = (uint)(*(int*)((int*)self + 3));
		if ((num & 4) != 0)
		{
			*(int*)compressionLev = (int)num & 3;
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xjs(TD_PDF_2D_EXPORT.PRCExportParams* self)
	{
		// Tests bit 3, the tessellation compression bit.
		return ((uint)(*(int*)((int*)self + 3)) >>> 3 & 1) != 0;
	}

	internal static unsafe void xjt(TD_PDF_2D_EXPORT.PRCExportParams* self, PDF3D_ENUMS.PRCCompressionLevel compressionLevel, [MarshalAs(UnmanagedType.U1)] bool bCompressBrep, [MarshalAs(UnmanagedType.U1)] bool bCompressTessellation)
	{
		// With both options off, only bits 2 and 3 are cleared (-13 is ~12), so the stored level
		// survives; for example, 14 becomes 2. Otherwise the whole field is first overwritten with
		// the level. Bit 2 is then set or cleared (-5 is ~4), and bit 3 is set or cleared (-9 is
		// ~8). For level 1 with only tessellation on, the field goes 1, then 1, then 9.
		if (!bCompressBrep && !bCompressTessellation)
		{
			*(int*)((int*)self + 3) &= -13;
			return;
		}
		*(int*)((int*)self + 3) = (int)compressionLevel;
		if (bCompressBrep)
		{
			*(int*)((int*)self + 3) = (int)compressionLevel | 4;
		}
		else
		{
			*(int*)((int*)self + 3) = (int)compressionLevel & -5;
		}
		if (bCompressTessellation)
		{
			*(int*)((int*)self + 3) |= 8;
		}
		else
		{
			*(int*)((int*)self + 3) &= -9;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xju(TD_PDF_2D_EXPORT.PDFExport3DParams* self)
	{
		// The byte at 24 says whether the background value at byte 28 is in use.
		return ((sbyte*)self)[24] != 0;
	}

	internal static unsafe uint xjv(TD_PDF_2D_EXPORT.PDFExport3DParams* self)
	{
		return (uint)(*(int*)((sbyte*)self + 28));
	}

	/// <summary>
	/// Setting a background also turns the in-use flag on.
	/// </summary>
	internal static unsafe void xjw(TD_PDF_2D_EXPORT.PDFExport3DParams* self, uint bacgr)
	{
		*((sbyte*)self + 24) = 1;
		*(int*)((sbyte*)self + 28) = (int)bacgr;
	}

	/// <summary>
	/// Clears only the flag. The value at byte 28 stays, and xjv still returns it.
	/// </summary>
	internal static unsafe void xjx(TD_PDF_2D_EXPORT.PDFExport3DParams* self)
	{
		*((sbyte*)self + 24) = 0;
	}

	/// <summary>
	/// Resets the 3D fields: the flag goes off, the background becomes 16777215, and byte 32
	/// becomes 0.
	/// </summary>
	internal static unsafe void xjz(TD_PDF_2D_EXPORT.PDFExport3DParams* self)
	{
		*((sbyte*)self + 24) = 0;
		*(int*)((sbyte*)self + 28) = 16777215;
		*(int*)((sbyte*)self + 32) = 0;
	}

	internal static unsafe void xkb(TD_PDF_2D_EXPORT.PDFExport3DParams* self)
	{
		// xhj receives the address 12 bytes before self.
		xhj((TD_PDF_2D_EXPORT.PRCExportParams*)((sbyte*)self - 12));
	}

	internal static unsafe void xkc(TD_PDF_2D_EXPORT.PDFExport3DParams* self)
	{
		// For the member at byte 36, xhj gets the address 12 bytes before it (byte 24 of self),
		// and then xhg gets the member itself.
		TD_PDF_2D_EXPORT.PDFExport3DParams* ptr = (TD_PDF_2D_EXPORT.PDFExport3DParams*)((sbyte*)self + 36);
		TD_PDF_2D_EXPORT.PDFExport3DParams* ptr2 = ptr;
		xhj((TD_PDF_2D_EXPORT.PRCExportParams*)((sbyte*)ptr2 - 12));
		xhg((TD_PDF_2D_EXPORT.PDFExportBaseParams*)ptr);
	}

	/// <summary>
	/// The format version is kept in the int at byte 4.
	/// </summary>
	internal static unsafe void xke(TD_PDF_2D_EXPORT.PDFExportDocumentParams* self, OdPDF.PDFFormatVersions version)
	{
		*(int*)((int*)self + 1) = (int)version;
	}

	internal static unsafe OdPDF.PDFFormatVersions xkf(TD_PDF_2D_EXPORT.PDFExportDocumentParams* self)
	{
		return (OdPDF.PDFFormatVersions)(*(int*)((int*)self + 1));
	}

	/// <summary>
	/// The PDF/A mode is kept in the int at byte 36 (9 ints in).
	/// </summary>
	internal static unsafe void xkg(TD_PDF_2D_EXPORT.PDFExportDocumentParams* self, TD_PDF_2D_EXPORT.PDFExportDocumentParams.PDF_A_mode mode)
	{
		*(int*)((int*)self + 9) = (int)mode;
	}

	internal static unsafe TD_PDF_2D_EXPORT.PDFExportDocumentParams.PDF_A_mode xkh(TD_PDF_2D_EXPORT.PDFExportDocumentParams* self)
	{
		return *(TD_PDF_2D_EXPORT.PDFExportDocumentParams.PDF_A_mode*)((int*)self + 9);
	}

	internal static unsafe der* xki(TD_PDF_2D_EXPORT.PDFExportDocumentParams* self)
	{
		// Returns the address of the member at byte 8.
		return (der*)((int*)self + 2);
	}

	internal static unsafe void xkj(TD_PDF_2D_EXPORT.PDFExportDocumentParams* self, OdString* sTitle)
	{
		// The document string slots sit at bytes 12 through 32, four bytes apart, and each is set
		// through rjm.
		rjm((OdString*)((int*)self + 3), sTitle);
	}

	internal static unsafe void xkl(TD_PDF_2D_EXPORT.PDFExportDocumentParams* self, OdString* sAuthor)
	{
		rjm((OdString*)((int*)self + 4), sAuthor);
	}

	internal static unsafe void xkn(TD_PDF_2D_EXPORT.PDFExportDocumentParams* self, OdString* sSubject)
	{
		rjm((OdString*)((int*)self + 5), sSubject);
	}

	internal static unsafe void xkp(TD_PDF_2D_EXPORT.PDFExportDocumentParams* self, OdString* sKeywords)
	{
		rjm((OdString*)((int*)self + 6), sKeywords);
	}

	internal static unsafe void xkr(TD_PDF_2D_EXPORT.PDFExportDocumentParams* self, OdString* sCreator)
	{
		rjm((OdString*)((int*)self + 7), sCreator);
	}

	internal static unsafe void xkt(TD_PDF_2D_EXPORT.PDFExportDocumentParams* self, OdString* sProducer)
	{
		rjm((OdString*)((int*)self + 8), sProducer);
	}

	/// <summary>
	/// Overwrites the whole flag set at byte 32, including the default of 2822 set by xhq.
	/// </summary>
	internal static unsafe void xkx(TD_PDF_2D_EXPORT.PDFExport2DParams* self, TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags flags)
	{
		*(int*)((sbyte*)self + 32) = (int)flags;
	}

	internal static unsafe TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags xky(TD_PDF_2D_EXPORT.PDFExport2DParams* self)
	{
		return (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((sbyte*)self + 32));
	}

	internal static unsafe void xkz(TD_PDF_2D_EXPORT.PDFExport2DParams* self, TD_PDF_2D_EXPORT.PDFExport2DParams.SearchableTextType type)
	{
		*(int*)((sbyte*)self + 36) = (int)type;
	}

	internal static unsafe TD_PDF_2D_EXPORT.PDFExport2DParams.SearchableTextType xla(TD_PDF_2D_EXPORT.PDFExport2DParams* self)
	{
		return (TD_PDF_2D_EXPORT.PDFExport2DParams.SearchableTextType)(*(int*)((sbyte*)self + 36));
	}

	internal static unsafe void xlb(TD_PDF_2D_EXPORT.PDFExport2DParams* self, TD_PDF_2D_EXPORT.PDFExport2DParams.ColorPolicy policy)
	{
		*(int*)((sbyte*)self + 40) = (int)policy;
	}

	internal static unsafe TD_PDF_2D_EXPORT.PDFExport2DParams.ColorPolicy xlc(TD_PDF_2D_EXPORT.PDFExport2DParams* self)
	{
		return (TD_PDF_2D_EXPORT.PDFExport2DParams.ColorPolicy)(*(int*)((sbyte*)self + 40));
	}

	/// <summary>
	/// The background is stored at byte 8, the same slot that xhq sets to 16777215.
	/// </summary>
	internal static unsafe void xld(TD_PDF_2D_EXPORT.PDFExport2DParams* self, uint background)
	{
		*(int*)((sbyte*)self + 8) = (int)background;
	}

	internal static unsafe uint xle(TD_PDF_2D_EXPORT.PDFExport2DParams* self)
	{
		return (uint)(*(int*)((sbyte*)self + 8));
	}

	/// <summary>
	/// Only the address is stored; the palette is not copied. The array must therefore stay valid
	/// for as long as the params may read it.
	/// </summary>
	internal static unsafe void xlf(TD_PDF_2D_EXPORT.PDFExport2DParams* self, uint* pPalette)
	{
		*(int*)((sbyte*)self + 12) = (int)pPalette;
	}

	internal static unsafe uint* xlg(TD_PDF_2D_EXPORT.PDFExport2DParams* self)
	{
		return (uint*)(*(int*)((sbyte*)self + 12));
	}

	internal static unsafe void xlh(TD_PDF_2D_EXPORT.PDFExport2DParams* self, ushort dpi)
	{
		// Adding 65464 as a ushort is the same as subtracting 72 modulo 65536, so the test accepts
		// dpi from 72 to 40000. For example, 72 gives 0 and 40000 gives 39928, while 71 wraps to
		// 65535 and is rejected. Out-of-range values are ignored without any signal.
		if ((ushort)(dpi + 65464) <= 39928u)
		{
			*(ushort*)((sbyte*)self + 18) = dpi;
		}
	}

	internal static unsafe ushort xli(TD_PDF_2D_EXPORT.PDFExport2DParams* self)
	{
		return *(ushort*)((sbyte*)self + 18);
	}

	/// <summary>
	/// Unlike the neighbouring setters, this one applies no range check.
	/// </summary>
	internal static unsafe void xlj(TD_PDF_2D_EXPORT.PDFExport2DParams* self, ushort dpi)
	{
		*(ushort*)((sbyte*)self + 16) = dpi;
	}

	internal static unsafe ushort xlk(TD_PDF_2D_EXPORT.PDFExport2DParams* self)
	{
		return *(ushort*)((sbyte*)self + 16);
	}

	internal static unsafe void xll(TD_PDF_2D_EXPORT.PDFExport2DParams* self, ushort dpi)
	{
		// Accepts values only from 72 up to the current value at byte 18, so that limit must be
		// set first. With the default of 600, a request for 700 is ignored. Lowering the limit
		// later does not adjust values already stored at bytes 20 and 22.
		if (dpi >= 72u && (uint)dpi <= (uint)(*(ushort*)((sbyte*)self + 18)))
		{
			*(ushort*)((sbyte*)self + 20) = dpi;
		}
	}

	internal static unsafe ushort xlm(TD_PDF_2D_EXPORT.PDFExport2DParams* self)
	{
		return *(ushort*)((sbyte*)self + 20);
	}

	internal static unsafe void xln(TD_PDF_2D_EXPORT.PDFExport2DParams* self, ushort dpi)
	{
		// Applies the same 72-to-limit check as xll, here for byte 22.
		if (dpi >= 72u && (uint)dpi <= (uint)(*(ushort*)((sbyte*)self + 18)))
		{
			*(ushort*)((sbyte*)self + 22) = dpi;
		}
	}

	internal static unsafe ushort xlo(TD_PDF_2D_EXPORT.PDFExport2DParams* self)
	{
		return *(ushort*)((sbyte*)self + 22);
	}

	/// <summary>
	/// Stores the type as it is at byte 24.
	/// </summary>
	internal static unsafe void xlp(TD_PDF_2D_EXPORT.PDFExport2DParams* self, TD_PDF_2D_EXPORT.PDFExport2DParams.ExportHatchesType type)
	{
		*(int*)((sbyte*)self + 24) = (int)type;
	}

	internal static unsafe TD_PDF_2D_EXPORT.PDFExport2DParams.ExportHatchesType xlq(TD_PDF_2D_EXPORT.PDFExport2DParams* self)
	{
		return (TD_PDF_2D_EXPORT.PDFExport2DParams.ExportHatchesType)(*(int*)((sbyte*)self + 24));
	}

	internal static unsafe void xlr(TD_PDF_2D_EXPORT.PDFExport2DParams* self, TD_PDF_2D_EXPORT.PDFExport2DParams.ExportHatchesType type)
	{
		// Stores 1 at byte 28 for any nonzero type and 0 for the default, not the type itself.
		int num = (type != default(TD_PDF_2D_EXPORT.PDFExport2DParams.ExportHatchesType)) ? 1 : 0;
		*(int*)((sbyte*)self + 28) = num;
	}
}
