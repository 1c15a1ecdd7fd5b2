/*
 * Exposes a native OdDbRay object as a managed Curve: GetImpObj reinterprets the stored unmanaged
 * pointer as OdDbRay*, and the constructor forwards the pointer and autoDelete unchanged to Curve.
 */
namespace Teigha.DatabaseServices
{
  using System;
  using Teigha.Core;
  using Teigha.Runtime;
  /// <summary>
  /// Managed wrapper class for the ObjectARX Ray.
  /// </summary>
  [Wrapper("AcDbRay")]
  public partial class Ray : Curve
  {
    internal new unsafe OdDbRay* GetImpObj()
    {
      System.IntPtr p = UnmanagedObject;
      void* ptr = p.ToPointer();
      System.GC.KeepAlive(this);
      return(OdDbRay*)ptr;
    }



  #region Constructors
    protected internal Ray(IntPtr unmanagedObjPtr, bool autoDelete)
      : base(unmanagedObjPtr, autoDelete)
    {
    }
  #endregion
  }
}
