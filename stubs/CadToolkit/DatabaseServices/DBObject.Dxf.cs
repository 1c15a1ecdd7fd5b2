// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): its data written to a DXF filer, and itself as a drawable.
using System;
using System.Reflection;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		public GraphicsInterface.Drawable Drawable => this;

		/// <summary>
		/// Writes the object to the filer: its class and handle, then each value its drawing file keeps
		/// (see DwgFile), by kind: texts, reals, integers, flags, points, vectors, scales, colours and ids.
		/// </summary>
		public void DxfOut(DxfFiler filer)
		{
			filer.WriteString(DxfCode.Start, GetRXClass().DxfName);
			filer.WriteHandle(DxfCode.Handle, Handle);
			filer.AtSubclassData(GetRXClass().Name);
			int precision = filer.Precision;
			foreach (PropertyInfo property in DwgFile.Saved(GetType()))
			{
				object value = property.GetValue(this);
				switch (value)
				{
					case null:
						break;
					case string text:
						filer.WriteString(DxfCode.Text, text);
						break;
					case double number:
						filer.WriteDouble(DxfCode.Real, number, precision);
						break;
					case bool flag:
						filer.WriteBoolean(DxfCode.Bool, flag);
						break;
					case short number:
						filer.WriteInt16(DxfCode.Int16, number);
						break;
					case Enum _:
					case int _:
						filer.WriteInt32(DxfCode.Int32, Convert.ToInt32(value));
						break;
					case long number:
						filer.WriteInt64(DxfCode.Int32, number);
						break;
					case byte number:
						filer.WriteByte(DxfCode.Int8, number);
						break;
					case Point3d point:
						filer.WritePoint3d(DxfCode.XCoordinate, point, precision);
						break;
					case Point2d point:
						filer.WritePoint2d(DxfCode.XCoordinate, point, precision);
						break;
					case Vector3d vector:
						filer.WriteVector3d(DxfCode.NormalX, vector, precision);
						break;
					case Vector2d vector:
						filer.WriteVector2d(DxfCode.NormalX, vector, precision);
						break;
					case Scale3d scale:
						filer.WriteScale3d(DxfCode.XCoordinate, scale, precision);
						break;
					case Color color:
						filer.WriteInt16(DxfCode.Color, color.ColorIndex);
						break;
					case ObjectId id:
						filer.WriteObjectId(DxfCode.SoftPointerId, id);
						break;
				}
			}
		}
	}
}
