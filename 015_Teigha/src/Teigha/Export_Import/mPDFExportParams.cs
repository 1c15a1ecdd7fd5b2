/*
 * Exposes the native PDF export settings object to .NET by reading and writing its fields in
 * place, at fixed byte offsets from the address that GetImpObj returns. The 2D export settings
 * start 56 bytes into the native object and the PRC settings start 140 bytes in. Most of the bool
 * options are single bits of one 32-bit flags word at 2D offset 32, so those properties and Flags
 * all share that word. Some setters validate or clamp a value before writing it. The PRC
 * compression setters go through Module1.xjt, so the brep and tessellation settings are rewritten
 * together. The accessors call GC.KeepAlive after their native access, so the wrapper is not
 * collected while its pointer is still in use.
 */
namespace Teigha.Export_Import
{
  /// <remarks>
  /// This class wraps the OdPdfExport C++ API class PDFExportParams
  /// </remarks>
  [Teigha.Runtime.Wrapper("PDFExportParams")]
  public sealed partial class mPDFExportParams : Teigha.Runtime.DisposableWrapper
  {
    /// <summary>
    /// Holds the most recent palette buffer built by the Palette setter; the same address is
    /// written into the native palette slot, and each new assignment replaces it.
    /// </summary>
    internal unsafe uint* pal;

    /// <summary>
    /// Turns the wrapper's UnmanagedObject handle into a typed pointer. Every property below adds
    /// its own byte offsets to this address, so all of them depend on the native layout matching
    /// those offsets.
    /// </summary>
    internal unsafe TD_PDF_2D_EXPORT.PDFExportParams* GetImpObj()
    {
      System.IntPtr pValue = (System.IntPtr)UnmanagedObject;
      void* pTmp = (void*)pValue;
      System.GC.KeepAlive(this);
      return (TD_PDF_2D_EXPORT.PDFExportParams*)pTmp;
    }

    /// <summary>
    /// Gets/sets hiddenLineRemoval field
    /// </summary>
    public unsafe bool UseHLR
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        // Reads bit 7 of the shared flags word at 56 + 32; for example, a word of 0x80 reads as
        // true.
        bool ret_val = (*(int*)((nint)GetImpObj() + 56 + 32) >> 7 & 1) != 0;
        
