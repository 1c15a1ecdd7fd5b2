// Stands in for the toolkit's image display options (Teigha.DatabaseServices.ImageDisplayOptions).
using System;

namespace Teigha.DatabaseServices
{
	[Flags]
	public enum ImageDisplayOptions
	{
		Show = 1
	}
}
