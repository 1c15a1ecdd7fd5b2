// Stands in for the toolkit's parameter of a dynamic block (Teigha.Internal.DatabaseServices.BlockParameter).
using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Teigha.Internal.DatabaseServices
{
	/// <summary>
	/// A node of a dynamic block's graph with a name and named properties. The stand-in has no dynamic
	/// blocks (see EvalGraph), so a parameter has no properties and no connections.
	/// </summary>
	public abstract class BlockParameter : DBObject
	{
		protected BlockParameter() : base(IntPtr.Zero, true)
		{
		}

		public string Name { get; set; } = "";

		public BlockParameterPropertyDescriptorCollection PropertyDescription => new BlockParameterPropertyDescriptorCollection();

		/// <summary>The property of another node that the property is connected to: none.</summary>
		public string GetPropertyConnectionName(string propertyName)
		{
			return "";
		}

		/// <summary>The value of the named property: null, as there is none.</summary>
		public object GetPropertyValue(string propertyName)
		{
			return null;
		}

		public object GetPropertyValue(string propertyName, ref Matrix3d transform)
		{
			return GetPropertyValue(propertyName);
		}
	}
}
