// Stands in for the drawing toolkit's material (Teigha.DatabaseServices.Material).
using System;
using Teigha.GraphicsInterface;

namespace Teigha.DatabaseServices
{
	/// <summary>A named material, kept in the database's material dictionary.</summary>
	public partial class Material : DBObject
	{
		public Material() : base(IntPtr.Zero, true)
		{
		}

		public string Name { get; set; }
		public string Description { get; set; }
		public MaterialDiffuseComponent Diffuse { get; set; }
	}
}
