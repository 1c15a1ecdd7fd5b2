// Stands in for the native objects the toolkit's wrappers point at: zeroed blocks of native memory, kept for the life of the process.
using System;
using System.Runtime.InteropServices;

namespace Teigha.Runtime
{
	internal static class NativeBlock
	{
		/// <summary>A zeroed block of the given size, so that fields read and written at fixed offsets keep what is set.</summary>
		internal static unsafe IntPtr Allocate(int size)
		{
			IntPtr block = Marshal.AllocHGlobal(size);
			byte* p = (byte*)block;
			for (int i = 0; i < size; i++)
				p[i] = 0;
			return block;
		}
	}
}
