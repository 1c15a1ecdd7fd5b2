// Stands in for the toolkit's subdivision mesh (Teigha.DatabaseServices.SubDMesh).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A mesh of vertices and faces, each face its vertex count then that many vertex indices. It keeps
	/// its smoothing level, the normals, texture points and colours given to its vertices, and the
	/// materials given to its faces; it is not smoothed.
	/// </summary>
	public class SubDMesh : Entity
	{
		readonly List<Point3d> vertices = new List<Point3d>();
		readonly List<int> faces = new List<int>();
		readonly Dictionary<SubentityId, ObjectId> subentityMaterials = new Dictionary<SubentityId, ObjectId>();

		public SubDMesh() : base(IntPtr.Zero, true)
		{
		}

		public int SmoothLevel { get; private set; }
		public int NumberOfVertices => vertices.Count;
		public Point3dCollection Vertices => new Point3dCollection(vertices.ToArray());
		public Int32Collection FaceArray => new Int32Collection(faces.ToArray());
		public Vector3dCollection VertexNormalArray { get; set; } = new Vector3dCollection();
		public Point3dCollection VertexTextureArray { get; set; } = new Point3dCollection();
		public EntityColor[] VertexColorArray { get; set; } = new EntityColor[0];

		/// <summary>Each edge once, as its two vertex indices, in the order the faces first give them.</summary>
		public Int32Collection EdgeArray
		{
			get
			{
				var edges = new Int32Collection();
				var seen = new HashSet<(int, int)>();
				for (int i = 0; i < faces.Count; i += faces[i] + 1)
					for (int j = 0; j < faces[i]; j++)
					{
						int a = faces[i + 1 + j], b = faces[i + 1 + (j + 1) % faces[i]];
						if (seen.Add((Math.Min(a, b), Math.Max(a, b))))
						{
							edges.Add(a);
							edges.Add(b);
						}
					}
				return edges;
			}
		}

		public void SetSubDMesh(Point3dCollection vertexArray, Int32Collection indexArray, int smoothLevel)
		{
			vertices.Clear();
			vertices.AddRange(vertexArray);
			faces.Clear();
			faces.AddRange(indexArray);
			SmoothLevel = smoothLevel;
		}

		public void SetSubentMaterial(SubentityId subentityId, ObjectId materialId)
		{
			subentityMaterials[subentityId] = materialId;
		}

		public ObjectId GetSubentMaterial(SubentityId subentityId)
		{
			return subentityMaterials.TryGetValue(subentityId, out ObjectId id) ? id : MaterialId;
		}

		/// <summary>The mesh that facets an entity; the stand-in's solids and surfaces have no body, so it is empty.</summary>
		public static MeshDataCollection GetObjectMesh(Entity entity, MeshFaceterData faceter)
		{
			return new MeshDataCollection(new Point3dCollection(), new Int32Collection());
		}

		public override void TransformBy(Matrix3d transform)
		{
			for (int i = 0; i < vertices.Count; i++)
				vertices[i] = vertices[i].TransformBy(transform);
		}

		internal override IEnumerable<Point3d> DefiningPoints => vertices;

		/// <summary>The vertices in the drawing file: x,y,z, split by ';'.</summary>
		[Saved]
		internal string VertexList
		{
			get => SavedAttribute.Join(vertices.Select(p => new[] { p.X, p.Y, p.Z }));
			set
			{
				vertices.Clear();
				vertices.AddRange(SavedAttribute.Split(value).Select(n => new Point3d(n[0], n[1], n[2])));
			}
		}

		/// <summary>The faces in the drawing file: the face list's numbers, split by ';'.</summary>
		[Saved]
		internal string FaceList
		{
			get => SavedAttribute.Join(faces.Select(n => new double[] { n }));
			set
			{
				faces.Clear();
				faces.AddRange(SavedAttribute.Split(value).Select(n => (int)n[0]));
			}
		}
	}
}
