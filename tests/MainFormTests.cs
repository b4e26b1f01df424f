/*
 * Drives the main window and its dialogs end to end against the in-process instrument session from
 * Stubs.Bert, clicking buttons and menu items, typing into value boxes and checking both the
 * controls and the instrument state. Each test runs inside Gui.Run, which puts it on its own STA
 * thread with a timer that confirms modal dialogs; tests set Gui.Answer to fill in a dialog
 * themselves and call Expect to check which dialog titles were answered and in what order.
 * Controls, menu items and dialogs are found by name, through Controls.Find or private fields, so
 * renaming them in the form breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using TelbeRen.FrameGeneratorGui;
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Instruments;
using TelbeRen.ValiFrame.UserInterface;
using Stubs.Bert;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The main window against the instrument stand-in, as a user drives it. Every modal dialog is
	/// answered by <see cref="Gui"/>, so no test waits on a user.
	/// </summary>
	public class MainFormTests
	{
		/// <summary>
		/// The low-speed generator address, typed into the connection dialog and later opened with
		/// the second argument of BertSession.Open set to true.
		/// </summary>
		private const string LsGenAddress = "TCPIP0::localhost::hislip1::INSTR";

		[Fact]
		public void StartsWithTheModulesPanelOnceTheProtocolIsChosen()
		{
			// The window is inspected and closed from a 50 ms timer tick, because the code after
			// Program.Start runs only once Start returns.
			Gui.Run(gui =>
			{
				MainForm shown = null;
				Control panel = null;
				Form chosen = null;
				// Records the protocol dialog and returns false, so Gui then confirms it with OK.
				gui.Answer = f => { chosen = f; return false; };
				var watch = new System.Windows.Forms.Timer { Interval = 50 };
				watch.Tick += (s, e) =>
				{
					shown = Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible);
					if (shown != null)
					{
						watch.Stop();
						gui.Form = shown;
						gui.Pump(100);
						// The module panel is the first child of the private SpecificContainer
						// panel.
						panel = Gui.Field<Panel>(shown, "SpecificContainer").Controls[0];
						shown.Close();
					}
				};
				watch.Start();

				Program.Start(ProductGroupE.M8000, new string[0]);

				gui.Expect("Choose protocol");
				Assert.True(chosen.IsDisposed);
				Assert.Equal("Generic Frame Generator", shown.Text);
				Assert.IsAssignableFrom<IApplicationControl>(panel);
			});
		}

		[Fact]
		public void ConnectInitializesTheInstrumentsAndShowsTheirLevels()
		{
			Gui.Run(gui =>
			{
				// The instrument is set to 1e9 first, so equality after connecting shows the
				// generator's rate was written to it.
				var bert = BertSession.Open(GenericSystemConnectionInfo.DefaultBertAddress);
				bert.SetTiming(1e9, 0, BertClockSource.Internal, 100e6);
				gui.Start();
				Form connection = null;
				// Fills in the low-speed address before Gui presses OK; Answer is reset afterwards
				// so later dialogs are just confirmed.
				gui.Answer = f => { connection = f; Gui.All(f).OfType<TextBox>().Single(t => t.Name == "LsGenAddressTextBox").Text = LsGenAddress; return false; };
				gui.Connect();
				gui.Answer = null;
				Assert.True(connection.IsDisposed);

				// Initialized, the instrument runs at the generator's data rate.
				var generator = gui.Generator;
				Assert.Equal(generator.DataRate, bert.DataRate);
				Assert.Equal("&Apply", gui.Get<Button>("ConnectApplyButton").Text);
				Assert.True(gui.Get<GroupBox>("ErrorRatioGroupBox").Visible);
				var channels = gui.Get<ComboBox>("LevelChannelComboBox");
				Assert.Equal(new[] { "Ref. Clock", "Data0", "Data1", "DataAll" }, channels.Items.Cast<string>());
				gui.Get<RadioButton>("HighLowLevelRadioButton").Checked = true;
				Assert.Equal(bert.GetOutput(1).High, gui.Get<VFValueTextBox>("HighLevelTextBox").Value.Value, 6);

				// A new high level and the termination mode reach the instrument with Apply Levels.
				channels.Text = "Data0";
				var high = gui.Get<VFValueTextBox>("HighLevelTextBox");
				// Type sets the text and sends Enter, which commits the value to the box.
				gui.Type(high, "300 mV");
				var termination = gui.Get<ComboBox>("TerminationModeComboBox");
				Assert.Equal(new[] { "Unterminated", "50 Ω into GND", "100 Ω differential" }, termination.Items.Cast<object>().Select(termination.GetItemText));
				// SelectedItem holds the enum value, while the listed texts above come from
				// GetItemText.
				termination.SelectedItem = TerminationModeE.unterminated;
				gui.Get<Button>("ApplyLevelsButton").PerformClick();
				gui.Expect();
				// Output 0 is expected to carry Data0's new 0.3 V high and the unterminated mode
				// after Apply Levels.
				Assert.Equal(0.3, bert.GetOutput(0).High, 6);
				Assert.False(bert.GetOutput(0).Terminated);
				// Tab 1 holds the low-speed generator's level controls.
				gui.Get<TabControl>("VoltageLevelsTabControl").SelectedIndex = 1;
				var lsGenChannels = gui.Get<ComboBox>("LsGenLevelChannelComboBox");
				lsGenChannels.Text = "Data0";
				gui.Get<RadioButton>("LsGenHighLowLevelRadioButton").Checked = true;
				var lsGenHigh = gui.Get<VFValueTextBox>("LsGenHighLevelTextBox");
				gui.Type(lsGenHigh, "300 mV");
				gui.Get<Button>("LsGenApplyLevelsButton").PerformClick();

				gui.Menu("DisconnectMenuItem").PerformClick();
				Assert.Equal("&Connect...", gui.Get<Button>("ConnectApplyButton").Text);
				// Disconnected, the level boxes hold no channel and entering them does nothing.
				gui.Invoke(high, "OnEnter", EventArgs.Empty);
				gui.Invoke(lsGenHigh, "OnEnter", EventArgs.Empty);

				// Connected again, both tabs show the levels the instruments are initialized with, and Apply keeps them.
				gui.Connect();
				channels.Text = lsGenChannels.Text = "Data0";
				Assert.Equal(new[] { 0.3, 0.3 }, new[] { high.Value.Value, lsGenHigh.Value.Value }.Select(v => Math.Round(v, 6)));
				gui.Get<Button>("ConnectApplyButton").PerformClick();
				gui.Expect();
				// New sessions at both addresses read the instruments back, showing Apply kept 0.3
				// V on each.
				Assert.Equal(0.3, BertSession.Open(GenericSystemConnectionInfo.DefaultBertAddress).GetOutput(0).High, 6);
				Assert.Equal(0.3, BertSession.Open(LsGenAddress, true).GetOutput(0).High, 6);
			});
		}

		[Fact]
		public void AppliesThePatternAndTheManualTriggerMovesTheSequencerOn()
		{
			Gui.Run(gui =>
			{
				gui.Start();
				gui.Connect();
				gui.Get<Button>("ConnectApplyButton").PerformClick();
				gui.Menu("DownloadPatternMenuItem").PerformClick();
				gui.Menu("PollSequencerStatusMenuItem").PerformClick();
				var state = gui.Get<Label>("SequencerStateLabel", "SequencerGroupBox");
				// Until pumps messages while the status polling updates the label.
				gui.Until(() => state.Text.Contains("Frame"));

				gui.Get<Button>("ManualTriggerButton").PerformClick();
				gui.Until(() => state.Text.Contains("Trailer"));
				gui.Menu("RestartSequencerMenuItem").PerformClick();
				gui.Until(() => state.Text.Contains("Frame"));
				gui.Expect();
			});
		}

		[Fact]
		public void MeasuresTheErrorRatioCountsInsertedErrorsResetsAndStops()
		{
			Gui.Run(gui =>
			{
				gui.Start();
				gui.Connect();
				gui.Get<Button>("ConnectApplyButton").PerformClick();
				var start = gui.Get<Button>("StartErrorRatioMeasurementButton");
				var errors = gui.Get<Label>("ErrorsTextBox");
				var received = gui.Get<Label>("ReceivedTextBox");

				start.PerformClick();
				// Waits for a non-zero received count so the measurement is running before an
				// error is inserted.
				gui.Until(() => received.Text != "0" && received.Text != "");
				gui.Get<Button>("InsertErrorButton").PerformClick();
				gui.Until(() => errors.Text == "1");
				// A second Start press resets the counters, seen as the error count going back to
				// 0.
				start.PerformClick();
				gui.Until(() => errors.Text == "0");
				gui.Get<Button>("StopErrorRatioMeasurementButton").PerformClick();
				// A button text starting with Start shows the measurement has stopped.
				Assert.StartsWith("Start ", start.Text);
				gui.Expect();
			});
		}

		[Fact]
		public void AutoAlignOutOfSyncFailsAtTheTimeOutAndTheProgramGoesOn()
		{
			Gui.Run(gui =>
			{
				gui.Start();
				// Connected without applying: no pattern, so the analyzer is out of sync.
				gui.Answer = f => { Gui.All(f).OfType<CheckBox>().First().Checked = false; return false; };
				gui.Connect();
				// Shift+Alt+D through the private key handler shows the debug menu that holds the
				// timeout item.
				gui.Invoke(gui.Form, "MainForm_KeyDown", null, new KeyEventArgs(Keys.Shift | Keys.Alt | Keys.D));
				// A 1 s timeout keeps the failing align short; the debug test shows the value is
				// taken in seconds.
				gui.Answer = f => { Gui.All(f).OfType<NumericUpDown>().First().Value = 1; return false; };
				gui.Menu("SetAutoAlignTimeoutMenuItem").PerformClick();
				gui.Answer = null;

				gui.Get<Button>("AutoAlignButton").PerformClick();
				// No progress dialog may stay visible after the failed align.
				Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is ProgressDialog && f.Visible);
				gui.Expect("Set Auto-Align Timeout", "Auto-Align Failed");

				// After a task that threw, the next task runs under a progress dialog of its own again.
				gui.Form.RunWithProgressDialog("Failing", () => throw new InvalidOperationException(), false);
				gui.Expect("Critical Error");
				Thread worker = null;
				// The captured thread differs from the GUI thread, so the task ran on another
				// thread.
				gui.Form.RunWithProgressDialog("Next", () => worker = Thread.CurrentThread, false);
				Assert.NotEqual(Thread.CurrentThread, worker);
			});
		}

		[Fact]
		public void SavesTheSettingsAndLoadsThemBack()
		{
			Gui.Run(gui =>
			{
				// A fixed file in the temp folder, deleted first so the save starts without one.
				string file = Path.Combine(Path.GetTempPath(), "MainFormTests.ltss");
				File.Delete(file);
				gui.Start();
				// Saved while not connected, the file holds no analyzer equalization; loaded while connected, it applies.
				gui.FileName = file;
				gui.Menu("SaveSettingsMenuItem").PerformClick();
				gui.Expect("Save settings to file");
				gui.Connect();
				gui.Menu("LoadSettingsMenuItem").PerformClick();
				gui.Expect("Load settings from file");
				File.Delete(file);

				var force = gui.Get<CheckBox>("ForceAmplitudeCheckBox");
				bool saved = force.Checked;
				gui.Get<RadioButton>("HighLowLevelRadioButton").Checked = true;
				gui.Get<ComboBox>("LevelChannelComboBox").Text = "Data0";
				var high = gui.Get<VFValueTextBox>("HighLevelTextBox");
				gui.Type(high, "400 mV");
				// Saved with 400 mV; then 500 mV is applied and force amplitude flipped, and
				// loading must bring back the saved values in the box, the check box, the
				// generator and the instrument.
				gui.Menu("SaveSettingsMenuItem").PerformClick();
				gui.Type(high, "500 mV");
				gui.Get<Button>("ApplyLevelsButton").PerformClick();
				force.Checked = !saved;
				Assert.Equal(!saved, gui.Generator.ForceAmplitudeEnabled);
				gui.Menu("LoadSettingsMenuItem").PerformClick();
				Assert.Equal(saved, gui.Generator.ForceAmplitudeEnabled);
				Assert.Equal(saved, force.Checked);
				Assert.Equal(0.4, high.Value.Value, 6);
				Assert.Equal(0.4, BertSession.Open(GenericSystemConnectionInfo.DefaultBertAddress).GetOutput(0).High, 6);
				gui.Expect("Save settings to file", "Load settings from file");
			});
		}

		[Fact]
		public void RestoreDefaultsSetsTheDefaultLevelsAndApplyGoesOn()
		{
			Gui.Run(gui =>
			{
				gui.Start();
				gui.Connect();
				gui.Get<RadioButton>("HighLowLevelRadioButton").Checked = true;
				gui.Get<ComboBox>("LevelChannelComboBox").Text = "Data0";
				var high = gui.Get<VFValueTextBox>("HighLevelTextBox");
				gui.Type(high, "400 mV");
				gui.Get<Button>("ApplyLevelsButton").PerformClick();

				gui.Menu("RestoreDefaultsMenuItem").PerformClick();
				// 0.2 V is the Data0 high level RestoreDefaults is expected to set.
				Assert.Equal(0.2, high.Value.Value, 6);
				// Apply after the restore must push the default onto the instrument.
				gui.Get<Button>("ConnectApplyButton").PerformClick();
				Assert.Equal(0.2, BertSession.Open(GenericSystemConnectionInfo.DefaultBertAddress).GetOutput(0).High, 6);
				gui.Expect("Restore Defaults");
			});
		}

		[Fact]
		public void ExpertModeIsEnteredAtOnceAndLeftAfterConfirmation()
		{
			Gui.Run(gui =>
			{
				gui.Start();
				var item = gui.Menu("ExpertModeMenuItem");
				// The timing dialog exists before it is shown, reached through its private field.
				var dataRate = gui.Get<VFValueTextBox>("DataRateTextBox", form: gui.Dialog<TimingSetupDialog>("m_TimingSetupDialog"));

				item.PerformClick();
				Assert.True(item.Checked);
				Assert.False(dataRate.ReadOnly);
				// Pressing Cancel and returning true skips Gui's OK, so expert mode stays on; with
				// Answer null the next confirmation is OKed and expert mode ends.
				gui.Answer = f => { Gui.Press(f, "Cancel"); return true; };
				item.PerformClick();
				Assert.True(item.Checked);
				gui.Answer = null;
				item.PerformClick();
				Assert.False(item.Checked);
				Assert.True(dataRate.ReadOnly);
				gui.Expect("Leave Expert Mode", "Leave Expert Mode");
			});
		}

		[Fact]
		public void DialogsOpenApplyTheirSettingsAndHideOnClose()
		{
			Gui.Run(gui =>
			{
				gui.Start();
				gui.Connect();
				var generator = gui.Generator;

				gui.Get<Button>("JitterSscButton").PerformClick();
				var jitter = gui.Dialog<JitterSetupDialog>("m_JitterSetupDialog");
				Assert.True(jitter.Visible);
				var rj = Gui.All(jitter).OfType<CheckBox>().First(c => c.Text == "RJ");
				// The amplitude box is the control right after the RJ check box in the same
				// parent.
				var rjAmplitude = (VFValueTextBox)rj.Parent.Controls[rj.Parent.Controls.IndexOf(rj) + 1];
				rj.Checked = true;
				gui.Type(rjAmplitude, "0.1");
				Gui.Press(jitter, "Apply");
				Assert.Equal(0.1, generator.GetJitterSourcesCopy().First(s => s.Name == "RJ").Amplitude, 6);
				Assert.Equal("on", gui.Get<Label>("JitterIsActiveLabel").Text);
				gui.Expect();

				// Jitter beyond the instrument's delay line is refused: the error is shown, nothing changes.
				gui.Type(rjAmplitude, "100");
				// Apply is called directly to read its false result.
				Assert.False(jitter.Apply());
				Assert.Equal(0.1, generator.GetJitterSourcesCopy().First(s => s.Name == "RJ").Amplitude, 6);
				gui.Expect("Error");
				Gui.Press(jitter, "Close");
				Assert.False(jitter.Visible);
				// Close hides the dialog without disposing it, so the same instance can be shown
				// again.
				Assert.False(jitter.IsDisposed);

				gui.Get<Button>("InterferenceButton").PerformClick();
				var interference = gui.Dialog<InterferenceSetupDialog>("m_InterferenceSetupDialog");
				gui.Get<CheckBox>("CommonEnabled", form: interference).Checked = true;
				Gui.Press(interference, "Apply");
				Assert.True(generator.CommonInterferenceEnabled);
				// Reset switches the generator's interference off at once, without Apply.
				Gui.Press(interference, "Reset");
				Assert.False(generator.CommonInterferenceEnabled);
				// Shown again, the dialog drops what was not applied.
				gui.Get<CheckBox>("CommonEnabled", form: interference).Checked = true;
				Gui.Press(interference, "Close");
				Assert.False(interference.Visible);
				// The main Apply must not pick up the unapplied check box.
				gui.Get<Button>("ConnectApplyButton").PerformClick();
				Assert.False(generator.CommonInterferenceEnabled);
				gui.Get<Button>("InterferenceButton").PerformClick();
				Assert.False(gui.Get<CheckBox>("CommonEnabled", form: interference).Checked);
				Gui.Press(interference, "Close");

				// Shown again, the timing dialog drops an analyzer equalization that was not applied.
				gui.Get<Button>("TimingDialogButton").PerformClick();
				var timing = gui.Dialog<TimingSetupDialog>("m_TimingSetupDialog");
				var equalization = gui.Get<ComboBox>("AnalyzerEqualizationComboBox", form: timing);
				equalization.SelectedItem = "CTLE 6 dB";
				// The equalization button applies 6 dB; 3 dB is only selected and must be dropped.
				gui.Get<Button>("AnalyzerEqualizationButton", form: timing).PerformClick();
				equalization.SelectedItem = "CTLE 3 dB";
				Gui.Press(timing, "Close");
				gui.Get<Button>("TimingDialogButton").PerformClick();
				Assert.Equal("CTLE 6 dB", equalization.SelectedItem);
				// Apply leaves the dialog open; only Close hides it.
				Gui.Press(timing, "Apply");
				Assert.True(timing.Visible);
				Gui.Press(timing, "Close");
				Assert.False(timing.Visible);
				gui.Expect();

				// Made without a main window, the dialogs hide on close as well.
				var application = Gui.Field<IApplicationControl>(gui.Form, "m_ApplicationControl");
				// Each is shown, closed with its own button and disposed here.
				foreach (Form alone in new Form[] { new InterferenceSetupDialog(new FrameGenerator(), null), new TimingSetupDialog(new FrameGenerator(), application, null) })
				{
					alone.Show();
					Gui.Press(alone, "Close");
					Assert.False(alone.Visible);
					alone.Dispose();
				}
			});
		}

		[Fact]
		public void DebugMenuItemsDoWhatTheySay()
		{
			// A fresh folder made the current directory, so the files the debug items write can be
			// counted here.
			string folder = Path.Combine(Path.GetTempPath(), "MainFormTests");
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
			Directory.CreateDirectory(folder);
			string current = Environment.CurrentDirectory;
			Environment.CurrentDirectory = folder;
			try
			{
				Gui.Run(gui =>
				{
					gui.Start();
					gui.Invoke(gui.Form, "MainForm_KeyDown", null, new KeyEventArgs(Keys.Shift | Keys.Alt | Keys.D));
					Assert.True(gui.Menu("DebugMenuItem").Visible);

					// Disconnected, the J-BERT files are the post-processed script only, and the user is told so.
					gui.Menu("GenerateJBertFilesMenuItem").PerformClick();
					Assert.Equal(new[] { "PostProcessedScript.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName));
					gui.Expect("Browse For Folder", "Generate J-BERT Files");
					gui.Menu("GenerateValiFrameScriptFilesMenuItem").PerformClick();
					gui.Expect("Generate ValiFrame Script Files");

					gui.Connect();
					// Download Pattern is expected to write more files into the folder.
					gui.Menu("SetPatternPathMenuItem").PerformClick();
					gui.Menu("DownloadPatternMenuItem").PerformClick();
					Assert.True(Directory.GetFiles(folder).Length > 1);

					gui.Menu("GenerateValiFrameScriptFilesMenuItem").PerformClick();
					// One text file per connected instrument name is expected.
					foreach (string name in gui.Generator.InstrumentNames)
						Assert.True(File.Exists(Path.Combine(folder, name + ".txt")));

					gui.Answer = f => { Gui.All(f).OfType<NumericUpDown>().First().Value = 90; return false; };
					gui.Menu("SetAutoAlignTimeoutMenuItem").PerformClick();
					// 90 entered in the dialog becomes a 90 s timeout and sets the override flag.
					Assert.Equal(TimeSpan.FromSeconds(90), Gui.Field<TimeSpan>(gui.Form, "m_AutoAlignTimeOut"));
					Assert.True(Gui.Field<bool>(gui.Form, "m_OverrideAutoAlignTimeOut"));
					gui.Answer = null;

					gui.Menu("ShowPropertiesFileMenuItem").PerformClick();
					gui.Menu("ResourceUsageInfoMenuItem").PerformClick();
					gui.Menu("CollectGarbageMenuItem").PerformClick();
					gui.Expect("Browse For Folder", "Browse For Folder", "Set Auto-Align Timeout", "Application Config Files", "Resource Usage Information");
				});
			}
			finally
			{
				// Restored in finally because the current directory is process-wide and later
				// tests depend on it.
				Environment.CurrentDirectory = current;
			}
		}

		[Fact]
		public void OutputIndicatorShowsThePolledStateAndTogglesTheOutputs()
		{
			Gui.Run(gui =>
			{
				gui.Start();
				gui.Connect();
				gui.Get<Button>("ConnectApplyButton").PerformClick();
				var indicator = gui.Get<Panel>("OutputIndicatorPanel");
				// The indicator's state is read from the top-left pixel of its background bitmap:
				// red above green means off, green above red means on.
				Func<Color> colour = () => ((Bitmap)indicator.BackgroundImage).GetPixel(0, 0);
				Assert.True(indicator.Visible);

				gui.Generator.SetOverallOutputState(false);
				// The state is changed on the generator directly, so the panel only turns red once
				// its polling sees it.
				gui.Until(() => colour().R > colour().G);
				var click = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
				// A mouse-down and mouse-up pair makes the click that toggles the outputs back on.
				gui.Invoke(indicator, "OnMouseDown", click);
				gui.Invoke(indicator, "OnMouseUp", click);
				Assert.True(gui.Generator.GetOverallOutputState());
				gui.Until(() => colour().G > colour().R);
				gui.Expect();
			});
		}

		[Fact]
		public void AboutShowsTheProgramInformation()
		{
			Gui.Run(gui =>
			{
				gui.Start();
				string version = null;
				// Reads the version label inside Answer, then lets Gui confirm the About box.
				gui.Answer = f => { version = Gui.All(f).OfType<Label>().First(l => l.Text.StartsWith("Version")).Text; return false; };
				gui.Menu("AboutMenuItem").PerformClick();
				Assert.Single(gui.Dialogs);
				// Accepts for example "Version 1.2.3": digits, optionally followed by
				// dot-separated groups.
				Assert.Matches(@"^Version \d+(\.\d+)*$", version);
			});
		}

	}

	/// <summary>
	/// Runs GUI code on a thread of its own and answers each modal dialog it opens: by the test's
	/// <see cref="Answer"/>, else with OK (or the dialog's accept button).
	/// </summary>
	internal sealed class Gui : IDisposable
	{
		/// <summary>
		/// Ticks on the GUI thread every 50 ms; a modal dialog runs its own message loop, which
		/// keeps the timer firing while the dialog is open.
		/// </summary>
		private readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer { Interval = 50 };
		/// <summary>
		/// Forms already answered in their current showing, so a dialog is answered only once each
		/// time it is shown.
		/// </summary>
		private readonly HashSet<Form> m_Answered = new HashSet<Form>();
		/// <summary>
		/// Each answered dialog's title and label texts, printed when an assertion fails.
		/// </summary>
		private readonly List<string> m_Log = new List<string>();

		/// <summary>The titles of the modal dialogs answered.</summary>
		public readonly List<string> Dialogs = new List<string>();

		/// <summary>A test's own answer to a dialog; false lets the dialog be confirmed after it.</summary>
		public Func<Form, bool> Answer;

		/// <summary>The file a file dialog is answered with.</summary>
		public string FileName;

		/// <summary>
		/// The main window under test; Get, Menu, Dialog and Generator all read from it.
		/// </summary>
		public MainForm Form;

		private Gui()
		{
			m_Timer.Tick += (s, e) => AnswerDialogs();
			m_Timer.Start();
		}

		public FrameGenerator Generator
		{
			// Read from the window's private field through reflection.
			get { return Field<FrameGenerator>(Form, "m_FrameGenerator"); }
		}

		/// <summary>Runs the test on an STA thread; fails when it takes longer than two minutes.</summary>
		public static void Run(Action<Gui> test)
		{
			// Set on the GUI thread and rethrown here with its original stack trace.
			Exception error = null;
			var thread = new Thread(() =>
			{
				try
				{
					using (var gui = new Gui())
						test(gui);
				}
				catch (Exception e)
				{
					error = e;
				}
			});
			// Background, so a GUI thread still hung after the timeout does not keep the test
			// process alive.
			thread.IsBackground = true;
			// Windows Forms needs a single-threaded apartment, among others for file dialogs.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			if (!thread.Join(TimeSpan.FromMinutes(2)))
				throw new TimeoutException("The GUI test did not end.");
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		/// <summary>Creates and shows the main window the way Program.Start does.</summary>
		public void Start()
		{
			// Invariant culture on this thread, so typed and shown numbers use a dot whatever the
			// machine's settings.
			VFCulture.SetCultureInvariantOnCurrentThread();
			Services.RegisterUserInteraction(new VisualUserInteraction());
			ProgramInformation.ProductGroup = ProductGroupE.M8000;
			ProgramInformation.ProgramType = ProgramTypeE.Generator;
			Form = new MainForm();
			Form.Show();
			Pump(100);
			// Showing the window opens the protocol dialog, which the timer confirms with OK.
			Expect("Choose protocol");
		}

		/// <summary>Connects to the stand-in at its default address, applying the settings.</summary>
		public void Connect()
		{
			Get<Button>("ConnectApplyButton").PerformClick();
			// On failure the message lists the dialogs answered and what they said.
			Assert.True(Generator.Connected, string.Join("\n", m_Log));
			Expect("Connection");
		}

		/// <summary>Asserts the titles of the dialogs answered since the last call, then forgets them.</summary>
		public void Expect(params string[] titles)
		{
			// Titles must match in number and order.
			Assert.True(titles.SequenceEqual(Dialogs), "Dialogs answered:\n" + string.Join("\n", m_Log));
			Dialogs.Clear();
			m_Log.Clear();
		}

		public T Get<T>(string name, string parent = null, Control form = null) where T : Control
		{
			// With parent given, the search is narrowed to the single control of that name;
			// Controls.Find searches all descendants and First takes the first match.
			Control root = form ?? Form;
			if (parent != null)
				root = root.Controls.Find(parent, true).Single();
			return (T)root.Controls.Find(name, true).First();
		}

		public T Dialog<T>(string field) where T : Form
		{
			return (T)Field<object>(Form, field);
		}

		/// <summary>Types the text into the box and confirms it with Enter.</summary>
		public void Type(VFValueTextBox box, string text)
		{
			box.Text = text;
			// Enter is sent through the protected OnKeyDown by reflection.
			Invoke(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
		}

		public ToolStripMenuItem Menu(string name)
		{
			return Field<ToolStripMenuItem>(Form, name);
		}

		/// <summary>Calls a non-public method, e.g. a control's OnMouseDown.</summary>
		public void Invoke(object target, string method, params object[] arguments)
		{
			// Public methods are searched too; the first method with that name and argument count
			// is invoked.
			target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.First(m => m.Name == method && m.GetParameters().Length == arguments.Length).Invoke(target, arguments);
		}

		public static T Field<T>(object target, string name)
		{
			// Only fields on the runtime type are found, as GetField with these flags does not
			// return base classes' private fields.
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		public static IEnumerable<Control> All(Control control)
		{
			foreach (Control child in control.Controls)
			{
				yield return child;
				foreach (Control grandChild in All(child))
					yield return grandChild;
			}
		}

		/// <summary>Presses the button of that text (without its "&amp;").</summary>
		public static void Press(Control form, string text)
		{
			// Compares texts with the mnemonic "&" removed.
			All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
		}

		/// <summary>Handles the window messages for a while.</summary>
		public void Pump(int milliseconds)
		{
			// Handles pending messages, sleeping 10 ms between rounds.
			var end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>Handles the window messages until the condition holds; fails after ten seconds.</summary>
		public void Until(Func<bool> condition)
		{
			var end = DateTime.Now.AddSeconds(10);
			while (!condition())
			{
				// Checked before each round, so a condition that never holds fails after ten
				// seconds with the dialog log.
				Assert.True(DateTime.Now < end, "Timed out; dialogs answered:\n" + string.Join("\n", m_Log));
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		private void AnswerDialogs()
		{
			// A file dialog shown again is the same form.
			m_Answered.RemoveWhere(form => !form.Visible);
			// A copy, because Answer may open or close forms while the loop runs.
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				// Skips modeless, hidden and progress dialogs; Add returning false skips those
				// already answered.
				if (!form.Modal || !form.Visible || form is ProgressDialog || !m_Answered.Add(form))
					continue;
				Dialogs.Add(form.Text);
				m_Log.Add(form.Text + ": " + string.Join(" ", All(form).OfType<Label>().Select(l => l.Text)));
				// A true answer means the test has dealt with the dialog itself.
				if (Answer != null && Answer(form))
					continue;
				// A file dialog's second combo box is its file name (the first one, its filter).
				var fileBox = All(form).Where(c => c.GetType() == typeof(ComboBox)).Skip(1).FirstOrDefault();
				// FileName is never typed into a dialog titled Browse For Folder.
				if (FileName != null && form.Text != "Browse For Folder" && fileBox != null)
					fileBox.Text = FileName;
				// Pressed from the message queue: a dialog the press opens is answered at the next tick.
				var ok = All(form).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "OK") ?? (Button)form.AcceptButton;
				form.BeginInvoke((MethodInvoker)(() => { if (ok != null) ok.PerformClick(); else form.Close(); }));
			}
		}

		/// <summary>
		/// Stops answering first, then closes the main window and disposes all open forms before
		/// the timer.
		/// </summary>
		public void Dispose()
		{
			m_Timer.Stop();
			if (Form != null && !Form.IsDisposed)
				Form.Close();
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				form.Dispose();
			m_Timer.Dispose();
		}
	}
}
