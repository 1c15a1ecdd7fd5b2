/*
 * Exposes a native OdDbMText object as a managed Entity: the constructor hands the pointer and
 * autoDelete flag to the base class, and GetImpObj returns that pointer typed as OdDbMText*.
 */
namespace Teigha.DatabaseServices
{
  using System;
  using System.ComponentModel;
  using Teigha.Core;
  using Teigha.Runtime;
  using Teigha.Colors;
  /// <summary>
  /// Managed wrapper class for the ObjectARX MText.
  /// </summary>
  [Wrapper("AcDbMText")]
  [TypeDescriptionProvider(typeof(Teigha.ComponentModel.TypeDescriptionProvider<MText>))]
  public class MText : Entity
  {
    internal new unsafe OdDbMText* GetImpObj()
    {
      System.IntPtr p = UnmanagedObject;
      void* ptr = p.ToPointer();
      // Keeps this wrapper reachable until its pointer has been read from UnmanagedObject.
      System.GC.KeepAlive(this);
      return(OdDbMText*)ptr;
    }



  #region Constructors
    protected internal MText(IntPtr unmanagedObjPtr, bool autoDelete)
      : base(unmanagedObjPtr, autoDelete)
    {
    }
  #endregion
  }
}
