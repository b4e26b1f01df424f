using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;

namespace TelbeRen.ValiFrame.Instruments
{
	/// <summary>
	/// What a module offers beside the generator's own settings.
	/// </summary>
	[Flags]
	public enum ApplicationCapabilities
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>The reference clock is set up.</summary>
		ReferenceClockSource = 1,
		/// <summary>The analyzer's clock recovery is set up.</summary>
		CdrAvailability = 2,
		/// <summary>PWM mode is set up.</summary>
		PwmAvailability = 4
	}

	/// <summary>
	/// A standard-specific module, hosted in the main window as a <see cref="UserControl"/>.
	/// </summary>
	public interface IApplicationControl
	{
		/// <summary>
		/// The <see cref="Instruments.ApplicationCapabilities"/> under their older names.
		/// </summary>
		static class ApplicationCapabilities
		{
			/// <summary>The reference clock is set up.</summary>
			public const Instruments.ApplicationCapabilities REF_CLOCK = Instruments.ApplicationCapabilities.ReferenceClockSource;
			/// <summary>The analyzer is set up.</summary>
			public const Instruments.ApplicationCapabilities ANALYZER = Instruments.ApplicationCapabilities.CdrAvailability;
		}

		/// <summary>Shows or hides the module's tooltips.</summary>
		bool ShowTooltips { set; }

		/// <summary>The names of the module's product for the product group.</summary>
		ProductConfiguration GetProductConfiguration(ProductGroupE productGroup);

		/// <summary>The module's file filters.</summary>
		ApplicationInfo GetApplicationInfo();

		/// <summary>Creates the generator the module drives.</summary>
		FrameGenerator Init();

		/// <summary>The module's own jitter dialog; null for the GUI's.</summary>
		IFrameGeneratorDialog GetJitterDialogInstance();

		/// <summary>The module's own timing dialog; null for the GUI's.</summary>
		IFrameGeneratorDialog GetTimingDialogInstance();

		/// <summary>The module's tools menu; null for none.</summary>
		ToolStripMenuItem GetToolsCollection();

		/// <summary>The GUI offers expert mode.</summary>
		bool RequiresExpertMode();

		/// <summary>Writes the processed script of each instrument into the folder.</summary>
		void GenerateValiFrameScripts(string folderPath);

		/// <summary>The script for the instrument; throws <see cref="PlaintextScriptException"/> when it does not process.</summary>
		string GetScript(bool processed, string targetInstrument);

		/// <summary>Prepares an apply.</summary>
		void PreApply();

		/// <summary>Applies the module's settings; throws <see cref="PlaintextApplicationControlException"/> on failure.</summary>
		void Apply();

		/// <summary>Shows the sequencer state.</summary>
		void SetSequencerState(bool enabled, string stateText);

		/// <summary>What the module offers.</summary>
		Instruments.ApplicationCapabilities GetApplicationCapabilities();

		/// <summary>Restores the module's default settings.</summary>
		void RestoreDefaultSettings();

		/// <summary>Shows the connection info.</summary>
		void ShowConnectionDialog(GenericSystemConnectionInfo connectionInfo);
	}

	/// <summary>
	/// A dialog that the main window shows and applies.
	/// </summary>
	public interface IFrameGeneratorDialog
	{
		/// <summary>The dialog is shown.</summary>
		bool Visible { get; }

		/// <summary>Sends the dialog's settings; false after an error has been shown.</summary>
		bool Apply();

		/// <summary>Shows the dialog.</summary>
		void Show(IWin32Window owner);

		/// <summary>Brings the dialog to the front.</summary>
		void BringToFront();
	}

	/// <summary>
	/// The file filters of a module.
	/// </summary>
	public class ApplicationInfo
	{
		/// <summary>Filter of sequence files.</summary>
		public string SequenceFileFilter { get; set; }

		/// <summary>Filter of settings files.</summary>
		public string SettingsFileFilter { get; set; }
	}

	/// <summary>
	/// A standard and the module DLL that implements it.
	/// </summary>
	public struct ProtocolSpecification
	{
		/// <summary>The standard's name.</summary>
		public string Name { get; set; }

		/// <summary>The module's DLL, beside the program.</summary>
		public string DllFileName { get; set; }
	}

	/// <summary>
	/// The standards there are modules for.
	/// </summary>
	public static class KnownStandards
	{
		private static readonly ProtocolSpecification[] m_Standards =
		{
			new ProtocolSpecification { Name = "Generic", DllFileName = "TelbeRen.GenericFrameGenerator.dll" }
		};

		/// <summary>The standards' names.</summary>
		public static IEnumerable<string> Names
		{
			get { return m_Standards.Select(s => s.Name); }
		}

		/// <summary>The standard of that name; null for an unknown name.</summary>
		public static ProtocolSpecification? GetFromName(string name)
		{
			foreach (var standard in m_Standards)
			{
				if (string.Equals(standard.Name, name, StringComparison.OrdinalIgnoreCase))
				{
					return standard;
				}
			}
			return null;
		}

		/// <summary>The standard that a switch "-standard=NAME" names; null without such a switch.</summary>
		public static ProtocolSpecification? GetFromCommandLineSwitches(string[] args)
		{
			const string prefix = "-standard=";
			foreach (string arg in args)
			{
				if (arg.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
				{
					return GetFromName(arg.Substring(prefix.Length));
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Services that the program registers for the framework.
	/// </summary>
	public static class Services
	{
		/// <summary>How the user is asked.</summary>
		public static UserInteraction UserInteraction { get; private set; }

		/// <summary>Registers how the user is asked.</summary>
		public static void RegisterUserInteraction(UserInteraction userInteraction)
		{
			UserInteraction = userInteraction;
		}
	}
}
