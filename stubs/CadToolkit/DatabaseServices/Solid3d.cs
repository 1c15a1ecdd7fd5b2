// Stands in for the drawing toolkit's 3D solid (Teigha.DatabaseServices.Solid3d).
using System;
using System.Collections.Generic;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A solid. Solid modelling is not rebuilt in the stand-in: making a primitive, extruding,
	/// sweeping, lofting, revolving, booleans and face edits leave the solid as it is (it has no
	/// body). It keeps its history flags and the colours and materials given to its faces.
	/// </summary>
	public partial class Solid3d : Entity
	{
		readonly Dictionary<SubentityId, Color> subentityColors = new Dictionary<SubentityId, Color>();
		readonly Dictionary<SubentityId, ObjectId> subentityMaterials = new Dictionary<SubentityId, ObjectId>();

		public Solid3d() : base(IntPtr.Zero, true)
		{
		}

		public bool RecordHistory { get; set; }
		public bool ShowHistory { get; set; }
		public bool IsNull => true;
		public int NumChanges => 0;
		public double Area => 0;
		public Solid3dMassProperties MassProperties => new Solid3dMassProperties();

		public void CreateBox(double xLength, double yLength, double zLength)
		{
		}

		public void CreateWedge(double xLength, double yLength, double zLength)
		{
		}

		public void CreateSphere(double radius)
		{
		}

		public void CreateTorus(double majorRadius, double minorRadius)
		{
		}

		public void CreatePyramid(double height, int sides, double radius, double topRadius)
		{
		}

		public void CreateFrustum(double height, double xRadius, double yRadius, double topXRadius)
		{
		}

		public void CreateRevolvedSolid(Entity revolveEntity, Point3d axisPoint, Vector3d axisDir, double revolveAngle, double startAngle, RevolveOptions revolveOptions)
		{
		}

		public void Revolve(Region region, Point3d axisPoint, Vector3d axisDir, double angleOfRevolution)
		{
		}

		public void CreateExtrudedSolid(Entity profile, Vector3d direction, SweepOptions sweepOptions)
		{
		}

		public void CreateSweptSolid(Entity sweepEntity, Entity pathEntity, SweepOptions sweepOptions)
		{
		}

		public void CreateLoftedSolid(Entity[] crossSectionCurves, Entity[] guideCurves, Entity pathCurve, LoftOptions options)
		{
		}

		public void Extrude(Region region, double height, double taperAngle)
		{
		}

		public void BooleanOperation(BooleanOperationType operation, Solid3d solid)
		{
		}

		public void TaperFaces(SubentityId[] faceSubentityIds, Point3d basePoint, Vector3d draftVector, double draftAngle)
		{
		}

		public void SetSubentityColor(SubentityId subentityId, Color color)
		{
			subentityColors[subentityId] = color;
		}

		public Color GetSubentityColor(SubentityId subentityId)
		{
			return subentityColors.TryGetValue(subentityId, out Color color) ? color : Color;
		}

		public void SetSubentityMaterial(SubentityId subentityId, ObjectId materialId)
		{
			subentityMaterials[subentityId] = materialId;
		}

		/// <summary>The faces, edges or vertices drawn under a graphics marker; a solid with no body draws none.</summary>
		public FullSubentityPath[] GetSubentityPathsAtGraphicsMarker(SubentityType type, IntPtr graphicsSystemMarker, Point3d pickPoint, Matrix3d viewTransform)
		{
			return new FullSubentityPath[0];
		}
	}
}
