// Stands in for the toolkit's leader (Teigha.DatabaseServices.Leader): its vertices, hook line and dimension style.
using System.Reflection;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Leader
	{
		public bool AppendVertex(Point3d vertex)
		{
			vertices.Add(vertex);
			return true;
		}

		public void RemoveLastVertex()
		{
			vertices.RemoveAt(vertices.Count - 1);
		}

		public bool SetVertexAt(int index, Point3d vertex)
		{
			vertices[index] = vertex;
			return true;
		}

		public Point3d VertexAt(int index)
		{
			return vertices[index];
		}

		/// <summary>A leader ends in a hook line (the landing) when it has an annotation.</summary>
		public bool HasHookLine => !Annotation.IsNull;

		/// <summary>The record of the style named by DimensionStyleName, in the leader's drawing (Null when none); setting it takes the record's name.</summary>
		public ObjectId DimensionStyle
		{
			get
			{
				if (Database == null || Database.DimStyleTableId.IsNull)
					return ObjectId.Null;
				var styles = (DimStyleTable)Database.Find(Database.DimStyleTableId);
				return styles.Has(DimensionStyleName) ? styles[DimensionStyleName] : ObjectId.Null;
			}
			set
			{
				if (!value.IsNull)
					DimensionStyleName = ((DimStyleTableRecord)value.Database.Find(value)).Name;
			}
		}

		/// <summary>Takes the style's dimension values that the leader keeps too (the same names), as its own overrides.</summary>
		public void SetDimstyleData(DimStyleTableRecord style)
		{
			foreach (PropertyInfo value in DwgFile.Saved(typeof(DimStyleTableRecord)))
			{
				PropertyInfo own = typeof(Leader).GetProperty(value.Name, value.PropertyType);
				if (own != null && own.CanWrite && value.Name.StartsWith("Dim"))
					own.SetValue(this, value.GetValue(style));
			}
		}
	}
}
