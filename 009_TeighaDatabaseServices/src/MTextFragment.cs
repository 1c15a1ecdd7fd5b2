/*
 * Wraps a native OdDbMTextFragment, and GetImpObj returns the stored pointer typed as
 * OdDbMTextFragment*.
 */
namespace Teigha.DatabaseServices {
  using System;
  using Teigha.Core;
  using Teigha.Runtime;

  [Wrapper("OdDbMTextFragment")]
  public sealed class MTextFragment : DisposableWrapper {
    internal new unsafe OdDbMTextFragment* GetImpObj()
    {
      System.IntPtr p = UnmanagedObject;
      void* ptr = p.ToPointer();
      System.GC.KeepAlive(this);
      return(OdDbMTextFragment*)ptr;
    }
    /// <summary>
    /// Passes true as the second base argument, where MText and Ray let the caller choose that
    /// value.
    /// </summary>
    internal MTextFragment(System.IntPtr buffer)
      : base(buffer, true)
    {
    }
  }
}
