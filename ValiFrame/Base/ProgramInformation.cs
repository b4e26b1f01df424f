namespace TelbeRen.ValiFrame.Base
{
	/// <summary>
	/// The instrument family a program drives.
	/// </summary>
	public enum ProductGroupE
	{
		/// <summary>BERTs of the M8000 series.</summary>
		M8000
	}

	/// <summary>
	/// The kind of program.
	/// </summary>
	public enum ProgramTypeE
	{
		/// <summary>A frame generator.</summary>
		Generator
	}

	/// <summary>
	/// Names of a product, as a module gives them for its product group.
	/// </summary>
	public class ProductConfiguration
	{
		/// <summary>
		/// The program's name, e.g. the main window's title.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// The standard the module implements.
		/// </summary>
		public string Standard { get; set; }

		/// <summary>
		/// A short label of the standard for messages.
		/// </summary>
		public string StandardLabelShort { get; set; }
	}

	/// <summary>
	/// What the running program is.
	/// </summary>
	public static class ProgramInformation
	{
		private static ProductConfiguration m_Configuration = new ProductConfiguration();

		/// <summary>
		/// The instrument family; set at the start.
		/// </summary>
		public static ProductGroupE ProductGroup { get; set; }

		/// <summary>
		/// The kind of program; set at the start.
		/// </summary>
		public static ProgramTypeE ProgramType { get; set; }

		/// <summary>
		/// The program's name.
		/// </summary>
		public static string Name
		{
			get { return m_Configuration.Name; }
		}

		/// <summary>
		/// The standard of the loaded module.
		/// </summary>
		public static string Standard
		{
			get { return m_Configuration.Standard; }
		}

		/// <summary>
		/// A short label of the standard.
		/// </summary>
		public static string StandardLabelShort
		{
			get { return m_Configuration.StandardLabelShort; }
		}

		/// <summary>
		/// Takes the names of the loaded module's product.
		/// </summary>
		public static void Setup(ProductConfiguration productConfiguration)
		{
			m_Configuration = productConfiguration;
		}
	}
}
