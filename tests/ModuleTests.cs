/*
 * Exercises the generic standard's module end to end. Each test picks the module from command-line
 * switches, loads its component DLL, creates the module and sets up program information from its
 * product configuration, then calls Init for the generator. The generator and the module's script
 * text box are then driven directly to check script parsing, saving and loading settings,
 * per-instrument script files and the about box.
 */
using System.IO;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Framework.UserInterface;
using TelbeRen.ValiFrame.Instruments;
using Xunit;

namespace Tests
{
	public class ModuleTests
	{
		// Loads the module as the main window does: by the DLL the standard's switch names.
		private static IApplicationControl LoadModule()
		{
			// Element 0 stands for the program path, and only the switch after it selects the
			// standard. Value is read without a check, so this helper relies on Generic being
			// known, which the theory below confirms.
			var standard = KnownStandards.GetFromCommandLineSwitches(new[] { "gui.exe", "-standard=Generic" });
			Assert.True(new VFComponentLoader().Load(standard.Value.DllFileName, out VFComponent component));
			var module = (IApplicationControl)component.CreateInstance();
			// Setup has to run before ProgramInformation.Name is read or the about box opens,
			// since the tests expect both to carry the configured name.
			ProgramInformation.Setup(module.GetProductConfiguration(ProgramInformation.ProductGroup));
			return module;
		}

		private static TextBox ScriptBox(IApplicationControl module)
		{
			// The true argument makes Find search every nested control. Indexing [0] throws if no
			// control has that name, and the cast expects a TextBox.
			return (TextBox)((UserControl)module).Controls.Find("ScriptTextBox", true)[0];
		}

		/// <summary>
		/// The second row shows that switch and standard names match case-insensitively. An unknown
		/// standard, or a switch that names none, yields null.
		/// </summary>
		[Theory]
		[InlineData("-standard=Generic", "TelbeRen.GenericFrameGenerator.dll")]
		[InlineData("-STANDARD=generic", "TelbeRen.GenericFrameGenerator.dll")]
		[InlineData("-standard=Other", null)]
		[InlineData("-expert", null)]
		public void StandardSwitchNamesTheModule(string argument, string dllFileName)
		{
			Assert.Equal(dllFileName, KnownStandards.GetFromCommandLineSwitches(new[] { "gui.exe", argument })?.DllFileName);
		}

		[Fact]
		public void LoadedModuleGivesAGeneratorAndADefaultScriptThatParses()
		{
			var module = LoadModule();
			Assert.Equal("Generic Frame Generator", ProgramInformation.Name);

			var generator = module.Init();

			Assert.True(generator.UseSequencer && generator.UseInterferenceSetup() && generator.Use50OhmToGNDTermination && generator.UseForceAmplitudeLevel);
			Assert.Contains(generator.SettingsList, element => element is VFObjectList list && list.Name == "Main GUI");
			// GetScript(true, null) returns the processed default script, which must parse into a
			// sequence.
			Assert.NotNull(generator.GeneratePatternSequence(module.GetScript(true, null)));
		}

		[Fact]
		public void ProcessingABadScriptThrowsButTheUnprocessedScriptIsReturned()
		{
			var module = LoadModule();
			module.Init();
			// G is not a hex digit, so this text is accepted as it is typed but fails once it is
			// processed.
			ScriptBox(module).Text = "Frame: 0x12G4 loop";

			// With processing off, the raw text comes back unchanged; with processing on, the same
			// text throws.
			Assert.Equal("Frame: 0x12G4 loop", module.GetScript(false, null));
			Assert.Throws<PlaintextScriptException>(() => module.GetScript(true, null));
		}

		[Fact]
		public void EditedScriptIsSavedAndLoadedWithTheSettings()
		{
			var module = LoadModule();
			var generator = module.Init();
			var box = ScriptBox(module);
			// Kept to prove that RestoreDefaultSettings brings back the default script, not the
			// last saved one.
			string defaultScript = box.Text;
			string file = Path.GetTempFileName();
			try
			{
				box.Text = "A: 0101 x2\r\nB: 0x0F loop";
				generator.SaveSettings(file);
				// Overwritten after saving, so the assert only passes if LoadSettings really
				// restores the saved text.
				box.Text = "C: 1111";
				generator.LoadSettings(file);

				Assert.Equal("A: 0101 x2\r\nB: 0x0F loop", box.Text);
				Assert.Equal(box.Text, module.GetScript(false, null));

				module.RestoreDefaultSettings();
				Assert.Equal(defaultScript, box.Text);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ScriptFilesAreWrittenForEachConnectedInstrument()
		{
			var module = LoadModule();
			var generator = module.Init();
			// Both addresses are set, so two instruments take part once connected.
			generator.ConnectionInfo = new GenericSystemConnectionInfo { BertAddress = "TCPIP0::localhost::hislip21::INSTR", LowSpeedGeneratorAddress = "TCPIP0::localhost::hislip22::INSTR" };
			generator.Connect();
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			try
			{
				module.GenerateValiFrameScripts(folder);

				foreach (string name in generator.InstrumentNames)
				{
					Assert.Equal(module.GetScript(false, name), File.ReadAllText(Path.Combine(folder, name + ".txt")));
				}
				// The count of 2 shows exactly one file for each of the two addresses set above,
				// and nothing else in the folder.
				Assert.Equal(2, Directory.GetFiles(folder).Length);
			}
			finally
			{
				generator.Disconnect();
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void AboutBoxShowsNameAndStandardAndCloses()
		{
			var module = LoadModule();
			using (var form = new InfoForm(module))
			{
				// ShowDialog blocks until the form closes, so the close button is clicked from the
				// Shown handler. The expected Cancel result comes from that button.
				form.Shown += (sender, e) => ((Button)form.Controls["CloseButton"]).PerformClick();
				Assert.Equal(DialogResult.Cancel, form.ShowDialog());
				Assert.Equal("Generic Frame Generator", form.Controls["NameLabel"].Text);
				Assert.Equal("Standard: Generic", form.Controls["StandardLabel"].Text);
			}
		}
	}
}
