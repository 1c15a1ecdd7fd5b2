// Stands in for the toolkit's hatch loop kinds (Teigha.DatabaseServices.HatchLoopTypes), flags as in the drawing file.
using System;

namespace Teigha.DatabaseServices
{
	[Flags]
	public enum HatchLoopTypes
	{
		Default = 0,
		External = 1,
		Polyline = 2,
		Derived = 4,
		Textbox = 8,
		Outermost = 16
	}
}
