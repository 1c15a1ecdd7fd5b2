// Stands in for the toolkit's solid modeler module (Teigha.ModelerGeometry.ModelerModule); none loads in the stand-in (DynamicLinker answers null), so this is the type callers cast to.
using System;
using Teigha.Runtime;

namespace Teigha.ModelerGeometry
{
	public abstract class ModelerModule : Module
	{
		TriangulationParams triangulation = new TriangulationParams(false);

		protected internal ModelerModule(IntPtr unmanagedObjPtr, bool autoDelete) : base(unmanagedObjPtr, autoDelete)
		{
		}

		/// <summary>Keeps a copy of the settings, so later changes to the caller's object don't reach the module.</summary>
		public void SetTriangulationParams(TriangulationParams settings) => triangulation = settings.Copy();
		public TriangulationParams GetTriangulationParams() => triangulation.Copy();
	}
}
