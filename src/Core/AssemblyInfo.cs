using System;

namespace Core
{
	public class AssemblyInfoAttribute : Attribute
	{
		public AssemblyInfoAttribute( string str ) {}
	}

	internal partial class EmbeddedAssemblyLoader
	{
		private static readonly System.Reflection.Assembly loadedAssembly;
		

		static EmbeddedAssemblyLoader()
		{
			System.AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(OnResourceResolve);
			System.AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);

			System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			string assemblyName = GetEmbeddedAssemblyName( executingAssembly );
			loadedAssembly = System.Reflection.Assembly.Load( assemblyName );
		}
	}
}
