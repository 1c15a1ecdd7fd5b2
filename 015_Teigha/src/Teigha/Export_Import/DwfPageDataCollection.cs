/*
 * Typed list of DWFPageData wrappers built on CollectionBase. The export settings' PageData getter
 * fills it, and that property's setter or GetArray later hand each item's native record to
 * Module1.xfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Teigha.Runtime;

#pragma warning disable 1591

namespace Teigha.Export_Import
{
  public class DwfPageDataCollection : CollectionBase, IList
  {
    public DwfPageDataCollection()
    {
    }

    /// <summary>
    /// Goes through the items in index order and passes each native page record, together with
    /// verts, to Module1.xfo; an empty collection makes no calls.
    /// </summary>
    internal unsafe void GetArray(dfd* verts)
    {
      int index = 0;
      if (0 < this.InnerList.Count)
      {
        do
        {
          TD_DWF_EXPORT.DwfPageData* impObj = ((DWFPageData) this.InnerList[index]).GetImpObj();
          Module1.xfo(verts, impObj);
          index=index+1;
        }
        while (index < this.InnerList.Count);
      }
    }

    public int Add(DWFPageData value)
    {
      int num = this.InnerList.Add((object) value);
      GC.KeepAlive((object) this);
      return num;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool Contains(DWFPageData value)
    {
      bool flag = this.InnerList.Contains((object)value);
      GC.KeepAlive((object) this);
      return flag;
    }

    public void CopyTo(DWFPageData[] array, int index)
    {
      this.InnerList.CopyTo((Array) array, index);
    }

    public int IndexOf(DWFPageData value)
    {
      int num = this.InnerList.IndexOf((object) value);
      GC.KeepAlive((object) this);
      return num;
    }

    public void Insert(int index, DWFPageData value)
    {
      this.InnerList.Insert(index, (object) value);
    }

    /// <summary>
    /// CollectionBase calls this before adding, inserting or replacing through its IList members,
    /// and it rejects null and anything that is not a DWFPageData. The typed members here use
    /// InnerList directly and skip this check.
    /// </summary>
    protected override void OnValidate(object value)
    {
      if ((DisposableWrapper) (value as DWFPageData) == (DisposableWrapper) null)
        throw new InvalidCastException();
    }

    public void Remove(DWFPageData value)
    {
      this.InnerList.Remove((object) value);
    }

    /// <summary>
    /// Reads cast the stored object back to DWFPageData; an index outside 0 to Count - 1 makes the
    /// inner list throw ArgumentOutOfRangeException.
    /// </summary>
    public DWFPageData this[int index]
    {
      get
      {
        DWFPageData dwfPageData = (DWFPageData) this.InnerList[index];
        GC.KeepAlive((object) this);
        return dwfPageData;
      }
      set
      {
        this.InnerList[index] = (object) value;
      }
    }

    object IList.this[int index]
    {
      get
      {
        object innerList = this.InnerList[index];
        GC.KeepAlive((object) this);
        return innerList;
      }
      set
      {
        this.InnerList[index] = value;
      }
    }
  }
}
