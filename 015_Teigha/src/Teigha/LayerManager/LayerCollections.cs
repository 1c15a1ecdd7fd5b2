/*
 * Wraps native layer-manager data for .NET. RelationalExpression holds a pair of strings, a
 * variable and a constant. LayerCollection and LayerFilterCollection present native arrays through
 * the non-generic ICollection interface, and LayerFilterCollectionEnumerator steps through a
 * filter collection by index. Each collection keeps a native array pointer, returned by GetImpObj,
 * next to a reference to a group or filter object, and copies elements out through its indexer and
 * Count.
 */
namespace Teigha.LayerManager
{
  /// <remarks>
  /// This class wraps the OdAcLyLayerStateMgr C++ API class AcLyRelExpr
  /// </remarks>
  [Teigha.Runtime.Wrapper("AcLyRelExpr")]
  public sealed class RelationalExpression
  {
    /// <summary>
    /// Both strings are set only in the internal constructor and never changed, so an instance is
    /// read-only once made.
    /// </summary>
    private string m_constant;
    private string m_variable;
    /// <summary>
    /// Takes the variable before the constant, the reverse of the field declaration order.
    /// </summary>
    internal RelationalExpression(string @var, string con)
    {
      m_variable = @var;
      m_constant = con;
    }
    public string
      Constant
    {
      get
      {
        return m_constant;
      }
    }
    public string
      Variable
    {
      get
      {
        return m_variable;
      }
    }
  }
}
namespace Teigha.LayerManager
{
  /// <remarks>
  /// This class wraps the OdAcLyLayerStateMgr C++ API class AcArray<AcDbObjectId>
  /// </remarks>
  [Teigha.Runtime.Wrapper("AcArray<AcDbObjectId>")]
  public sealed partial class LayerCollection : System.Collections.ICollection
  {
    private LayerGroup m_pLyGroup;
    private unsafe aah* m_coll;

    internal unsafe aah* GetImpObj()
    {
      return m_coll;
    }
    void System.Collections.ICollection.CopyTo(System.Array arr, int index)
    {
      // Copies Count elements, starting at this[0], into arr from position index onward. arr must
      // have room for index + Count slots, or SetValue throws.
      int len = Count;
      for (int i = 0; i < len; i++, index++)
      {
        Teigha.DatabaseServices.ObjectId el = this[i];
        arr.SetValue(el, index);
      }
      
        System.GC.KeepAlive(this);
    }
    /// <summary>
    /// Reports no synchronization and a null SyncRoot, so callers that need thread safety must lock
    /// on an object of their own.
    /// </summary>
    bool System.Collections.ICollection.IsSynchronized
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        return false;
      }
    }
    object System.Collections.ICollection.SyncRoot
    {
      get
      {
        return null;
      }
    }
  }
}
namespace Teigha.LayerManager
{
  /// <remarks>
  /// This class wraps the OdAcLyLayerStateMgr C++ API class AcArray<AcLyLayerFilter*>
  /// </remarks>
  [Teigha.Runtime.Wrapper("AcArray<AcLyLayerFilter*>")]
  public sealed partial class LayerFilterCollection : System.Collections.ICollection
  {
    private LayerFilter m_pLayerFilter;
    private unsafe djq* m_coll;

    /// <summary>
    /// Stores the native array address taken from pCol together with the filter passed in.
    /// </summary>
    internal unsafe LayerFilterCollection(System.IntPtr pCol, LayerFilter filter)
    {
      m_coll = (djq*)pCol.ToPointer();
      m_pLayerFilter = filter;
    }

    internal unsafe djq* GetImpObj()
    {
      return m_coll;
    }
    void System.Collections.ICollection.CopyTo(System.Array arr, int index)
    {
      // Uses the same copy rule as LayerCollection: Count items go into arr starting at index.
      int len = Count;
      for (int i = 0; i < len; i++, index++)
      {
        arr.SetValue(this[i], index);
      }
      
        System.GC.KeepAlive(this);
    }
    bool System.Collections.ICollection.IsSynchronized
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        return false;
      }
    }
    object System.Collections.ICollection.SyncRoot
    {
      get
      {
        return null;
      }
    }
  }
}
namespace Teigha.LayerManager
{
  /// Internal class. Do not use directly
  internal sealed partial class LayerFilterCollectionEnumerator : System.Collections.IEnumerator
  {
    private LayerFilterCollection m_col;
    private int m_i;
    /// <summary>
    /// Starts before the first element, so MoveNext must be called once before the first item is
    /// valid.
    /// </summary>
    public LayerFilterCollectionEnumerator(LayerFilterCollection col)
    {
      m_col = col;
      m_i = -1;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool
      MoveNext()
    {
      m_i = m_i + 1;
      // Count is read on every step, so the enumeration follows changes in the collection's size.
      bool tmp = m_i < m_col.Count;
      
        System.GC.KeepAlive(this);
      return tmp;
    }
    public void Reset()
    {
      // Returns to the before-first position, so the next MoveNext lands on index 0.
      m_i = -1;
    }
  }
}
