/*
 * Maps the native 3D DWF export settings, whose layout is smaller than the 2D settings: database
 * pointer at offset 0, output size at 8 and 12, background colour at 16 and palette pointer at 20.
 * Colours use the same 32-bit packing as the 2D class, with red in the low byte and alpha in the
 * high byte.
 */
using System;
using System.Drawing;
using System.Runtime;
using System.Runtime.CompilerServices;
using Teigha.DatabaseServices;
using Teigha.Runtime;

#pragma warning disable 1591

namespace Teigha.Export_Import
{
  [Wrapper("Dwf3dExportParams")]
  public sealed partial class mDwf3dExportParams : DisposableWrapper
  {
    internal unsafe uint* pal;

    internal unsafe TD_DWF_EXPORT.Dwf3dExportParams *GetImpObj()
    {
      IntPtr ptr = UnmanagedObject;
      TD_DWF_EXPORT.Dwf3dExportParams* dwf3dExportParamsPtr = (TD_DWF_EXPORT.Dwf3dExportParams *) ptr.ToPointer();
      GC.KeepAlive((object) this);
      return dwf3dExportParamsPtr;
    }

    /// <summary>
    /// Both size fields are plain ints at offsets 8 and 12, stored with no range check.
    /// </summary>
    public unsafe int Xsize
    {
      get
      {
        TD_DWF_EXPORT.Dwf3dExportParams* impObj = GetImpObj();
        int num = *(int *) ((IntPtr) impObj + 8);
        GC.KeepAlive(this);
        return num;
      }
      set
      {
        TD_DWF_EXPORT.Dwf3dExportParams* impObj = GetImpObj();
        *(int *) ((IntPtr) impObj + 8) = value;
        GC.KeepAlive(this);
      }
    }

    public unsafe int Ysize
    {
      get
      {
        TD_DWF_EXPORT.Dwf3dExportParams* impObj = GetImpObj();
        int num = *(int *) ((IntPtr) impObj + 12);
        GC.KeepAlive(this);
        return num;
      }
      set
      {
        TD_DWF_EXPORT.Dwf3dExportParams* impObj = GetImpObj();
        *(int *) ((IntPtr) impObj + 12) = value;
        GC.KeepAlive(this);
      }
    }

    public unsafe Database Database
    {
      get
      {
        // Each read wraps the stored pointer in a new Database object; the setter stores only the
        // native pointer, not the managed wrapper.
        IntPtr num = *(IntPtr *) this.GetImpObj();
        Database database = new Database(num, true);
        GC.KeepAlive((object) this);
        return database;
      }
      set
      {
        OdRxObject* impObj = (OdRxObject *) value.GetImpObj();
        *(IntPtr *) this.GetImpObj() = (IntPtr) impObj;
        GC.KeepAlive((object) this);
      }
    }

    public unsafe Color BackgroundColor
    {
      get
      {
        uint num = (uint) *(int*) ((IntPtr) (this.GetImpObj()) + 16);
        Color color = Color.FromArgb((int) (byte) (num >> 24), (int) (byte) num, (int) (byte) ((ushort) num >>> 8), (int) (byte) (num >> 16));
        GC.KeepAlive((object) this);
        return color;
      }
      set
      {
        // Example: A=128, R=1, G=2, B=3 packs to 0x80030201, and the getter splits it back into
        // the same four channels.
        uint num4 = (uint) value.A << 8;
        uint num3 = unchecked ((uint)((int)value.B | (int)num4)) << 8;
        uint num2 = unchecked ((uint)((int)value.G | (int)num3)) << 8;
        uint num1 = unchecked ((uint)((int)value.R | (int)num2));
        *(int*) ((IntPtr) (this.GetImpObj()) + 16) = unchecked ((int) num1);
        GC.KeepAlive((object) this);
      }
    }

    public unsafe Color[] Palette
    {
      set
      {
        int num1 = value.Length;
        int size;
        // A length above 1073741823 gives size -1, which becomes 0xFFFFFFFF when passed to
        // Module1.lda; 100 colours give 400.
        if ((uint) num1 <= 1073741823U)
        {
          size = num1 << 2;
        }
        else
          size = -1;
        // Each colour becomes one 32-bit entry at colors + index * 4, and the address is written
        // to offset 20 only after every entry is filled.
        uint* colors = (uint*) Module1.lda(unchecked ((uint) size));
        int num2 = 0;
        if (0 < num1)
        {
          do
          {
            uint num3 = (uint) value[num2].A << 8;
            uint num4 = unchecked ((uint)((int)value[num2].B | (int)num3)) << 8;
            uint num5 = unchecked ((uint)((int)value[num2].G | (int)num4)) << 8;
            *(int*) ((IntPtr) colors + num2 * 4) = unchecked ((int)value[num2].R | (int)num5);
            num2=num2+1;
          }
          while (num2 < num1);
        }
        *(int*) ((IntPtr) GetImpObj() + 20) = (int) colors;
        GC.KeepAlive((object) this);
      }
    }
  }
}
