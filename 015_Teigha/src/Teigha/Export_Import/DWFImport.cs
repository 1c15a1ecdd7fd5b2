/*
 * Managed wrapper over a native DWF import object: it hands its pointer to the RXObject base and
 * gives it back as a typed native pointer for other wrapper code.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using Teigha.Runtime;
#pragma warning disable 1591

namespace Teigha.Export_Import
{
  [Wrapper("OdDwfImport")]
  public partial class DWFImport : RXObject
  {
    protected internal unsafe TD_DWF_IMPORT.OdDwfImport *GetImpObj()
    {
      IntPtr ptr = UnmanagedObject;
      TD_DWF_IMPORT.OdDwfImport* odDwfImportPtr = (TD_DWF_IMPORT.OdDwfImport *) ptr.ToPointer();
      GC.KeepAlive((object) this);
      return odDwfImportPtr;
    }

    protected internal DWFImport(IntPtr unmanagedPointer, bool autoDelete)
      : base(unmanagedPointer, autoDelete)
    {
    }
  }
}
