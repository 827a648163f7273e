// Stand-in for the missing half of Core.EmbeddedAssemblyLoader (the other half is in
// src/Core/AssemblyInfo.cs): the product's wrapper loads an assembly embedded in its resources.
// This build embeds nothing, so the assembly it names is the executing assembly itself and the
// two resolve handlers answer only requests for that assembly or its resources.
using System;
using System.Reflection;

namespace Core
{
	internal partial class EmbeddedAssemblyLoader
	{
		/// <summary>
		/// Names the assembly to load: this build embeds none, so it is the executing assembly.
		/// </summary>
		private static string GetEmbeddedAssemblyName(Assembly executingAssembly)
		{
			return executingAssembly.FullName;
		}

		/// <summary>
		/// Answers a resource request with the loaded assembly when it holds that resource, else null.
		/// </summary>
		private static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
		{
			if (loadedAssembly != null && loadedAssembly.GetManifestResourceInfo(args.Name) != null)
			{
				return loadedAssembly;
			}
			return null;
		}

		/// <summary>
		/// Answers an assembly request with the loaded assembly when the simple names match, else null.
		/// </summary>
		private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
		{
			if (loadedAssembly != null && new AssemblyName(args.Name).Name == loadedAssembly.GetName().Name)
			{
				return loadedAssembly;
			}
			return null;
		}
	}
}
