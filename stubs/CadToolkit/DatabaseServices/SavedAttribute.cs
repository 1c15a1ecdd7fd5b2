// Part of the toolkit stand-in's file format: marks a property that the drawing file saves although
// it has no public setter (see DwgFile).
using System;

namespace Teigha.DatabaseServices
{
	[AttributeUsage(AttributeTargets.Property)]
	sealed class SavedAttribute : Attribute
	{
	}
}
