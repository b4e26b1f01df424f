using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TelbeRen.ValiFrame.Instruments;

namespace TelbeRen.ValiFrame.Base
{
	/// <summary>
	/// A module type found by <see cref="VFComponentLoader"/>.
	/// </summary>
	public class VFComponent
	{
		private readonly Type m_Type;

		internal VFComponent(Type type)
		{
			m_Type = type;
		}

		/// <summary>
		/// Creates an instance of the module.
		/// </summary>
		public object CreateInstance()
		{
			return Activator.CreateInstance(m_Type);
		}
	}

	/// <summary>
	/// Loads a module DLL.
	/// </summary>
	public class VFComponentLoader
	{
		/// <summary>
		/// Loads the DLL and finds its one public type that implements
		/// <see cref="IApplicationControl"/>. A relative name is taken beside the program.
		/// </summary>
		/// <returns>False when the file or such a type is missing.</returns>
		public bool Load(string dllFileName, out VFComponent component)
		{
			component = null;
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dllFileName);
			if (!File.Exists(path))
			{
				return false;
			}
			var types = Assembly.LoadFrom(path).GetExportedTypes()
				.Where(t => typeof(IApplicationControl).IsAssignableFrom(t) && !t.IsAbstract).ToList();
			if (types.Count != 1)
			{
				return false;
			}
			component = new VFComponent(types[0]);
			return true;
		}
	}
}
