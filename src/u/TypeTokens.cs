using System;

namespace u
{
	internal static class TypeTokens
	{
		/// <summary>
		/// A type token of the program's own module; one that names no type throws.
		/// </summary>
		internal static RuntimeTypeHandle GetHandle(int token)
		{
			return typeof(TypeTokens).Module.ResolveType(token).TypeHandle;
		}
	}
}
