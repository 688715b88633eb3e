/*
 * Turns integer metadata tokens into runtime type and field handles, resolving them within this
 * assembly's first module.
 */
using System;

namespace Metadata
{
	internal class MetadataTokenResolver
	{
		internal static ModuleHandle module;

		/// <summary>
		/// Runs once before first use, so both resolvers share one cached handle.
		/// </summary>
		static MetadataTokenResolver()
		{
			module = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
		}

		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return module.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return module.GetRuntimeFieldHandleFromMetadataToken(token);
		}
	}
}
