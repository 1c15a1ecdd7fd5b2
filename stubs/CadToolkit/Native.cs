// Stands in for the drawing toolkit's native types: opaque, never read through.
namespace Teigha.DatabaseServices
{
	internal struct OdDbMText { }
	internal struct OdDbMTextFragment { }
	internal struct OdDbRay { }
}

// The toolkit's core namespace, which Ray.cs imports; it gets types as callers need them.
namespace Teigha.Core
{
}
