using System;

namespace u
{
	internal static class bi
	{
		/// <summary>
		/// A type token of the program's own module; one that names no type throws.
		/// </summary>
		internal static RuntimeTypeHandle bhe(int token)
		{
			return typeof(bi).Module.ResolveType(token).TypeHandle;
		}
	}
}
