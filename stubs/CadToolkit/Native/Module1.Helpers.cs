// Stands in for the native helpers that 015's Module1 and wrappers call and that exist nowhere: the plainest work their callers need, under the names they call.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	// Blocks: allocated from and freed to the process heap.
	internal static unsafe void* lda(uint size)
	{
		return Marshal.AllocHGlobal((IntPtr)size).ToPointer();
	}

	internal static unsafe void* @new(uint size)
	{
		return Marshal.AllocHGlobal((IntPtr)size).ToPointer();
	}

	internal static unsafe void* nia(uint size)
	{
		return Marshal.AllocHGlobal((IntPtr)size).ToPointer();
	}

	/// <summary>An array buffer: only its zeroed 16-byte header, holding nothing.</summary>
	internal static unsafe void* kss(uint physicalLength, int growLength)
	{
		return Teigha.Runtime.NativeBlock.Allocate(16).ToPointer();
	}

	internal static unsafe void delete(void* pointer, uint size)
	{
		Marshal.FreeHGlobal((IntPtr)pointer);
	}

	internal static unsafe void odrxFree(void* p)
	{
		Marshal.FreeHGlobal((IntPtr)p);
	}

	internal static void ktl()
	{
		throw new ArgumentOutOfRangeException();
	}

	// Strings: assigning copies the string; reading gives a native copy of its characters.
	internal static unsafe void rjm(OdString* self, OdString* source)
	{
		*self = *source;
	}

	internal static unsafe void rjm(OdString* self, ushort* chars)
	{
		*self = OdString.Of(new string((char*)chars));
	}

	internal static unsafe ushort* kjy(OdString* self)
	{
		return (ushort*)Marshal.StringToHGlobalUni(self->Value).ToPointer();
	}

	internal static unsafe sbyte* aeak(OdString* self)
	{
		return (sbyte*)Marshal.StringToHGlobalAnsi(self->Value).ToPointer();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xoo(OdString* self)
	{
		return true;
	}

	internal static unsafe void yhb(OdString* self)
	{
	}

	internal static unsafe void aear(OdString* self)
	{
	}

	// Native arrays (pages, page parameters, fonts): not rebuilt, so each is an empty sequence.
	internal static unsafe TD_DWF_EXPORT.DwfPageData* xfq(dfd* self)
	{
		return null;
	}

	internal static unsafe TD_DWF_EXPORT.DwfPageData* xfp(dfd* self)
	{
		return null;
	}

	internal static unsafe void xfo(dfd* self, TD_DWF_EXPORT.DwfPageData* value)
	{
	}

	internal static unsafe OdGsPageParams* wxm(der* self)
	{
		return null;
	}

	internal static unsafe OdGsPageParams* wxl(der* self)
	{
		return null;
	}

	internal static unsafe void wxf(der* self, OdGsPageParams* value)
	{
	}

	internal static unsafe OdString* uwh(zd* self)
	{
		return null;
	}

	internal static unsafe OdString* uwg(zd* self)
	{
		return null;
	}

	internal static unsafe void xhe(dfd* self, uint index)
	{
	}

	internal static unsafe void xgc(dfd* self)
	{
	}

	internal static unsafe void xsi(std.cgw* self, int where, abv* value)
	{
	}

	internal static unsafe void xqz(std.cgw* self)
	{
	}

	/// <summary>Copies one 76-byte page record over another.</summary>
	internal static unsafe void xcm(TD_DWF_EXPORT.DwfPageData* self, TD_DWF_EXPORT.DwfPageData* source)
	{
		Buffer.MemoryCopy(source, self, 76, 76);
	}

	// Object pointers: assigning stores the pointer in the record's four bytes.
	internal static unsafe void ktv(OdRxObjectPtr* self, OdRxObject* pObject)
	{
		*(int*)self = (int)pObject;
	}

	internal static unsafe void xiu(dfi* self, OdRxObject* pObject)
	{
		*(int*)self = (int)pObject;
	}

	internal static unsafe void xgy(dfg* self, int pObject)
	{
		*(int*)self = pObject;
	}

	internal static unsafe void xix(dfk* self, int pObject)
	{
		*(int*)self = pObject;
	}

	internal static unsafe void xiz(dfl* self, int pObject)
	{
		*(int*)self = pObject;
	}

	internal static unsafe void xjc(dfa* self, int pObject)
	{
		*(int*)self = pObject;
	}

	internal static unsafe void xjf(abc* self, int pObject)
	{
		*(int*)self = pObject;
	}

	internal static unsafe void xny(bic* self, int pObject)
	{
		*(int*)self = pObject;
	}

	internal static unsafe void xob(abk* self, int pObject)
	{
		*(int*)self = pObject;
	}

	internal static unsafe void xpk(diw* self, int pObject)
	{
		*(int*)self = pObject;
	}

	internal static unsafe void xrw(wa* self, int pObject)
	{
		*(int*)self = pObject;
	}

	internal static unsafe void rqg(wn* self, int pObject)
	{
		*(int*)self = pObject;
	}

	// Reference counts: a stand-in block has one holder.
	internal static unsafe int yic(OdRefCounter* self)
	{
		return 1;
	}

	internal static int yic(int self)
	{
		return 1;
	}

	internal static unsafe void yid(OdRefCounter* self)
	{
	}

	internal static void xiq(int self)
	{
	}

	internal static void mpt(int self)
	{
	}

	internal static void xfs(int self)
	{
	}

	// Destroying and releasing: the stand-in's records own nothing native, so there is nothing to do.
	internal static unsafe void yig(OdRxObject* self)
	{
	}

	internal static unsafe void yjh(OdError* self)
	{
	}

	internal static unsafe void yhe(OdError* self, OdError* source)
	{
	}

	internal static unsafe void xdk(TD_DWF_EXPORT.DwfPageData* self)
	{
	}

	internal static unsafe void xdm(TD_DWF_EXPORT.DwExportParams* self)
	{
	}

	internal static unsafe void xhg(TD_PDF_2D_EXPORT.PDFExportBaseParams* self)
	{
	}

	internal static unsafe void xhj(TD_PDF_2D_EXPORT.PRCExportParams* self)
	{
	}

	internal static unsafe void xho(TD_PDF_2D_EXPORT.PDFExport2DParams* self)
	{
	}

	internal static unsafe void xme(TD_PDF_2D_EXPORT.PDFExportParams* self)
	{
	}

	internal static unsafe void xmq(dfn.Buffer* self)
	{
	}

	internal static unsafe void xmx(TD_PDF_2D_EXPORT.Watermark* self, uint deleteFlags)
	{
	}

	internal static unsafe void wxq(der.Buffer* self)
	{
	}

	internal static unsafe void xji(arp* self)
	{
	}

	internal static unsafe void xxl(ayr* self)
	{
	}

	internal static unsafe void xpw(ExUndoController* self)
	{
	}

	// File buffers: not rebuilt; nothing is read or written.
	internal static unsafe void xvd(OdBaseFileBuf* self, void* buffer, uint numBytes)
	{
	}

	internal static unsafe void xvb(OdBaseFileBuf* self, void* buffer, uint numBytes)
	{
	}

	internal static unsafe byte xva(OdBaseFileBuf* self)
	{
		return 0;
	}

	internal static unsafe ulong xux(OdBaseFileBuf* self, long offset, OdDb.FilerSeekType seekType)
	{
		return 0;
	}

	internal static unsafe void xvf(OdBaseFileBuf* self, OdStreamBuf* pDestination, ulong sourceStart, ulong sourceEnd)
	{
	}

	// The Win32 and C runtime functions.
	[DllImport("kernel32.dll")]
	internal static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* section);

	[DllImport("kernel32.dll")]
	internal static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* section);

	[DllImport("kernel32.dll")]
	internal static extern unsafe uint GetEnvironmentVariableW(char* lpName, char* lpBuffer, uint nSize);

	[DllImport("kernel32.dll")]
	internal static extern unsafe uint FormatMessageW(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, sbyte** Arguments);

	[DllImport("kernel32.dll")]
	internal static extern int FlushFileBuffers(uint hFile);

	[DllImport("kernel32.dll")]
	internal static extern int CloseHandle(int hObject);

	[DllImport("kernel32.dll")]
	internal static extern int CloseHandle(uint hObject);

	[DllImport("kernel32.dll")]
	internal static extern uint GetFileSize(int hFile, uint lpFileSizeHigh);

	[DllImport("kernel32.dll")]
	internal static extern uint SetFilePointer(uint hFile, int lDistanceToMove, int lpDistanceToMoveHigh, uint dwMoveMethod);

	[DllImport("kernel32.dll")]
	internal static extern unsafe int UnmapViewOfFile(void* lpBaseAddress);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void* malloc(uint size);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void* realloc(void* memblock, uint size);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void free(void* memblock);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe long _time64(long* time);
}
