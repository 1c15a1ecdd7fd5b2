// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): its data written to a binary filer.
using System;
using System.Reflection;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		/// <summary>Writes the object to the filer: its handle, then each value its drawing file keeps (see DwgFile), by kind.</summary>
		public void DwgOut(DwgFiler filer)
		{
			filer.WriteHandle(Handle);
			foreach (PropertyInfo property in DwgFile.Saved(GetType()))
			{
				object value = property.GetValue(this);
				switch (value)
				{
					case null:
						break;
					case string text:
						filer.WriteString(text);
						break;
					case double number:
						filer.WriteDouble(number);
						break;
					case bool flag:
						filer.WriteBoolean(flag);
						break;
					case short number:
						filer.WriteInt16(number);
						break;
					case Enum _:
					case int _:
						filer.WriteInt32(Convert.ToInt32(value));
						break;
					case long number:
						filer.WriteInt64(number);
						break;
					case byte number:
						filer.WriteByte(number);
						break;
					case Point3d point:
						filer.WritePoint3d(point);
						break;
					case Point2d point:
						filer.WritePoint2d(point);
						break;
					case Vector3d vector:
						filer.WriteVector3d(vector);
						break;
					case Vector2d vector:
						filer.WriteVector2d(vector);
						break;
					case Scale3d scale:
						filer.WriteScale3d(scale);
						break;
					case Color color:
						filer.WriteInt16(color.ColorIndex);
						break;
					case ObjectId id:
						filer.WriteSoftPointerId(id);
						break;
				}
			}
		}
	}
}