          System.GC.KeepAlive(this);
        return ret_val;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        // This is a read-modify-write: only bit 7 is set or cleared, so the other options packed
        // into the same word keep their values.
        if (value)
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp | (1 << 7);
        }
        else
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp & ~(1 << 7);
        }
        
          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Gets/sets flateCompression field
    /// </summary>
    public unsafe bool FlateCompression
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        // Reads bit 8 of the shared flags word.
        bool ret_val = (*(int*)((nint)GetImpObj() + 56 + 32) >> 8 & 1) != 0;
        
          System.GC.KeepAlive(this);
        return ret_val;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        // Only bit 8 changes, and the neighbouring option bits are preserved.
        if (value)
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp | (1 << 8);
        }
        else
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp & ~(1 << 8);
        }
        
          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Gets/sets asciiHexEncodeStream field
    /// </summary>
    public unsafe bool ASCIIHEXEncodeStream
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        // Reads bit 9 of the same flags word.
        bool ret_val = (*(int*)((nint)GetImpObj() + 56 + 32) >> 9 & 1) != 0;
        
          System.GC.KeepAlive(this);
        return ret_val;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        if (value)
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp | (1 << 9);
        }
        else
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp & ~(1 << 9);
        }
        
          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Gets/sets embeddedOptimizedTTF field
    /// </summary>
    public unsafe bool EmbeddedOptimizedTTF
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        // Reads bit 6, which is the lowest option bit mapped by the bool properties in this class.
        bool ret_val = (*(int*)((nint)GetImpObj() + 56 + 32) >> 6 & 1) != 0;
        
          System.GC.KeepAlive(this);
        return ret_val;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        if (value)
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp | (1 << 6);
        }
        else
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp & ~(1 << 6);
        }
        
          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Gets/sets exportHyperlinks field
    /// </summary>
    public unsafe bool ExportHyperlinks
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        // Reads bit 10 of the flags word.
        bool ret_val = (*(int*)((nint)GetImpObj() + 56 + 32) >> 10 & 1) != 0;
        
          System.GC.KeepAlive(this);
        return ret_val;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        if (value)
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp | (1 << 10);
        }
        else
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp & ~(1 << 10);
        }
        
          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Gets/sets linearized field
    /// </summary>
    public unsafe bool Linearized
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        // Reads bit 12; bit 11 is not mapped by any bool property here, so only Flags can reach
        // it.
        bool ret_val = (*(int*)((nint)GetImpObj() + 56 + 32) >> 12 & 1) != 0;
        
          System.GC.KeepAlive(this);
        return ret_val;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        if (value)
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp | (1 << 12);
        }
        else
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp & ~(1 << 12);
        }
        
          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Gets/sets mergeLines field
    /// </summary>
    public unsafe bool MergeLines
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        // Reads bit 13 of the flags word.
        bool ret_val = (*(int*)((nint)GetImpObj() + 56 + 32) >> 13 & 1) != 0;
        
          System.GC.KeepAlive(this);
        return ret_val;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        if (value)
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp | (1 << 13);
        }
        else
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp & ~(1 << 13);
        }
        
          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Gets/sets measuring field
    /// </summary>
    public unsafe bool Measuring
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        // Reads bit 14, which is the highest option bit mapped by the bool properties here.
        bool ret_val = (*(int*)((nint)GetImpObj() + 56 + 32) >> 14 & 1) != 0;
        
          System.GC.KeepAlive(this);
        return ret_val;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        if (value)
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp | (1 << 14);
        }
        else
        {
          TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags tmp;
          tmp = (TD_PDF_2D_EXPORT.PDFExport2DParams.PDFExportFlags)(*(int*)((nint)GetImpObj() + 56 + 32));
          *(int*)((nint)GetImpObj() + 56 + 32) = (int)tmp & ~(1 << 14);
        }
        
          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Gets/sets standard archivation mode
    /// </summary>
    public unsafe PDF_A_mode Archived
    {
      get
      {
        // The archive mode is a plain int at offset 36 of the outer object, outside the 2D block.
        // The cast to PDF_A_mode does no range check.
        int ret = *(int*)((nint)GetImpObj() + 36);
        
          System.GC.KeepAlive(this);
        return (PDF_A_mode)ret;
      }
      set
      {
        *(int*)((nint)GetImpObj() + 36) = (int)value;
        
          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Stored as a 16-bit value at 2D offset 16. The setter narrows the value with no check, so
    /// 70000 is stored as 4464.
    /// </summary>
    public unsafe uint hatchDPI
    {
      get
      {
        ushort ret = *(ushort*)((nint)GetImpObj() + 56 + 16);
        
          System.GC.KeepAlive(this);
        return ret;
      }
      set
      {
        *(ushort*)((nint)GetImpObj() + 56 + 16) = (ushort)value;
        
          System.GC.KeepAlive(this);
      }
    }

    public unsafe uint vectorDPI
    {
      get
      {
        ushort ret = *(ushort*)((nint)GetImpObj() + 56 + 18);
        
          System.GC.KeepAlive(this);
        return ret;
      }
      set
      {
        ushort tmp = (ushort)value;
        TD_PDF_2D_EXPORT.PDFExport2DParams* tmpObj = (TD_PDF_2D_EXPORT.PDFExport2DParams*)((nint)GetImpObj() + 56);
        // Values outside 72..40000 are dropped silently and the old DPI stays. The narrowing to
        // ushort happens before the check, so 65608 becomes 72 and is accepted.
        if (tmp >= 72 && tmp <= 40000)
        {
          *(ushort*)((nint)tmpObj + 18) = tmp;
        }
        
          System.GC.KeepAlive(this);
      }
    }

    public unsafe uint colorImagesDPI
    {
      get
      {
        ushort ret = *(ushort*)((nint)GetImpObj() + 56 + 20);
        
          System.GC.KeepAlive(this);
        return ret;
      }
      set
      {
        ushort tmp = (ushort)value;
        TD_PDF_2D_EXPORT.PDFExport2DParams* tmpObj = (TD_PDF_2D_EXPORT.PDFExport2DParams*)((nint)GetImpObj() + 56);
        // The colour image DPI must lie between 72 and the current vector DPI at offset 18, so set
        // vectorDPI first. For example, with vectorDPI at 400, a value of 600 is ignored.
        if (tmp >= 72 && tmp <= *(ushort*)((nint)tmpObj + 18))
        {
          *(ushort*)((nint)tmpObj + 20) = tmp;
        }
        
          System.GC.KeepAlive(this);
      }
    }

    public unsafe uint bwImagesDPI
    {
      get
      {
        ushort ret = *(ushort*)((nint)GetImpObj() + 56 + 22);
        
          System.GC.KeepAlive(this);
        return ret;
      }
      set
      {
        ushort tmp = (ushort)value;
        TD_PDF_2D_EXPORT.PDFExport2DParams* tmpObj = (TD_PDF_2D_EXPORT.PDFExport2DParams*)((nint)GetImpObj() + 56);
        // Uses the same bound as colorImagesDPI, from 72 up to the current vector DPI.
        // Out-of-range values leave the field unchanged.
        if (tmp >= 72 && tmp <= *(ushort*)((nint)tmpObj + 18))
        {
          *(ushort*)((nint)tmpObj + 22) = tmp;
        }
        
          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Gets/sets cropImages field
    /// </summary>
    public unsafe bool CropImages
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        // CropImages and DCTCompression are separate bytes at 2D offsets 44 and 45, not bits of
        // the flags word.
        bool ret_val = *(byte*)((nint)GetImpObj() + 56 + 44) != 0;
        
          System.GC.KeepAlive(this);
        return ret_val;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        *(bool*)((nint)GetImpObj() + 56 + 44) = value;
        
          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Gets/sets DCTCompression field
    /// </summary>
    public unsafe bool DCTCompression
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        bool ret_val = *(byte*)((nint)GetImpObj() + 56 + 45) != 0;
        
          System.GC.KeepAlive(this);
        return ret_val;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        *(bool*)((nint)GetImpObj() + 56 + 45) = value;
        
          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Gets/sets DCTQuality field
    /// </summary>
    public unsafe uint DCTQuality
    {
      get
      {
        ushort ret = *(ushort*)((nint)GetImpObj() + 56 + 48);
        
          System.GC.KeepAlive(this);
        return ret;
      }
      set
      {
        ushort tmp = (ushort)value;
        TD_PDF_2D_EXPORT.PDFExport2DParams* tmpObj = (TD_PDF_2D_EXPORT.PDFExport2DParams*)((nint)GetImpObj() + 56);
        // Clamps the value rather than rejecting it: 150 is stored as 100 and 5 as 10. The
        // comparison runs on the narrowed ushort.
        if (tmp > 100)
        {
          *(short*)((nint)tmpObj + 48) = 100;
        }
        else
        if (tmp < 10)
        {
          *(short*)((nint)tmpObj + 48) = 10;
        }
        else
        {
          *(ushort*)((nint)tmpObj + 48) = tmp;
        }
        
          System.GC.KeepAlive(this);
      }
    }

    public unsafe ExportHatchesType SolidHatchesExportType
    {
      get
      {
        // The solid hatch mode is an int at 2D offset 24, and the setter stores the enum's integer
        // value as it is.
        int ret = *(int*)((nint)GetImpObj() + 56 + 24);
        
          System.GC.KeepAlive(this);
        return (ExportHatchesType)ret;
      }
      set
      {
        *(int*)((nint)GetImpObj() + 56 + 24) = (int)value;
        
          System.GC.KeepAlive(this);
      }
    }

    public unsafe ExportHatchesType OtherHatchesExportType
    {
      get
      {
        // Reads the int at 2D offset 28, the same field that GradientHatchesExportType reads and
        // writes.
        int ret = *(int*)((nint)GetImpObj() + 56 + 28);
        
          System.GC.KeepAlive(this);
        return (ExportHatchesType)ret;
      }
      set
      {
        GetImpObj();
        
          System.GC.KeepAlive(this);
      }
    }

    public unsafe ExportHatchesType GradientHatchesExportType
    {
      get
      {
        int ret = *(int*)((nint)GetImpObj() + 56 + 28);
        
          System.GC.KeepAlive(this);
        return (ExportHatchesType)ret;
      }
      // Stores 0 for Bitmap and 1 for any other choice. After this setter runs, both this getter
      // and OtherHatchesExportType read back the enum value for 0 or 1.
      set
      {
        *(int*)((nint)GetImpObj() + 56 + 28) = (value != ExportHatchesType.Bitmap) ? 1 : 0;
        
          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Gets/sets SearchTextType field
    /// </summary>
    public unsafe SearchableTextType SearchTextType
    {
      get
      {
        // The searchable text mode is an int at 2D offset 36.
        int ret = *(int*)((nint)GetImpObj() + 56 + 36);
        
          System.GC.KeepAlive(this);
        return (SearchableTextType)ret;
      }
      set
      {
        *(int*)((nint)GetImpObj() + 56 + 36) = (int)value;
        
          System.GC.KeepAlive(this);
      }
    }

    public unsafe ColorPolicy Color_Policy
    {
      get
      {
        // The colour policy is an int at 2D offset 40.
        int ret = *(int*)((nint)GetImpObj() + 56 + 40);
        
          System.GC.KeepAlive(this);
        return (ColorPolicy)ret;
      }
      set
      {
        *(int*)((nint)GetImpObj() + 56 + 40) = (int)value;
        
          System.GC.KeepAlive(this);
      }
    }

    public unsafe PRCSupport PRCMode
    {
      get
      {
        // Read-only here: the PRC mode is the int at PRC offset 8.
        int ret = *(int*)((nint)GetImpObj() + 140 + 8);
        
          System.GC.KeepAlive(this);
        return (PRCSupport)ret;
      }
    }

    public unsafe PDFExportFlags Flags
    {
      get
      {
        // Exposes the whole 32-bit flags word. Assigning it overwrites every bool option above in
        // one store, and reading it reflects their current bits.
        int ret = *(int*)((nint)GetImpObj() + 56 + 32);
        
          System.GC.KeepAlive(this);
        return (PDFExportFlags)ret;
      }
      set
      {
        *(int*)((nint)GetImpObj() + 56 + 32) = (int)value;
        
          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Gets/sets version field
    /// </summary>
    public unsafe PDFExportVersions Versions
    {
      get
      {
        // The version is an int at offset 4 of the outer object.
        int ret = *(int*)((nint)GetImpObj() + 4);
        
          System.GC.KeepAlive(this);
        return (PDFExportVersions)ret;
      }
      set
      {
        *(int*)((nint)GetImpObj() + 4) = (int)value;
        
          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Gets/sets colorBackground field
    /// </summary>
    public unsafe System.Drawing.Color BackgroundColor
    {
      get
      {
        unchecked
        {
          // The native colour keeps red in the low byte, then green, then blue, with alpha on top.
          // FromArgb reorders these bytes, so 0xFF0000FF reads as opaque red.
          uint nColor = (uint)(*(int*)((nint)GetImpObj() + 56 + 8));
          System.Drawing.Color ret = System.Drawing.Color.FromArgb(
            (int)(byte)(nColor >> 24), (int)(byte)nColor, (int)(byte)(nColor >> 8), (int)(byte)(nColor >> 16));
        
          System.GC.KeepAlive(this);
        return ret;
        }
      }
      set
      {
        unchecked
        {
          // Packs the bytes the inverse way, so opaque blue (A=255, B=255) becomes 0xFFFF0000.
          uint nColor = ((uint)value.A) << 24 | ((uint)value.B) << 16 |
            ((uint)value.G) << 8 | ((uint)value.R);
          *(int*)((nint)GetImpObj() + 56 + 8) = (int)nColor;
        
          System.GC.KeepAlive(this);
        }
      }
    }

    /// <summary>
    /// A parameter for palette. Sets palette array.
    /// </summary>
    public unsafe System.Drawing.Color[] Palette
    {
      // This property is write-only, with no getter. A null array throws on value.Length before
      // anything is written.
      set
      {
        int i;
        int len = value.Length;
        uint size;

        unchecked
        {
          // The byte size is four per colour; for 256 colours the size is 1024. Counts above
          // 0x3FFFFFFF would overflow the shift, so they request uint.MaxValue instead.
          if ((uint)len <= 0x3FFFFFFFU)
          {
            size = (uint)(len << 2);
          }
          else
          {
            size = uint.MaxValue;
          }
          // The buffer from Module1.lda is filled with colours packed the same way as
          // BackgroundColor. Its address is then written into the native palette slot at 2D offset
          // 12.
          pal = (uint*)Module1.lda(size);
          for (i = 0; i < len; i++)
          {
            uint nColor = ((uint)value[i].A) << 24 | ((uint)value[i].B) << 16 |
              ((uint)value[i].G) << 8 | ((uint)value[i].R);

            pal[i] = nColor;
          }
          *(int*)((nint)GetImpObj() + 56 + 12) = (int)pal;
        
          System.GC.KeepAlive(this);
        }
      }
    }

    public unsafe bool UsePrcBrepCompression
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        // The PRC compression flags are at PRC offset 12: bit 2 means brep compression is on, bits
        // 0-1 hold its level, and bit 3 is tessellation compression.
        bool ret_val = (*(int*)((nint)GetImpObj() + 140 + 12) >> 2 & 1) != 0;
        
          System.GC.KeepAlive(this);
        return ret_val;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        // Keeps the current level (0 when bit 2 is clear) and the current tessellation bit, so the
        // Module1.xjt call changes only the brep on/off choice.
        uint flags = (uint)(*(int*)((nint)GetImpObj() + 140 + 12));
        PDF3D_ENUMS.PRCCompressionLevel lvl = 0;
        if ((flags & 4) != 0)
        {
          lvl = (PDF3D_ENUMS.PRCCompressionLevel)(int)(flags & 3);
        }

        Module1.xjt((TD_PDF_2D_EXPORT.PRCExportParams*)((nint)GetImpObj() + 140), lvl, value, (*(int*)((nint)GetImpObj() + 140 + 12) >> 3 & 1) != 0);
        
          System.GC.KeepAlive(this);
      }
    }

    public unsafe PRCCompressionLevel PrcBrepCompressionLevel
    {
      get
      {
        // The level is reported only while bit 2 is set. For flags 0b0110 the result is level 2,
        // and for 0b0010 it is 0.
        uint flags = (uint)(*(int*)((nint)GetImpObj() + 140 + 12));
        PDF3D_ENUMS.PRCCompressionLevel lvl = 0;
        if ((flags & 4) != 0)
        {
          lvl = (PDF3D_ENUMS.PRCCompressionLevel)(int)(flags & 3);
        }
        
          System.GC.KeepAlive(this);
        return (PRCCompressionLevel)lvl;
      }
      set
      {
        // Passes true for the brep switch, so assigning any level also turns brep compression on.
        // The tessellation bit is passed through unchanged.
        Module1.xjt((TD_PDF_2D_EXPORT.PRCExportParams*)((nint)GetImpObj() + 140), (PDF3D_ENUMS.PRCCompressionLevel)value, true, (*(int*)((nint)GetImpObj() + 140 + 12) >> 3 & 1) != 0);
        
          System.GC.KeepAlive(this);
      }
    }

    public unsafe bool UsePrcTessellationCompression
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        bool ret_val = (*(int*)((nint)GetImpObj() + 140 + 12) >> 3 & 1) != 0;
        
          System.GC.KeepAlive(this);
        return ret_val;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        // Carries the brep state and level over from the current flags, so only the tessellation
        // choice passed as value changes.
        bool compress = false;
        uint flags = (uint)(*(int*)((nint)GetImpObj() + 140 + 12));
        PDF3D_ENUMS.PRCCompressionLevel lvl = 0;
        if ((flags & 4) != 0)
        {
          lvl = (PDF3D_ENUMS.PRCCompressionLevel)(int)(flags & 3);
          compress = true;
        }
        
        Module1.xjt((TD_PDF_2D_EXPORT.PRCExportParams*)((nint)GetImpObj() + 140), lvl, compress, value);
        
          System.GC.KeepAlive(this);
      }
    }

    public unsafe bool UsePrcViewBackground
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        // The background switch is a byte at PRC offset 24, and the colour is an int at offset 28.
        bool ret_val = *(byte*)((nint)GetImpObj() + 140 + 24) != 0;
        
          System.GC.KeepAlive(this);
        return ret_val;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        if (value == false)
        {
          *(bool*)((nint)GetImpObj() + 140 + 24) = false;
        }
        else
        {
          // Turning the switch on writes the stored colour back unchanged, so the colour set
          // earlier is kept.
          uint color = (uint)(*(int*)((nint)GetImpObj() + 140 + 28));
          *(bool*)((nint)GetImpObj() + 140 + 24) = true;
          *(int*)((nint)GetImpObj() + 140 + 28) = (int)color;
        }

          System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Gets/sets backgroundColor field
    /// </summary>
    public unsafe System.Drawing.Color PrcViewBackgroundColor
    {
      get
      {
        unchecked
        {
          // Uses the same byte order as BackgroundColor: red is in the low byte and alpha is in
          // the high byte.
          uint nColor = (uint)(*(int*)((nint)GetImpObj() + 140 + 28));
          System.Drawing.Color ret = System.Drawing.Color.FromArgb(
            (int)(byte)(nColor >> 24), (int)(byte)nColor, (int)(byte)(nColor >> 8), (int)(byte)(nColor >> 16));
        
          System.GC.KeepAlive(this);
        return ret;
        }
      }
      set
      {
        unchecked
        {
          // Setting a colour also turns the background switch on, so UsePrcViewBackground reads
          // true afterwards.
          uint nColor = ((uint)value.A) << 24 | ((uint)value.B) << 16 |
            ((uint)value.G) << 8 | ((uint)value.R);
          *(bool*)((nint)GetImpObj() + 140 + 24) = true;
          *(int*)((nint)GetImpObj() + 140 + 28) = (int)nColor;

          System.GC.KeepAlive(this);
        }
      }
    }


    /// <summary>
    /// Gets/sets a PageParamsCollection containing PageParams
    /// </summary>
    public unsafe Teigha.GraphicsSystem.PageParamsCollection PageParams
    {
      get
      {
        // Walks the native page array from the pointer given by Module1.wxm to the one given by
        // Module1.wxl, in 48-byte steps. Each element's address is wrapped in a new PageParams.
        OdGsPageParams* pb = Module1.wxm((der*)((nint)GetImpObj() + 8));
        OdGsPageParams* pe = Module1.wxl((der*)((nint)GetImpObj() + 8));
        Teigha.GraphicsSystem.PageParamsCollection coll = new Teigha.GraphicsSystem.PageParamsCollection();
        while (pb != pe)
        {
          System.IntPtr unmanagedObject = new System.IntPtr((void *)(pb));
          System.IntPtr pValue = unmanagedObject;
          coll.Add(new Teigha.GraphicsSystem.PageParams(pValue, true));
          pb = (OdGsPageParams*)((nint)pb + 48);
          // The end pointer is fetched again on each pass instead of being kept from before the
          // loop.
          pe = Module1.wxl((der*)((nint)GetImpObj() + 8));
        }
        
          System.GC.KeepAlive(this);
        return coll;
      }
      set
      {
        // Passes each element's native object to Module1.wxf in collection order. This setter
        // makes no separate call to clear existing entries first.
        foreach (Teigha.GraphicsSystem.PageParams val in value)
        {
          Module1.wxf((der*)((nint)GetImpObj() + 8), (OdGsPageParams*)val.GetImpObj());
        }
        
          System.GC.KeepAlive(this);
      }
    }
    
    public unsafe Teigha.Runtime.RXObject PRCContext
    {
      get
      {
        // Wraps the pointer stored in the PRC context slot at PRC offset 16 through
        // RXObject.Create.
        System.IntPtr pValue = new System.IntPtr(*(int*)((nint)GetImpObj() + 140 + 16));
        Teigha.Runtime.RXObject ret = Teigha.Runtime.RXObject.Create(pValue, true);
        
          System.GC.KeepAlive(this);
        return ret;
      }
      set
      {
        // Hands the new object's native pointer and the slot address to Module1.ktv. A null value
        // throws at value.GetImpObj().
        OdRxObject* val = value.GetImpObj();
        Module1.ktv((OdRxObjectPtr*)((nint)GetImpObj() + 140 + 16), val);
        
          System.GC.KeepAlive(this);
      }
    }
  }
}
