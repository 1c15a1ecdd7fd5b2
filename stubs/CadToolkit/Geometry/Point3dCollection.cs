// Stands in for the toolkit's point list (Teigha.Geometry.Point3dCollection): a toolkit object holding a list of points.
using System;
using System.Collections;
using System.Collections.Generic;
using Teigha.Runtime;

namespace Teigha.Geometry
{
	public class Point3dCollection : DisposableWrapper, IList<Point3d>
	{
		readonly List<Point3d> points = new List<Point3d>();

		/// <summary>
		/// This stub wraps a zero pointer and keeps the points in a managed list, while the
		/// toolkit's collection wraps a native point array.
		/// </summary>
		public Point3dCollection() : base(IntPtr.Zero, true)
		{
		}

		public Point3dCollection(Point3d[] points) : this()
		{
			this.points.AddRange(points);
		}

		public int Count => points.Count;
		public bool IsReadOnly => false;

		public Point3d this[int index]
		{
			get => points[index];
			set => points[index] = value;
		}

		public void Add(Point3d item) => points.Add(item);
		public void Insert(int index, Point3d item) => points.Insert(index, item);
		public bool Remove(Point3d item) => points.Remove(item);
		public void RemoveAt(int index) => points.RemoveAt(index);
		public void Clear() => points.Clear();
		public bool Contains(Point3d item) => points.Contains(item);
		public int IndexOf(Point3d item) => points.IndexOf(item);
		public void CopyTo(Point3d[] array, int arrayIndex) => points.CopyTo(array, arrayIndex);
		public IEnumerator<Point3d> GetEnumerator() => points.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		public Point3d[] ToArray()
		{
			return points.ToArray();
		}
	}
}
