/*
 * Helpers that reach native objects through raw pointers, stored as 32-bit ints. Most read or
 * write a field at a fixed byte offset, call through to Win32 or the C runtime, or pass the
 * pointer on to another native routine. The export helpers read and write PDF export settings. The
 * file helpers keep a write buffer of 8192 bytes, and every seek, read, transfer or copy writes
 * out the pending bytes before touching the file. The undo helpers build a circular node list
 * whose size drives trimming against two stored limits. Array pointers refer to element data that
 * starts 16 bytes past a Buffer header, so converting between the two adds or subtracts 16.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TD_PDF_2D_EXPORT;

internal partial class Module1
{
	/// <summary>
	/// Reads the hatch export mode as an int at offset 28. GetHatchesTypeValue reads the same
	/// field, so the two always return the same value.
	/// </summary>
	internal unsafe static PDFExport2DParams.ExportHatchesType GetHatchesType(PDFExport2DParams* a)
	{
		return (PDFExport2DParams.ExportHatchesType)(*(int*)((nint)a + 28));
	}

	internal unsafe static void SetHatchesType(PDFExport2DParams* a, PDFExport2DParams.ExportHatchesType A_0)
	{
	}

	internal unsafe static PDFExport2DParams.ExportHatchesType GetHatchesTypeValue(PDFExport2DParams* a)
	{
		return (PDFExport2DParams.ExportHatchesType)(*(int*)((nint)a + 28));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFlagA(PDFExport2DParams* a)
	{
		return *(byte*)((nint)a + 44) != 0;
	}

	internal unsafe static void SetFlagA(PDFExport2DParams* a, [MarshalAs(UnmanagedType.U1)] bool bEnable)
	{
		*(bool*)((nint)a + 44) = bEnable;
	}

	internal unsafe static ushort GetQuality(PDFExport2DParams* a)
	{
		return (ushort)(*(short*)((nint)a + 48));
	}

	/// <summary>
	/// Clamps quality into 10..100 and stores it as a 16-bit value at offset 48, which GetQuality
	/// reads back. For example, 150 is stored as 100, 5 as 10, and 50 is stored unchanged.
	/// </summary>
	internal unsafe static void SetQuality(PDFExport2DParams* a, ushort quality)
	{
		if (quality > 100)
		{
			*(short*)((nint)a + 48) = 100;
		}
		else if (quality < 10)
		{
			*(short*)((nint)a + 48) = 10;
		}
		else
		{
			*(short*)((nint)a + 48) = (short)quality;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFlagB(PDFExport2DParams* a)
	{
		return *(byte*)((nint)a + 45) != 0;
	}

	internal unsafe static void SetFlagB(PDFExport2DParams* a, [MarshalAs(UnmanagedType.U1)] bool bEnable)
	{
		*(bool*)((nint)a + 45) = bEnable;
	}

	internal unsafe static void SetFlagC(PDFExport2DParams* a, [MarshalAs(UnmanagedType.U1)] bool bEnable)
	{
		*(bool*)((nint)a + 70) = bEnable;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFlagC(PDFExport2DParams* a)
	{
		return *(byte*)((nint)a + 70) != 0;
	}

	/// <summary>
	/// Only the first int of output is passed to rqg, together with the field at offset 176 of the
	/// params.
	/// </summary>
	internal unsafe static void SetOutput(PDFExportParams* a, wn* output)
	{
		rqg((wn*)((nint)a + 176), *(int*)output);
	}

	internal unsafe static void SetPrcSupport(PDFExportParams* a, PRCExportParams.PRCSupport flags)
	{
		// Any nonzero flags value first ANDs the constant mask into the int 52 bytes before the
		// given pointer. A zero value leaves that int untouched. In both cases the flags are then
		// stored at offset 8.
		if ((PRCExportParams.PRCSupport)0 != flags)
		{
			*(int*)((nint)a - 52) = *(int*)((nint)a - 52) & unchecked((int)4294967167u);
		}
		*(int*)((nint)a + 8) = (int)flags;
	}

	/// <summary>
	/// Resets three fields in place: the int at 128 to 0, the byte at 54 to 0, and the byte at 124
	/// to 1.
	/// </summary>
	internal unsafe static void ResetExportOptions(PDFExportParams* a)
	{
		*(int*)((nint)a + 128) = 0;
		*(sbyte*)((nint)a + 54) = 0;
		*(sbyte*)((nint)a + 124) = 1;
	}

	/// <summary>
	/// Calls xme on the params first, then xhg on the base params embedded at offset 188.
	/// </summary>
	internal unsafe static void ReleaseExportParams(PDFExportParams* a)
	{
		xme(a);
		xhg((PDFExportBaseParams*)((nint)a + 188));
	}

	/// <summary>
	/// The array pointer addresses element data, and its Buffer sits 16 bytes earlier; that earlier
	/// address is what xmq receives. GetWatermarkData adds the same 16 back.
	/// </summary>
	internal unsafe static void ReleaseWatermarkArrayBuffer(dfn* a)
	{
		xmq((dfn.Buffer*)(*(int*)a - 16));
	}

	internal unsafe static void ReleaseArrayBuffer(der* a)
	{
		wxq((der.Buffer*)(*(int*)a - 16));
	}

	internal unsafe static void ReleaseBuffer(der.Buffer* a)
	{
		yid((OdRefCounter*)a);
	}

	internal unsafe static void ReleaseBuffer(dfn.Buffer* a)
	{
		yid((OdRefCounter*)a);
	}

	internal unsafe static Watermark* GetWatermarkData(dfn.Buffer* a)
	{
		return (Watermark*)((nint)a + 16);
	}

	internal unsafe static dfn.Buffer* GetWatermarkBuffer(dfn* a)
	{
		return (dfn.Buffer*)(*(int*)a - 16);
	}

	/// <summary>
	/// Walks an array of 64-byte Watermark elements from the end back to the start, calling xmx on
	/// each. With 3 elements it visits offsets 128, 64, then 0. A count of zero touches nothing.
	/// </summary>
	internal unsafe static void DestroyWatermarks(Watermark* objects, uint numObjects)
	{
		if (numObjects != 0)
		{
			Watermark* a = (Watermark*)((int)(numObjects * 64) + (nint)objects);
			do
			{
				numObjects--;
				a = (Watermark*)((nint)a - 64);
				xmx(a, 0u);
			}
			while (numObjects != 0);
		}
	}

	internal unsafe static void DestroyWatermark(Watermark* pObject)
	{
		xmx(pObject, 0u);
	}

	/// <summary>
	/// Returns the given storage without allocating. The matching delete does nothing, because the
	/// caller owns that memory.
	/// </summary>
	internal unsafe static void* @new(uint A_0, void* _Where, qh.__clr_placement_new_t A_2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, qh.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdNonCopyable* AsNonCopyable(OdNonCopyable* a)
	{
		return a;
	}

	/// <summary>
	/// Uses the OdMutex memory directly as a Win32 critical section. Each LockMutex must be paired
	/// with an UnlockMutex on the same thread.
	/// </summary>
	internal unsafe static void LockMutex(OdMutex* a)
	{
		EnterCriticalSection((_RTL_CRITICAL_SECTION*)a);
	}

	internal unsafe static void UnlockMutex(OdMutex* a)
	{
		LeaveCriticalSection((_RTL_CRITICAL_SECTION*)a);
	}

	internal unsafe static OdDbHostAppProgressMeter* GetProgressMeter(ExHostAppServices* a)
	{
		// The progress meter is embedded 384 bytes into the services object. A null services
		// pointer yields null rather than the address 384.
		nint num = ((a == null) ? 0 : ((nint)a + 384));
		return (OdDbHostAppProgressMeter*)num;
	}

	internal unsafe static void SetProgressMeter(ExHostAppServices* a, OdDbHostAppProgressMeter* pProgressMeter)
	{
	}

	internal unsafe static OdHatchPatternManager* GetHatchPatternManager(bic* a)
	{
		return (OdHatchPatternManager*)(*(int*)a);
	}

	internal unsafe static OdHatchPatternManager* HatchPatternManagerPointer(bic* a)
	{
		return (OdHatchPatternManager*)(*(int*)a);
	}

	/// <summary>
	/// Hands the source slot's stored pointer to xny along with the target slot, then returns the
	/// target for chaining.
	/// </summary>
	internal unsafe static bic* AssignHatchPatternManagerPtr(bic* a, bic* pObject)
	{
		xny(a, *(int*)pObject);
		return a;
	}

	internal unsafe static bic* InitHatchPatternManagerPtr(bic* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal unsafe static abk* AssignDatabasePtr(abk* a, abk* pObject)
	{
		xob(a, *(int*)pObject);
		return a;
	}

	internal unsafe static OdHatchPatternManager* DereferenceHatchPatternManager(bic* a)
	{
		return (OdHatchPatternManager*)(*(int*)a);
	}

	internal unsafe static OdDbDatabase* GetDatabase(abk* a)
	{
		return (OdDbDatabase*)(*(int*)a);
	}

	internal unsafe static OdDbDatabase* DereferenceDatabase(abk* a)
	{
		return (OdDbDatabase*)(*(int*)a);
	}

	/// <summary>
	/// Returns the target unchanged; nothing is copied.
	/// </summary>
	[SpecialName]
	internal unsafe static std.dgh* AssignEmpty(std.dgh* a, std.dgh* A_0)
	{
		return a;
	}

	internal unsafe static void* @new(uint A_0, void* _Where, oh.__clr_placement_new_t A_2)
	{
		return _Where;
	}

	internal unsafe static uint GetEnvironmentVariable(char* lpName, char* lpBuffer, uint nSize)
	{
		return GetEnvironmentVariableW(lpName, lpBuffer, nSize);
	}

	internal unsafe static long GetTime64(long* _Time)
	{
		return _time64(_Time);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool isRxFSPath(OdString* path)
	{
		// xoo picks the check: the wide check runs on kjy's view of the string, the narrow check
		// on aeak's view.
		return xoo(path) ? IsRxPathWide(kjy(path)) : IsRxPathNarrow(aeak(path));
	}

	/// <summary>
	/// The code page id is an int at offset 4, and SetCodePage writes the same field.
	/// </summary>
	internal unsafe static OdCodePageId GetCodePage(RxSystemServicesImpl* a)
	{
		return (OdCodePageId)(*(int*)((nint)a + 4));
	}

	internal unsafe static void SetCodePage(RxSystemServicesImpl* a, OdCodePageId id)
	{
		*(int*)((nint)a + 4) = (int)id;
	}

	/// <summary>
	/// Starts with 8192 bytes, room for 4096 UTF-16 characters. Returns 9 when an allocation fails,
	/// 26 when GetEnvironmentVariableW returns 0, and 0 after copying the text into value through
	/// rjm.
	/// </summary>
	internal unsafe static OdResult GetEnvVar(RxSystemServicesImpl* a, OdString* varName, OdString* value)
	{
		char* ptr = (char*)malloc(8192u);
		if (0 == (nint)ptr)
		{
			return (OdResult)9;
		}
		uint environmentVariableW = GetEnvironmentVariableW((char*)kjy(varName), ptr, 4096u);
		if (0 == environmentVariableW)
		{
			free(ptr);
			return (OdResult)26;
		}
		// A result above 4096 is the required size in characters, terminator included. The buffer
		// is resized to twice that many bytes and the call is repeated. For example, a
		// 5000-character value returns 5001, and the buffer is resized to 10002 bytes.
		if (environmentVariableW > 4096)
		{
			ptr = (char*)realloc(ptr, environmentVariableW << 1);
			if (0 == (nint)ptr)
			{
				return (OdResult)9;
			}
			if (0 == GetEnvironmentVariableW((char*)kjy(varName), ptr, environmentVariableW))
			{
				free(ptr);
				return (OdResult)26;
			}
		}
		rjm(value, (ushort*)ptr);
		// Frees the buffer on the success path after rjm has copied from it.
		free(ptr);
		return (OdResult)0;
	}

	internal unsafe static OdBaseFileBuf* GetFileBuf(diw* a)
	{
		return (OdBaseFileBuf*)(*(int*)a);
	}

	/// <summary>
	/// Sets the slot to null before xpk runs on it.
	/// </summary>
	internal unsafe static diw* InitFileBufPtr(diw* a, OdBaseObjectPtr* pObject)
	{
		*(int*)a = 0;
		xpk(a, *(int*)pObject);
		return a;
	}

	/// <summary>
	/// Stores the raw pointer directly. The mode argument is never read and no other call is made.
	/// AttachReadFileBuf works the same way.
	/// </summary>
	internal unsafe static div* AttachWriteFileBuf(div* a, OdWrFileBuf* pObject, OdRxObjMod A_2)
	{
		*(int*)a = (int)pObject;
		return a;
	}

	internal unsafe static diu* AttachReadFileBuf(diu* a, OdRdFileBuf* pObject, OdRxObjMod A_2)
	{
		*(int*)a = (int)pObject;
		return a;
	}

	internal unsafe static void FreeFileBufMemory(void* p)
	{
		odrxFree(p);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsRxPathWide(ushort* s)
	{
		ushort first = *s;
		if (first == 0)
		{
			return false;
		}
		// Reads UTF-16 units and is true only when the string starts with 'r', 'x', ':' (codes
		// 114, 120, 58). An empty string returns false before units 1 and 2 are read.
		return *(ushort*)((nint)s + 4) == 58 && first == 114 && (ushort)(*(ushort*)((nint)s + 2)) == 120;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsRxPathNarrow(sbyte* s)
	{
		sbyte first = *s;
		if (first == 0)
		{
			return false;
		}
		// The same test over single-byte characters at offsets 0, 1 and 2.
		return *(sbyte*)((nint)s + 2) == 58 && first == 114 && (sbyte)(*(sbyte*)((nint)s + 1)) == 120;
	}

	internal unsafe static void* @new(uint A_0, void* _Where, jc.__clr_placement_new_t A_2)
	{
		return _Where;
	}

	internal unsafe static OdDbUndoController* AsUndoController(OdDbUndoController* a)
	{
		return a;
	}

	/// <summary>
	/// Stores the limits at offsets 20 and 24 and trims immediately, so a lowered limit takes
	/// effect at once rather than on the next change.
	/// </summary>
	internal unsafe static void SetUndoLimits(ExUndoController* a, uint maxSteps, uint maxMemory)
	{
		*(int*)((nint)a + 20) = (int)maxSteps;
		*(int*)((nint)a + 24) = (int)maxMemory;
		TrimUndoHistory(a);
	}

	/// <summary>
	/// Adds a fixed 28 bytes to the data size; for example, 100 gives 128.
	/// </summary>
	internal unsafe static uint GetRecordAllocationSize(uint dataSize)
	{
		return dataSize + 28;
	}

	internal unsafe static void TrimUndoHistory(ExUndoController* a)
	{
		// The int at 12 is the size field of the record list embedded at offset 8. An empty list
		// skips the loop entirely.
		uint num = (uint)(*(int*)((nint)a + 12));
		if (num != 0)
		{
			ExUndoController* ptr = (ExUndoController*)((nint)a + 24);
			ExUndoController* ptr2;
			// Calls xpw while the value at 16 exceeds the limit at 24 or the list size exceeds the
			// limit at 20. The size is re-read after each call, and a pass that begins with a size
			// of zero leaves through the break.
			for (ptr2 = (ExUndoController*)((nint)a + 16); (uint)(*(int*)ptr2) > (uint)(*(int*)ptr) || num > (uint)(*(int*)((nint)a + 20)); num = (uint)(*(int*)((nint)a + 12)))
			{
				xpw(a);
				if (num == 0)
				{
					break;
				}
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasUndoRecords(ExUndoController* a)
	{
		// True when the record list's size at offset 12 is nonzero.
		return (byte)((*(int*)((nint)a + 12) == 0) ? 1u : 0u) == 0;
	}

	internal unsafe static uint GetRecordLength(ExUndoControllerRecord* a)
	{
		return (uint)(*(int*)((nint)a + 4));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsIteratorDone(ExUndoControllerIterator* a)
	{
		// The iterator is done when its ints at offsets 4 and 8 are equal.
		return *(int*)((nint)a + 4) == *(int*)((nint)a + 8);
	}

	internal unsafe static void ClearUndoRecords(ExUndoController* a)
	{
		// Clears the record list and zeroes the value at 16, so the trimming test against the
		// limit at 24 starts again from zero.
		xqz((std.cgw*)((nint)a + 8));
		*(int*)((nint)a + 16) = 0;
	}

	/// <summary>
	/// djd keeps its reference counter at offset 12, djf at offset 8, and cnt at offset 4.
	/// </summary>
	internal unsafe static int AddReference(djd* a)
	{
		return yic((OdRefCounter*)((nint)a + 12));
	}

	internal unsafe static void ReleaseReference(djd* a)
	{
		yid((OdRefCounter*)((nint)a + 12));
	}

	internal unsafe static ExUndoControllerIterator* GetIterator(dje* a)
	{
		return (ExUndoControllerIterator*)(*(int*)a);
	}

	internal unsafe static int AddReference(djf* a)
	{
		return yic((OdRefCounter*)((nint)a + 8));
	}

	internal unsafe static void ReleaseReference(djf* a)
	{
		yid((OdRefCounter*)((nint)a + 8));
	}

	internal unsafe static ExUndoControllerRecord* GetRecord(djg* a)
	{
		return (ExUndoControllerRecord*)(*(int*)a);
	}

	internal unsafe static ExUndoControllerRecord* DereferenceRecord(djg* a)
	{
		return (ExUndoControllerRecord*)(*(int*)a);
	}

	internal unsafe static abv* InitArrayBuffer(abv* a, uint physicalLength, int growLength)
	{
		*(int*)a = 0;
		// A grow length of 0 becomes 8. The stored pointer is kss's result plus 16, so it
		// addresses the data past the 16-byte Buffer.
		int num = ((growLength != 0) ? growLength : 8);
		growLength = num;
		*(int*)a = (int)((nint)kss(physicalLength, growLength) + 16);
		return a;
	}

	internal unsafe static void PushBack(std.cgw* a, abv* _Val)
	{
		// Passes the list's head node to xsi as the position.
		xsi(a, *(int*)a, _Val);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsListEmpty(std.cgw* a)
	{
		// In this list layout the int at 0 is the head node and the int at 4 is the element count.
		return *(int*)((nint)a + 4) == 0;
	}

	internal unsafe static uint GetListSize(std.cgw* a)
	{
		return (uint)(*(int*)((nint)a + 4));
	}

	internal unsafe static wa* InitObjectPtr(wa* a, OdBaseObjectPtr* pObject)
	{
		*(int*)a = 0;
		xrw(a, *(int*)pObject);
		return a;
	}

	internal unsafe static abv* GetNodeValue(std.djc* a)
	{
		// A node's value lives 8 bytes into the node, after its two link ints.
		return (abv*)(*(int*)a + 8);
	}

	internal unsafe static void ClearProxy(std.chd* a)
	{
	}

	internal unsafe static std.djc* GetListEnd(std.cgw* a, std.djc* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}

	/// <summary>
	/// Zeroes the head and size, then allocates the head node, so a constructed list always has a
	/// head even when it is empty.
	/// </summary>
	internal unsafe static std.cgw* ConstructList(std.cgw* a)
	{
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		AllocateHeadNode(a);
		return a;
	}

	internal unsafe static std.djc* ConstructIterator(std.djc* a, std.cgz* A_0, std.chd* A_1)
	{
		*(int*)a = (int)A_0;
		return a;
	}

	internal unsafe static abv* ForwardValue(abv* _Val)
	{
		return _Val;
	}

	internal unsafe static abv* GetNodeValueRef(std.djc* a)
	{
		return (abv*)(*(int*)a + 8);
	}

	internal unsafe static std.djj* ConstructIterator(std.djj* a, std.cgz* _Pnode, std.chd* _Plist)
	{
		*(int*)a = (int)_Pnode;
		return a;
	}

	internal unsafe static void ReleaseNodeProxy(std.chd* a, std.cgz* _Ptr)
	{
	}

	/// <summary>
	/// Allocates one node and points both of its links at itself, which forms an empty circular
	/// list, then stores it as the list's head.
	/// </summary>
	internal unsafe static void AllocateHeadNode(std.cgw* a)
	{
		std.cgz* ptr = AllocateNodes((std.cgx*)a, 1u);
		*(int*)ptr = (int)ptr;
		*(int*)((nint)ptr + 4) = (int)ptr;
		*(int*)a = (int)ptr;
	}

	internal unsafe static std.cgz* AllocateNodes(std.cgx* a, uint _Count)
	{
		// Nodes are 12 bytes. 357913941 is the largest count whose byte size fits in 32 bits
		// (357913941 × 12 = 4294967292), and any larger count calls ktl.
		if (_Count > 357913941)
		{
			ktl();
		}
		uint num = _Count * 12;
		// Sizes of 4096 bytes or more go through nia, and a size of 0 yields null. Anything else
		// goes through @new; for example, one node is 12 bytes.
		return (std.cgz*)((num >= 4096) ? nia(num) : ((num == 0) ? null : @new(num)));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorsEqual(std.djh* _Left, std.djh* _Right)
	{
		return *(int*)_Left == *(int*)_Right;
	}

	internal unsafe static std.djc* ForwardIterator(std.djc* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.chd* ForwardProxy(std.chd* _Val)
	{
		return _Val;
	}

	internal unsafe static std.cgy* ConstructListStorage(std.cgy* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		return a;
	}

	internal unsafe static abv* MoveValue(abv* _Val)
	{
		return _Val;
	}

	internal unsafe static void CopyNodePointer(std.cgz** _Obj, std.cgz** a)
	{
		*(int*)_Obj = *(int*)a;
	}

	internal unsafe static void FreeIteratorMemory(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static dje* AttachIterator(dje* a, ExUndoControllerIterator* pObject, OdRxObjMod A_2)
	{
		*(int*)a = (int)pObject;
		return a;
	}

	internal unsafe static void FreeRecordMemory(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static djg* AttachRecord(djg* a, ExUndoControllerRecord* pObject, OdRxObjMod A_2)
	{
		*(int*)a = (int)pObject;
		return a;
	}

	internal unsafe static std.djc* AsIterator(std.djh* a)
	{
		return (std.djc*)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorsEqual(std.djc* a, std.djc* _Right)
	{
		return *(int*)a == *(int*)_Right;
	}

	internal unsafe static std.chd* ConstructProxy(std.chd* a)
	{
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		return a;
	}

	internal unsafe static uint GetListMaxSize(std.cgw* a)
	{
		// Returns the same cap that AllocateNodes enforces.
		return 357913941u;
	}

	internal unsafe static std.cgx* AsAllocator(std.cgx* a)
	{
		return a;
	}

	internal unsafe static void FreeNodeHolder(std.djl* a)
	{
		// A holder keeps its allocator in the int at 0 and its node in the int at 4. The node is
		// freed with its 12-byte size only when it has been set.
		uint num = (uint)(*(int*)((nint)a + 4));
		if (num != 0)
		{
			delete((void*)num, 12u);
		}
	}

	internal unsafe static std.cgx* GetAllocator(std.cgw* a)
	{
		return (std.cgx*)a;
	}

	internal unsafe static uint GetAllocatorMaxSize(std.cgx* A_0)
	{
		return 357913941u;
	}

	internal unsafe static std.cgx* GetAllocator(std.cgy* a)
	{
		return (std.cgx*)a;
	}

	internal unsafe static std.djc* ConstructIterator(std.djc* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal unsafe static abv* ForwardArgument(abv* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.cgz** ForwardNodePointer(std.cgz** _Val)
	{
		return _Val;
	}

	internal unsafe static std.cgz** MoveNodePointer(std.cgz** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void AssignNodePointer(std.cgz** _Obj, std.cgz** a)
	{
		*(int*)_Obj = *(int*)a;
	}

	internal unsafe static void DestroyObject(djf* a)
	{
		yig((OdRxObject*)a);
	}

	internal unsafe static void DestroyObject(ExUndoControllerRecord* a)
	{
		yig((OdRxObject*)a);
	}

	internal unsafe static void DestroyObject(djd* a)
	{
		yig((OdRxObject*)a);
	}

	internal unsafe static void DestroyObject(ExUndoControllerIterator* a)
	{
		yig((OdRxObject*)a);
	}

	internal unsafe static void DestroyObject(OdDbUndoControllerRecord* a)
	{
		yig((OdRxObject*)a);
	}

	/// <summary>
	/// Clears the node slot, then fills it with one node drawn from the holder's allocator.
	/// </summary>
	internal unsafe static void AllocateHolderNode(std.djl* a)
	{
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 4) = (int)AllocateNodes((std.cgx*)(*(int*)a), 1u);
	}

	internal unsafe static std.djl* ConstructNodeHolder(std.djl* a, std.cgx* _Al_)
	{
		*(int*)a = (int)_Al_;
		*(int*)((nint)a + 4) = 0;
		return a;
	}

	internal unsafe static void FreeControllerMemory(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void FreeListMemory(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static std.djj* ConstructIterator(std.djj* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal unsafe static void CopyArrayValue(std.cgx* A_0, abv* _Ptr, abv* a)
	{
		// Copies the array pointer into _Ptr, then passes the Buffer 16 bytes before it to yid.
		int num = *(int*)a;
		*(int*)_Ptr = num;
		yid((OdRefCounter*)(num - 16));
	}

	internal unsafe static std.cgz** ForwardNodeArgument(std.cgz** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void* @new(uint A_0, void* _Where, kl.__clr_placement_new_t A_2)
	{
		return _Where;
	}

	internal unsafe static uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, sbyte** Arguments)
	{
		return FormatMessageW(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);
	}

	internal unsafe static void SetFileBufFlag(OdBaseFileBuf* a, [MarshalAs(UnmanagedType.U1)] bool bEnable)
	{
		*(bool*)((nint)a + 8) = bEnable;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetFileBufFlag(OdBaseFileBuf* a)
	{
		return *(byte*)((nint)a + 8) != 0;
	}

	internal unsafe static uint GetFileBufState(OdBaseFileBuf* a)
	{
		return (uint)(*(int*)((nint)a + 20));
	}

	internal unsafe static void DestroyObject(cnt* a)
	{
		yig((OdRxObject*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsMapped(OdRdFileBuf* a)
	{
		// A nonzero view pointer at offset 36 marks the file as memory mapped.
		return (*(int*)((nint)a + 36) != 0) ? true : false;
	}

	internal unsafe static void FlushWriteBuffer(OdWrFileBuf* a)
	{
		// Pending bytes sit at offset 32, with their count at 8228. xvd writes them out and the
		// count returns to zero.
		uint num = (uint)(*(int*)((nint)a + 8228));
		if (num != 0)
		{
			xvd((OdBaseFileBuf*)a, (void*)((nint)a + 32), num);
			*(int*)((nint)a + 8228) = 0;
		}
	}

	internal unsafe static void DestroyError(OdError_FileNotFound* a)
	{
		yjh((OdError*)a);
	}

	internal unsafe static void DestroyError(OdError_FileException* a)
	{
		yjh((OdError*)a);
	}

	[SpecialName]
	internal unsafe static OdError_FileNotFound* AssignError(OdError_FileNotFound* a, OdError_FileNotFound* A_0)
	{
		yhe((OdError*)a, (OdError*)A_0);
		return a;
	}

	[SpecialName]
	internal unsafe static OdError_FileException* AssignError(OdError_FileException* a, OdError_FileException* A_0)
	{
		yhe((OdError*)a, (OdError*)A_0);
		return a;
	}

	internal unsafe static void CloseFile(OdBaseFileBuf* a)
	{
		// The handle at offset 12 uses uint.MaxValue (-1) to mean closed, so a second close skips
		// the Win32 calls.
		uint num = (uint)(*(int*)((nint)a + 12));
		if (num != uint.MaxValue)
		{
			// FlushFileBuffers runs only when bit 0x8000000 of the flags at 28 is clear and the
			// byte at 24 is nonzero.
			if ((*(int*)((nint)a + 28) & 0x8000000) == 0 && *(sbyte*)((nint)a + 24) != 0)
			{
				FlushFileBuffers(num);
			}
			CloseHandle(*(int*)((nint)a + 12));
			*(int*)((nint)a + 12) = -1;
		}
		// The name string and the state fields are reset whether or not a handle was open.
		aear((OdString*)((nint)a + 16));
		*(int*)((nint)a + 20) = 0;
		*(sbyte*)((nint)a + 24) = 0;
		*(sbyte*)((nint)a + 8) = 0;
		*(int*)((nint)a + 28) = 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsAtEndOfFile(OdBaseFileBuf* a)
	{
		// SetFilePointer with distance 0 and FILE_CURRENT (1) returns the current position without
		// moving it. The file is at its end when GetFileSize is not larger than that position.
		return (GetFileSize(*(int*)((nint)a + 12), 0u) <= SetFilePointer((uint)(*(int*)((nint)a + 12)), 0, 0, 1u)) ? true : false;
	}

	/// <summary>
	/// Unmaps the view before closing the mapping handle at 32. It then zeroes the size and
	/// position and closes the file handle last through CloseFile.
	/// </summary>
	internal unsafe static void CloseMappedFile(OdRdFileBuf* a)
	{
		uint num = (uint)(*(int*)((nint)a + 36));
		if (num != 0)
		{
			UnmapViewOfFile((void*)num);
			*(int*)((nint)a + 36) = 0;
		}
		uint num2 = (uint)(*(int*)((nint)a + 32));
		if (num2 != 0)
		{
			CloseHandle(num2);
			*(int*)((nint)a + 32) = 0;
		}
		*(long*)((nint)a + 40) = 0L;
		*(long*)((nint)a + 48) = 0L;
		CloseFile((OdBaseFileBuf*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsReadAtEnd(OdRdFileBuf* a)
	{
		// A mapped file compares the position at 48 with the size at 40. Any other file asks the
		// OS through IsAtEndOfFile.
		if ((*(int*)((nint)a + 36) != 0) ? true : false)
		{
			return (*(ulong*)((nint)a + 48) >= *(ulong*)((nint)a + 40)) ? true : false;
		}
		return IsAtEndOfFile((OdBaseFileBuf*)a);
	}

	internal unsafe static ulong SeekWrite(OdWrFileBuf* a, long offset, OdDb.FilerSeekType seekType)
	{
		// Pending bytes are written out before seeking, so they land at the position they were
		// written for.
		uint num = (uint)(*(int*)((nint)a + 8228));
		if (num != 0)
		{
			xvd((OdBaseFileBuf*)a, (void*)((nint)a + 32), num);
			*(int*)((nint)a + 8228) = 0;
		}
		return xux((OdBaseFileBuf*)a, offset, seekType);
	}

	internal unsafe static void PutByte(OdWrFileBuf* a, byte value)
	{
		uint num = (uint)(*(int*)((nint)a + 8228));
		// The buffer holds 8192 bytes. At a count of 8192, xvd writes all 8192 bytes, the count
		// drops to 0, the new byte is stored at offset 32, and the count becomes 1.
		if (num >= 8192 && num != 0)
		{
			xvd((OdBaseFileBuf*)a, (void*)((nint)a + 32), num);
			*(int*)((nint)a + 8228) = 0;
		}
		*(sbyte*)(*(int*)((nint)a + 8228) + (nint)a + 32) = (sbyte)value;
		*(int*)((nint)a + 8228) = *(int*)((nint)a + 8228) + 1;
	}

	internal unsafe static void CloseWriteFile(OdWrFileBuf* a)
	{
		// Pending bytes are written only when the flag byte at offset 8 is zero. CloseFile then
		// clears that flag.
		if (*(sbyte*)((nint)a + 8) == 0)
		{
			uint num = (uint)(*(int*)((nint)a + 8228));
			if (num != 0)
			{
				xvd((OdBaseFileBuf*)a, (void*)((nint)a + 32), num);
				*(int*)((nint)a + 8228) = 0;
			}
		}
		CloseFile((OdBaseFileBuf*)a);
	}

	internal unsafe static byte ReadByte(OdWrFileBuf* a)
	{
		// Pending bytes are written before xva reads, so the file already holds everything written
		// through this buffer.
		uint num = (uint)(*(int*)((nint)a + 8228));
		if (num != 0)
		{
			xvd((OdBaseFileBuf*)a, (void*)((nint)a + 32), num);
			*(int*)((nint)a + 8228) = 0;
		}
		return xva((OdBaseFileBuf*)a);
	}

	internal unsafe static void TransferBytes(OdWrFileBuf* a, void* buffer, uint numBytes)
	{
		// As in ReadByte, pending bytes reach the file before xvb runs.
		uint num = (uint)(*(int*)((nint)a + 8228));
		if (num != 0)
		{
			xvd((OdBaseFileBuf*)a, (void*)((nint)a + 32), num);
			*(int*)((nint)a + 8228) = 0;
		}
		xvb((OdBaseFileBuf*)a, buffer, numBytes);
	}

	internal unsafe static void CopyDataTo(OdWrFileBuf* a, OdStreamBuf* pDestination, ulong sourceStart, ulong sourceEnd)
	{
		// xvf runs only after pending bytes are written out, so the copied range includes them.
		uint num = (uint)(*(int*)((nint)a + 8228));
		if (num != 0)
		{
			xvd((OdBaseFileBuf*)a, (void*)((nint)a + 32), num);
			*(int*)((nint)a + 8228) = 0;
		}
		xvf((OdBaseFileBuf*)a, pDestination, sourceStart, sourceEnd);
	}

	internal unsafe static uint GetFileBufFlags(OdBaseFileBuf* a)
	{
		return (uint)(*(int*)((nint)a + 28));
	}

	internal unsafe static int AddReference(cnt* a)
	{
		return yic((OdRefCounter*)((nint)a + 4));
	}

	internal unsafe static void ReleaseReference(cnt* a)
	{
		yid((OdRefCounter*)((nint)a + 4));
	}

	internal unsafe static void FreeStreamMemory(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void* @new(uint A_0, void* _Where, pr.__clr_placement_new_t A_2)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint A_0, void* _Where, ec.__clr_placement_new_t A_2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ec.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint A_0, void* _Where, ru.__clr_placement_new_t A_2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ru.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdLyLayerFilter* GetLayerFilter(ayr* a)
	{
		return (OdLyLayerFilter*)(*(int*)a);
	}

	internal unsafe static djq.Buffer* GetLayerFilterBuffer(djq* a)
	{
		return (djq.Buffer*)(*(int*)a - 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PointersEqual(ayr* a, ayr* pObject)
	{
		return *(int*)a == *(int*)pObject;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBufferShared(djq* a)
	{
		// True when yic on the Buffer 16 bytes before the data returns more than 1.
		return (yic((OdRefCounter*)(*(int*)a - 16)) > 1) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PointersEqual(ayr* a, void* pObject)
	{
		return *(int*)a == (nint)pObject;
	}

	internal unsafe static ayr* GetLayerFilterData(djq.Buffer* a)
	{
		// The element data starts 16 bytes past the Buffer.
		return (ayr*)((nint)a + 16);
	}

	internal unsafe static djq.Buffer* LayerFilterBuffer(djq* a)
	{
		return (djq.Buffer*)(*(int*)a - 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSupported()
	{
		// Always returns false.
		return false;
	}

	internal unsafe static void DestroyLayerFilters(ayr* objects, uint numObjects)
	{
		if (numObjects != 0)
		{
			// Steps back through 4-byte elements from the end, calling xxl on each. A count of
			// zero does nothing.
			ayr* ptr = (ayr*)((int)(numObjects * 4) + (nint)objects);
			do
			{
				numObjects--;
				ptr = (ayr*)((nint)ptr - 4);
				xxl(ptr);
			}
			while (numObjects != 0);
		}
	}

	internal unsafe static ayr* ForwardLayerFilterPtr(ayr* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void* @new(uint A_0, void* _Where, fs.__clr_placement_new_t A_2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, fs.__clr_placement_new_t A_2)
	{
	}
}
