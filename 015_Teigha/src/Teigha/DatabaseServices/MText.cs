/*
 * Wraps a native OdDbMText object as a managed Entity; the constructor hands the native pointer to
 * the base class, and GetImpObj casts the stored handle back to a typed native pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// Managed proxy implementation for AcDbMText class.
  /// </summary>
  [Wrapper("AcDbMText")]
  [TypeDescriptionProvider(typeof(Teigha.ComponentModel.TypeDescriptionProvider<MText>))]
  public partial class MText : Entity
  {
    #region OdDbMText

    internal unsafe OdDbMText* GetImpObj()
    {
      IntPtr ptr = UnmanagedObject;
      unsafe
      {
        void* p = ptr.ToPointer();
        // Keeps this wrapper reachable until the pointer has been read, so it cannot be finalized
        // while the handle is in use.
        GC.KeepAlive(this);
        return (OdDbMText*)p;
      }
    }
    #endregion
    protected internal MText(IntPtr unmanagedObjPtr, [MarshalAs(UnmanagedType.U1)]bool autoDelete)
      : base(unmanagedObjPtr, autoDelete)
    {

    }
  }
}
