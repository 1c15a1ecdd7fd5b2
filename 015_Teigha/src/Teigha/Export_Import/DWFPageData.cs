/*
 * Reads and writes one native DWF page-data record at fixed byte offsets: two 16-byte image
 * records sit at offsets 40 (Thumbnail) and 56 (Preview), and a font-name container sits at 72.
 * Image reads alias the page's own memory, while image writes copy field by field from the given
 * resource.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.CompilerServices;
using Teigha.Runtime;
#pragma warning disable 1591

namespace Teigha.Export_Import
{
  [Wrapper("DwfPageData")]
  public sealed partial class DWFPageData : DisposableWrapper
  {
    internal DWFPageData(IntPtr unmanagedPointer, bool autoDelete)
      : base(unmanagedPointer, autoDelete)
    {
    }
    
    internal unsafe TD_DWF_EXPORT.DwfPageData *GetImpObj()
    {
      IntPtr ptr = UnmanagedObject;
      TD_DWF_EXPORT.DwfPageData* dwfPageDataPtr = (TD_DWF_EXPORT.DwfPageData *) ptr.ToPointer();
      GC.KeepAlive((object) this);
      return dwfPageDataPtr;
    }

    public unsafe DWFImageResource Thumbnail
    {
      get
      {
        // The wrapper is created with autoDelete false because it points inside this page rather
        // than at its own allocation; edits through it change the page directly, and it must not
        // outlive the page.
        TD_DWF_EXPORT.ImageResource* select = (TD_DWF_EXPORT.ImageResource*) ((IntPtr)this.GetImpObj() + 40);
        IntPtr unmanagedPointer = new IntPtr((void*) select);
        DWFImageResource dwfImageResource = new DWFImageResource(unmanagedPointer, false);
        GC.KeepAlive((object) this);
        return dwfImageResource;
      }
      set
      {
        TD_DWF_EXPORT.ImageResource* captured = value.GetImpObj();
        TD_DWF_EXPORT.ImageResource* imageResourcePtr = (TD_DWF_EXPORT.ImageResource*) ((IntPtr) this.GetImpObj() + 40);
        // The setter copies rather than aliases: the leading string field goes through
        // Module1.rjm, then ColorDepth, Width and Height at offsets 4, 8 and 12 are copied as
        // ints.
        Module1.rjm((OdString*) imageResourcePtr, (OdString*) captured);
        *(int *) ((IntPtr) imageResourcePtr + 4) = *(int *) ((IntPtr) captured + 4);
        *(int *) ((IntPtr) imageResourcePtr + 8) = *(int *) ((IntPtr) captured + 8);
        *(int *) ((IntPtr) imageResourcePtr + 12) = *(int *) ((IntPtr) captured + 12);
        GC.KeepAlive((object) this);
      }
    }

    public unsafe DWFImageResource Preview
    {
      get
      {
        TD_DWF_EXPORT.ImageResource* select = (TD_DWF_EXPORT.ImageResource*) ((IntPtr)this.GetImpObj() + 56);
        IntPtr unmanagedPointer = new IntPtr((void*) select);
        DWFImageResource dwfImageResource = new DWFImageResource(unmanagedPointer, false);
        GC.KeepAlive((object) this);
        return dwfImageResource;
      }
      set
      {
        TD_DWF_EXPORT.ImageResource* captured = value.GetImpObj();
        TD_DWF_EXPORT.ImageResource* imageResourcePtr = (TD_DWF_EXPORT.ImageResource*) ((IntPtr) this.GetImpObj() + 56);
        Module1.rjm((OdString*) imageResourcePtr, (OdString*) captured);
        *(int *) ((IntPtr) imageResourcePtr + 4) = *(int *) ((IntPtr) captured + 4);
        *(int *) ((IntPtr) imageResourcePtr + 8) = *(int *) ((IntPtr) captured + 8);
        *(int *) ((IntPtr) imageResourcePtr + 12) = *(int *) ((IntPtr) captured + 12);
        GC.KeepAlive((object) this);
      }
    }

    public unsafe List<string> Fonts
    {
      get
      {
        // Walks from the position returned by Module1.uwh to the one returned by Module1.uwg, 4
        // bytes per entry, and returns an empty list when the two match. Each call builds a new
        // list, so edits to it do not reach the page.
        OdString* first = Module1.uwh((zd *) ((IntPtr) this.GetImpObj() + 72));
        List<string> stringList = new List<string>();
        if ((IntPtr) first != (IntPtr) Module1.uwg((zd *) ((IntPtr) this.GetImpObj() + 72)))
        {
          do
          {
            char* str = (char *) Module1.kjy(first);
            stringList.Add(new string(str));
            first = (OdString*) ((IntPtr) first + 4);
          }
          while ((IntPtr) first != (IntPtr) Module1.uwg((zd *) ((IntPtr) this.GetImpObj() + 72)));
        }
        GC.KeepAlive((object) this);
        return stringList;
      }
    }
  }
}
