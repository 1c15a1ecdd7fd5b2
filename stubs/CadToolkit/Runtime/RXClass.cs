// Stands in for the toolkit's runtime class (Teigha.Runtime.RXClass): the class of a toolkit object.
using System;
using System.Collections.Generic;
using Teigha.DatabaseServices;

namespace Teigha.Runtime
{
	public sealed partial class RXClass : RXObject
	{
		/// <summary>Entity classes whose DXF name is not their class name in capitals.</summary>
		static readonly Dictionary<Type, string> dxfNames = new Dictionary<Type, string>
		{
			{ typeof(Polyline), "LWPOLYLINE" },
			{ typeof(Polyline2d), "POLYLINE" },
			{ typeof(DBText), "TEXT" },
			{ typeof(DBPoint), "POINT" },
			{ typeof(Polyline3d), "POLYLINE" },
			{ typeof(AttributeDefinition), "ATTDEF" },
			{ typeof(AttributeReference), "ATTRIB" },
			{ typeof(BlockReference), "INSERT" },
			{ typeof(Solid3d), "3DSOLID" },
			{ typeof(AlignedDimension), "DIMENSION" },
			{ typeof(RotatedDimension), "DIMENSION" },
			{ typeof(Point3AngularDimension), "DIMENSION" },
			{ typeof(LineAngularDimension2), "DIMENSION" },
			{ typeof(DiametricDimension), "DIMENSION" },
			{ typeof(RadialDimension), "DIMENSION" },
			{ typeof(RadialDimensionLarge), "DIMENSION" },
			{ typeof(OrdinateDimension), "DIMENSION" },
			{ typeof(ArcDimension), "ARC_DIMENSION" },
			{ typeof(RasterImage), "IMAGE" },
			{ typeof(MLeader), "MULTILEADER" },
			{ typeof(Table), "ACAD_TABLE" },
			{ typeof(FeatureControlFrame), "TOLERANCE" },
			{ typeof(ProxyEntity), "ACAD_PROXY_ENTITY" },
		};

		readonly Type type;

		/// <summary>
		/// The stub's class wraps no native object (a zero pointer), unlike the toolkit's RXClass,
		/// which stands for a native runtime class.
		/// </summary>
		internal RXClass(Type type) : base(IntPtr.Zero, true)
		{
			this.type = type;
		}

		public string DxfName => dxfNames.TryGetValue(type, out string name) ? name : type.Name.ToUpperInvariant();

		public bool IsDerivedFrom(RXClass other)
		{
			return other.type.IsAssignableFrom(type);
		}
	}
}
