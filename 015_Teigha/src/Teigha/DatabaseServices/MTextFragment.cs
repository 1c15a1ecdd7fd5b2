/*
 * Wraps a native OdDbMTextFragment in a disposable managed object; GetImpObj casts the stored
 * handle to a typed pointer in the same way as MText.
 */
using System;
using System.Security;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// Managed proxy implementation for OdDbMTextFragment class.
  /// </summary>
  [Wrapper("OdDbMTextFragment")]  
  public sealed partial class MTextFragment : DisposableWrapper
  {
    #region OdDbMTextFragment
    internal unsafe OdDbMTextFragment* GetImpObj()
    {
      IntPtr ptr = UnmanagedObject;
      unsafe
      {
        void* p = ptr.ToPointer();
        GC.KeepAlive(this);
        return (OdDbMTextFragment*)p;
      }
    }
    #endregion
    /// <summary>
    /// Always passes true as the base's second argument, whereas MText lets its caller choose that
    /// flag.
    /// </summary>
    internal MTextFragment(IntPtr buffer)
      : base(buffer, true)
    {
    }
  }
}
