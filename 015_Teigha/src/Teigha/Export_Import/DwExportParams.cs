/*
 * Maps each property of the native 2D DWF export settings to a fixed byte offset: database pointer
 * at 0, output size at 20 and 24, format at 28, version at 32, background colour at 36, palette
 * pointer at 40, one-byte flags at 44 to 51 and at 84 and 85, polygon point limit at 56, raster
 * resolution at 60 and page data at 80. Each accessor gets the raw pointer from GetImpObj and ends
 * with GC.KeepAlive, so the wrapper cannot be finalized while its native memory is in use. Colours
 * are packed into 32 bits with red in the low byte and alpha in the high byte.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Teigha.DatabaseServices;
using Teigha.Runtime;

#pragma warning disable 1591

namespace Teigha.Export_Import
{
  [Wrapper("DwExportParams")]
  public sealed partial class mDwfExportParams : DisposableWrapper
  {
    /// <summary>
    /// Address of the buffer most recently built by the Palette setter; the same address is stored
    /// in the native record.
    /// </summary>
    internal unsafe uint* pal;

    internal unsafe TD_DWF_EXPORT.DwExportParams *GetImpObj()
    {
      IntPtr ptr = UnmanagedObject;
      TD_DWF_EXPORT.DwExportParams* dwExportParamsPtr = (TD_DWF_EXPORT.DwExportParams *) ptr.ToPointer();
      GC.KeepAlive((object) this);
      return dwExportParamsPtr;
    }

    /// <summary>
    /// Flag properties read one byte and treat any nonzero value as true, and the U1 marshalling
    /// attributes match that one-byte storage. This flag is at offset 51, the last of the eight
    /// flags packed at 44 to 51.
    /// </summary>
    public unsafe bool UseHLR
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        bool flag = *(sbyte *) ((IntPtr) (this.GetImpObj()) + 51) != (sbyte)0;
        GC.KeepAlive((object) this);
        return flag;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        ((bool*) ((IntPtr) (this.GetImpObj()) + 51))[0] = value;
        GC.KeepAlive((object) this);
      }
    }

    public unsafe bool ExportInvisibleLayers
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        bool flag = *(sbyte*) ((IntPtr) (this.GetImpObj()) + 44) != (sbyte) 0;
        GC.KeepAlive((object) this);
        return flag;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        ((bool *) ((IntPtr) (this.GetImpObj()) + 44))[0] = value;
        GC.KeepAlive((object) this);
      }
    }

    public unsafe bool ForceInitialViewToExtents
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        bool flag = *(sbyte *) ((IntPtr) (this.GetImpObj()) + 45) != (sbyte)0;
        GC.KeepAlive((object) this);
        return flag;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        ((bool *) ((IntPtr) (this.GetImpObj()) + 45))[0] = value;
        GC.KeepAlive((object) this);
      }
    }

    public unsafe bool SkipLayerInfo
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        bool flag = *(sbyte *) ((IntPtr) (this.GetImpObj()) + 46) != (sbyte)0;
        GC.KeepAlive((object) this);
        return flag;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        ((bool *) ((IntPtr) (this.GetImpObj()) + 46))[0] = value;
        GC.KeepAlive((object) this);
      }
    }

    public unsafe bool SkipNamedViewsInfo
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        bool flag = *(sbyte *) ((IntPtr) (this.GetImpObj()) + 47) != (sbyte)0;
        GC.KeepAlive((object) this);
        return flag;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        ((bool *) ((IntPtr) (this.GetImpObj()) + 47))[0] = value;
        GC.KeepAlive((object) this);
      }
    }

    public unsafe bool InkedArea
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        bool flag = *(sbyte *) ((IntPtr) (this.GetImpObj()) + 48) != (sbyte)0;
        GC.KeepAlive((object) this);
        return flag;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        ((bool *) ((IntPtr) (this.GetImpObj()) + 48))[0] = value;
        GC.KeepAlive((object) this);
      }
    }

    public unsafe bool ColorMapOptimize
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        bool flag = *(sbyte *) ((IntPtr) (this.GetImpObj()) + 49) != (sbyte)0;
        GC.KeepAlive((object) this);
        return flag;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        ((bool *) ((IntPtr) (this.GetImpObj()) + 49))[0] = value;
        GC.KeepAlive((object) this);
      }
    }

    public unsafe bool RGBToJpeg
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        bool flag = *(sbyte *) ((IntPtr) (this.GetImpObj()) + 50) != (sbyte)0;
        GC.KeepAlive((object) this);
        return flag;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        ((bool *) ((IntPtr) (this.GetImpObj()) + 50))[0] = value;
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// ExportInvisibleText and EmbedAllFonts sit apart from the other flags, at offsets 84 and 85.
    /// </summary>
    public unsafe bool ExportInvisibleText
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        bool flag = *(sbyte *) ((IntPtr) (this.GetImpObj()) + 84) != (sbyte)0;
        GC.KeepAlive((object) this);
        return flag;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        ((bool *) ((IntPtr) (this.GetImpObj()) + 84))[0] = value;
        GC.KeepAlive((object) this);
      }
    }

    public unsafe bool EmbedAllFonts
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        bool flag = *(sbyte *) ((IntPtr) (this.GetImpObj()) + 85) != (sbyte)0;
        GC.KeepAlive((object) this);
        return flag;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        ((bool *) ((IntPtr) (this.GetImpObj()) + 85))[0] = value;
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Xsize and Ysize are plain 32-bit ints at offsets 20 and 24 with no range check, so zero or
    /// negative values pass through unchanged.
    /// </summary>
    public unsafe int Xsize
    {
      get
      {
        TD_DWF_EXPORT.DwExportParams* impObj = GetImpObj();
        int num = *(int *) ((IntPtr) impObj + 20);
        GC.KeepAlive(this);
        return num;
      }
      set
      {
        TD_DWF_EXPORT.DwExportParams* impObj = GetImpObj();
        *(int *) ((IntPtr) impObj + 20) = value;
        GC.KeepAlive(this);
      }
    }

    public unsafe int Ysize
    {
      get
      {
        TD_DWF_EXPORT.DwExportParams* impObj = GetImpObj();
        int num = *(int *) ((IntPtr) impObj + 24);
        GC.KeepAlive(this);
        return num;
      }
      set
      {
        TD_DWF_EXPORT.DwExportParams* impObj = GetImpObj();
        *(int *) ((IntPtr) impObj + 24) = value;
        GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Stored as a 16-bit value at offset 60, so it holds 0 to 65535.
    /// </summary>
    public unsafe ushort MaxRasterResolution
    {
      get
      {
        TD_DWF_EXPORT.DwExportParams* impObj = GetImpObj();
        ushort num = *(ushort *) ((IntPtr) impObj + 60);
        GC.KeepAlive(this);
        return num;
      }
      set
      {
        TD_DWF_EXPORT.DwExportParams* impObj = GetImpObj();
        *(ushort *) ((IntPtr) impObj + 60) = value;
        GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Kept in a 32-bit int at offset 56 and cast to and from uint, so each uint value round-trips:
    /// 4294967295 is stored as -1 and read back as 4294967295.
    /// </summary>
    public unsafe uint MaxPointsInPolygon
    {
      get
      {
        TD_DWF_EXPORT.DwExportParams* impObj = GetImpObj();
        int num = *(int *) ((IntPtr) impObj + 56);
        GC.KeepAlive(this);
        return (uint) num;
      }
      set
      {
        TD_DWF_EXPORT.DwExportParams* impObj = GetImpObj();
        *(int *) ((IntPtr) impObj + 56) = (int) value;
        GC.KeepAlive(this);
      }
    }

    public unsafe Database Database
    {
      get
      {
        // Each read wraps the pointer at offset 0 in a new Database object, so two reads give two
        // distinct managed wrappers over the same native database.
        IntPtr num = *(IntPtr *) this.GetImpObj();
        Database database = new Database(num, true);
        GC.KeepAlive((object) this);
        return database;
      }
      set
      {
        // Only the native pointer of the given database is stored at offset 0; the managed wrapper
        // itself is not kept.
        OdRxObject* impObj = (OdRxObject *) value.GetImpObj();
        *(IntPtr *) this.GetImpObj() = (IntPtr) impObj;
        GC.KeepAlive((object) this);
      }
    }

    public unsafe Color BackgroundColor
    {
      get
      {
        uint num = (uint) *(int*) ((IntPtr) (this.GetImpObj()) + 36);
        Color color = Color.FromArgb((int) (byte) (num >> 24), (int) (byte) num, (int) (byte) ((ushort) num >>> 8), (int) (byte) (num >> 16));
        GC.KeepAlive((object) this);
        return color;
      }
      set
      {
        // Packs as A<<24 | B<<16 | G<<8 | R. For A=255, R=0x12, G=0x34, B=0x56 the stored value is
        // 0xFF563412, which the getter unpacks back into the same colour.
        uint num4 = (uint) value.A << 8;
        uint num3 = unchecked ((uint)((int)value.B | (int)num4)) << 8;
        uint num2 = unchecked ((uint)((int)value.G | (int)num3)) << 8;
        uint num1 = unchecked ((uint)((int)value.R | (int)num2));
        *(int*) ((IntPtr) (this.GetImpObj()) + 36) = unchecked ((int) num1);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Write-only: builds an unmanaged array with one packed 32-bit entry per colour and stores its
    /// address in the native record. There is no getter, so the palette cannot be read back here.
    /// </summary>
    public unsafe Color[] Palette
    {
      set
      {
        int num1 = value.Length;
        uint rax;
        // Lengths above 1073741823 would overflow length * 4 in 32 bits, so uint.MaxValue is
        // passed instead. Otherwise 256 colours pass 1024 to Module1.lda, whose result is used as
        // the buffer.
        if ((uint) num1 > 1073741823U)
        {
          rax = uint.MaxValue;
        }
        else
          rax = unchecked ((uint) (num1 << 2));
        this.pal = (uint*) Module1.lda(rax);
        int num2 = 0;
        if (0 < num1)
        {
          do
          {
            // Each entry uses the same packing as BackgroundColor, A<<24 | B<<16 | G<<8 | R.
            uint num3 = (uint) value[num2].A << 8;
            uint num4 = unchecked ((uint)((int)value[num2].B | (int)num3)) << 8;
            uint num5 = unchecked ((uint)((int)value[num2].G | (int)num4)) << 8;
            uint num6 = unchecked ((uint)((int)value[num2].R | (int)num5));
            this.pal[num2] = num6;
            num2=num2+1;
          }
          while (num2 < num1);
        }
        // The address is written as a 32-bit int at offset 40 only after every entry is filled,
        // and pal is updated to the same buffer.
        uint* numPtr = this.pal;
        *(int*) ((IntPtr) GetImpObj() + 40) = (int) numPtr;
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Format and Version are stored as ints at 28 and 32. Casting to the enum performs no check,
    /// so any stored number comes back even if no enum member has that value.
    /// </summary>
    public unsafe DwfFormat Format
    {
      get
      {
        TD_DWF_EXPORT.DwExportParams* impObj = GetImpObj();
        int num = *(int *) ((IntPtr) impObj + 28);
        GC.KeepAlive(this);
        return (DwfFormat) num;
      }
      set
      {
        TD_DWF_EXPORT.DwExportParams* impObj = GetImpObj();
        *(int *) ((IntPtr) impObj + 28) = (int) value;
        GC.KeepAlive(this);
      }
    }

    public unsafe DwfVersion Version
    {
      get
      {
        TD_DWF_EXPORT.DwExportParams* impObj = GetImpObj();
        int num = *(int *) ((IntPtr) impObj + 32);
        GC.KeepAlive(this);
        return (DwfVersion) num;
      }
      set
      {
        TD_DWF_EXPORT.DwExportParams* impObj = GetImpObj();
        *(int *) ((IntPtr) impObj + 32) = (int) value;
        GC.KeepAlive(this);
      }
    }

    public unsafe DwfPageDataCollection PageData
    {
      get
      {
        DwfPageDataCollection dwfPageDataCollection = new DwfPageDataCollection();
        // Walks from Module1.xfq to Module1.xfp over the container at offset 80, stepping 76 bytes
        // per native page record and wrapping each one; an empty container yields an empty
        // collection.
        TD_DWF_EXPORT.DwfPageData* first = Module1.xfq((dfd*) ((IntPtr) this.GetImpObj() + 80));
        if ((IntPtr) first != (IntPtr) Module1.xfp((dfd*) ((IntPtr) this.GetImpObj() + 80)))
        {
          do
          {
            IntPtr num = new IntPtr((void*) first);
            dwfPageDataCollection.Add(new DWFPageData(num, true));
            first = (TD_DWF_EXPORT.DwfPageData*) ((IntPtr) first + 76);
          }
          while ((IntPtr) first != (IntPtr) Module1.xfp((dfd*) ((IntPtr) this.GetImpObj() + 80)));
        }
        GC.KeepAlive((object) this);
        return dwfPageDataCollection;
      }
      set
      {
        IEnumerator enumerator = ((IEnumerable) value).GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            DWFPageData dwfPageData = (DWFPageData) enumerator.Current;
            // Hands each item's native pointer, in enumeration order, to Module1.xfo together with
            // the container at offset 80. An item that is not a DWFPageData makes the cast throw
            // InvalidCastException.
            Module1.xfo((dfd*) ((IntPtr) GetImpObj() + 80), dwfPageData.GetImpObj());
          }
        }
        finally
        {
          if (enumerator is IDisposable)
            (enumerator as IDisposable).Dispose();
        }
        GC.KeepAlive((object) this);
      }
    }
  }
}
namespace TD_DWF_EXPORT
{
  /// <summary>
  /// Opaque 16-byte view of the native image record: a string field at offset 0, followed by the
  /// ColorDepth, Width and Height ints at 4, 8 and 12.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  internal struct ImageResource
  {
    [SpecialName]
    public static unsafe void Destroy(TD_DWF_EXPORT.ImageResource* resource)
    {
      Module1.yhb((OdString*) resource);
    }
  }
}
