/*
 * Exposes the three int fields of a native 16-byte image record as read-write properties:
 * ColorDepth at offset 4, Width at 8 and Height at 12. Whether disposing the wrapper frees the
 * record depends on the autoDelete flag passed by its creator; DWFPageData passes false because
 * its wrappers point inside a page.
 */
using System;
using System.Runtime;
using Teigha.Runtime;

#pragma warning disable 1591

namespace Teigha.Export_Import
{
  public sealed partial class DWFImageResource : DisposableWrapper
  {
    internal DWFImageResource(IntPtr unmanagedPointer, bool autoDelete)
      : base(unmanagedPointer, autoDelete)
    {
    }
        
    internal unsafe TD_DWF_EXPORT.ImageResource* GetImpObj()
    {
      IntPtr ptr = UnmanagedObject;
      TD_DWF_EXPORT.ImageResource* pImageResource = (TD_DWF_EXPORT.ImageResource *) ptr.ToPointer();
      GC.KeepAlive(this);
      return pImageResource;
    }

    /// <summary>
    /// No range check is applied, so zero or negative values are written as given. GC.KeepAlive
    /// after each access keeps the wrapper alive until the native read or write is done.
    /// </summary>
    public unsafe int ColorDepth
    {
      get
      {
        TD_DWF_EXPORT.ImageResource* impObj = GetImpObj();
        int num = *(int *) ((IntPtr) impObj + 4);
        GC.KeepAlive(this);
        return num;
      }
      set
      {
        TD_DWF_EXPORT.ImageResource* impObj = GetImpObj();
        *(int *) ((IntPtr) impObj + 4) = value;
        GC.KeepAlive(this);
      }
    }

    public unsafe int Width
    {
      get
      {
        TD_DWF_EXPORT.ImageResource* impObj = GetImpObj();
        int num = *(int *) ((IntPtr) impObj + 8);
        GC.KeepAlive(this);
        return num;
      }
      set
      {
        TD_DWF_EXPORT.ImageResource* impObj = GetImpObj();
        *(int *) ((IntPtr) impObj + 8) = value;
        GC.KeepAlive(this);
      }
    }

    public unsafe int Height
    {
      get
      {
        TD_DWF_EXPORT.ImageResource* impObj = GetImpObj();
        int num = *(int *) ((IntPtr) impObj + 12);
        GC.KeepAlive(this);
        return num;
      }
      set
      {
        TD_DWF_EXPORT.ImageResource* impObj = GetImpObj();
        *(int *) ((IntPtr) impObj + 12) = value;
        GC.KeepAlive(this);
      }
    }
  }
}
