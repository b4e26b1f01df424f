/*
 * Chooses a protocol module from a command-line switch or a chooser dialog, loads it as a
 * component and builds the main window around what it supplies: frame generator, settings panel,
 * tools menu and optional jitter and timing dialogs. The constructor's order matters, because
 * nearly every later step reads fields that only exist once the module has loaded. After loading,
 * it seeds the level defaults, registers GUI settings in the "Main GUI" settings list, binds
 * termination-mode enums to their combo boxes and asks the generator to push its settings to the
 * display. Script requests go through GetScript, which turns any module failure into an error
 * dialog and a null result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Instruments;
using TelbeRen.ValiFrame.UserInterface;
using TelbeRen.FrameGeneratorGui.Properties;
using System.Linq;
using System.Collections.Generic;
using System.Threading;

namespace TelbeRen.FrameGeneratorGui
{
	/// <summary>
	/// GUI for the FrameGenerator
	/// </summary>
	public partial class MainForm : Form
	{
		private const int SequencerPollIntervalMs = 250;
		private const int BerPollIntervalMs = 250;

		private ApplicationInfo m_AppInfo;

		private IFrameGeneratorDialog m_JitterSetupDialog;
		private InterferenceSetupDialog m_InterferenceSetupDialog;
		private IFrameGeneratorDialog m_TimingSetupDialog;

		/// <summary>
		/// Created unsignalled, so anything waiting on these events blocks until Set is called on
		/// them.
		/// </summary>
		private ManualResetEvent m_AbortSequencerPolling = new ManualResetEvent(false);
		private ManualResetEvent m_AbortErrorRatioPolling = new ManualResetEvent(false);
		private ManualResetEvent m_AbortOutputStatePolling = new ManualResetEvent(false);

		private Thread m_SequencerPollingThread;
		private Thread m_BerPollingThread;
		private Thread m_OutputStatePollingThread;

	    private OutputCaps m_OutputCaps;
	    
        private ErrorRatioMeasurementResult m_LastMeasurementResult;	

		private ToolTip m_OutputStateToolTip = new ToolTip();

		private FrameGenerator m_FrameGenerator;
		private IApplicationControl m_ApplicationControl;

		private UserControl m_ApplicationPanel;


		private Parameters m_Parameters;

		private VFEnum<TerminationModeE> m_TerminationMode;
		private VFEnum<TerminationModeE> m_LsGenTerminationMode;

		private string m_PatternPath = "";
		
		/// <summary>
		/// Defaults to one minute.
		/// </summary>
		private TimeSpan m_AutoAlignTimeOut = TimeSpan.FromMinutes(1);

		private ToolStripMenuItem m_ToolsMenu;
		
		private bool m_RequestedDisplayInternally = false;

		private bool m_CommonInterferenceOn = false;

		private bool m_DifferentialInterferenceOn = false;

		private string m_ErrorRatioMode;

		private string m_ErrorRatioUnit;

		private bool m_OverrideAutoAlignTimeOut = false;

		/// <summary>
		/// Passed to SetSequencerPollingEnabled at the end of construction.
		/// </summary>
		private bool m_StatePollingEnabled = false;

		/// <summary>
		/// Only decides expert mode when neither -expert nor -noexpert is on the command line.
		/// </summary>
		private bool m_ExpertModeEnabled = false;

		private bool m_MouseDown = false;

		private VFEnum<EqualizationPanel.Tab> m_EqualizationTab;

		private VFBoolean m_ExpertMode;

		private ProgressDialog m_ProgressDialog;

		private IContainer components;
		private ToolTip QuickInfo;
		private EqualizationPanel EqPanel;
		private Panel SpecificContainer;
		private MenuStrip MainMenu;
		private ToolStripMenuItem FileMenuItem;
		private ToolStripMenuItem SaveSettingsMenuItem;
		private ToolStripMenuItem LoadSettingsMenuItem;
		private ToolStripSeparator Separator1MenuItem;
		private ToolStripMenuItem ExitMenuItem;
		private ToolStripMenuItem AboutMenuItem;
		private ToolStripMenuItem DebugMenuItem;
		private ToolStripMenuItem RestoreDefaultsMenuItem;
		private Button ConnectApplyButton;
		private GroupBox LevelGroupBox;
		private Label LevelScrollBarLabel;
		private RadioButton HighLowLevelRadioButton;
		private RadioButton AmplitudeOffsetRadioButton;
		private ComboBox LevelChannelComboBox;
		private Label label13;
		private Button ApplyLevelsButton;
		private TrackBar VoltageTrackBar;
		private GroupBox TimingGroupBox;
		private Button JitterSscButton;
		private Button LoadSettingsButton;
		private Button SaveSettingsButton;
		private Button CloseButton;
		private OpenFileDialog LoadSettingsFileDialog;
		private SaveFileDialog SaveSettingsFileDialog;
		private ToolStripMenuItem InstrumentsMenuItem;
		private ToolStripMenuItem ConnectMenuItem;
		private ToolStripMenuItem ApplyMenuItem;
		private Button ManualTriggerButton;
		private GroupBox SequencerGroupBox;
		private GroupBox ErrorRatioGroupBox;
		private Button StopErrorRatioMeasurementButton;
		private Label ReceivedTextBox;
		private Label ErrorsTextBox;
		private Label ReceivedLabel;
		private Label ErrorsLabel;
		private Button StartErrorRatioMeasurementButton;
		private Label ErrorRatioTextBox;
		private ToolStripMenuItem OptionsMenuItem;
		private ToolStripMenuItem ExpertModeMenuItem;
		private ComboBox TerminationModeComboBox;
		private Label label7;
		private VFValueTextBox LowLevelTextBox;
		private VFValueTextBox HighLevelTextBox;
		private Label LowLevelLabel;
		private Label HighLevelLabel;
		private ToolStripMenuItem ResourceUsageInfoMenuItem;
		private ToolStripMenuItem DownloadPatternMenuItem;
		private ContextMenuStrip BerMenu;
		private ToolStripMenuItem CopyBerMenuItem;
		private Label VoltageBottomLabel;
		private Label VoltageTopLabel;
		private GroupBox groupBox4;
		private Button InterferenceButton;
		private ToolStripMenuItem CollectGarbageMenuItem;
		private ToolStripMenuItem SetPatternPathMenuItem;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem GenerateJBertFilesMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem RestartSequencerMenuItem;
		private Label SequencerStateLabel;
		private Button InsertErrorButton;
		private Button AutoAlignButton;
		private ToolStripMenuItem DisconnectMenuItem;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripMenuItem SetAutoAlignTimeoutMenuItem;
		private ToolStripSeparator toolStripMenuItem5;
		private ToolStripMenuItem ShowPropertiesFileMenuItem;
		private ToolStripMenuItem PollSequencerStatusMenuItem;
		private ToolStripMenuItem ViewPostProcessedScriptMenuItem;
		private ToolStripSeparator toolStripMenuItem7;
		private Button TimingDialogButton;
		private Label TimingStatusLabel;
		private ToolStripSeparator toolStripMenuItem8;
		private ToolStripMenuItem SaveScriptMenuItem;
		private SaveFileDialog SaveScriptDialog;
		private ToolStripMenuItem ShowConnectionMenuItem;
		private ToolStripMenuItem ShowTooltipsMenuItem;
		private CheckBox CurrentErrorRatioCheckBox;
		private GroupBox BertControlGroupBox;
		private ToolStripMenuItem GenerateValiFrameScriptFilesMenuItem;
		private Panel ForceAmplitudePanel;
		private CheckBox ForceAmplitudeCheckBox;
		private Label label1;
		private VFValueTextBox ForceAmplitudeTextBox;
		private Label InterferenceIsActiveLabel;
		private Label JitterIsActiveLabel;
		private TabControl VoltageLevelsTabControl;
		private TabPage MainGeneratorVoltageLevelsTabPage;
		private TabPage LsGeneratorVoltageLevelsTabPage;
		private Label label3;
		private Label label2;
		private RadioButton LsGenAmplitudeOffsetRadioButton;
		private RadioButton LsGenHighLowLevelRadioButton;
		private ComboBox LsGenTerminationModeComboBox;
		private ComboBox LsGenLevelChannelComboBox;
		private Button LsGenApplyLevelsButton;
		private VFValueTextBox LsGenLowLevelTextBox;
		private VFValueTextBox LsGenHighLevelTextBox;
		private Label LsGenLowLevelLabel;
		private Label LsGenHighLevelLabel;
		private Label LsGenVoltageBottomLabel;
		private Label LsGenVoltageTopLabel;
		private Label LsGenLevelScrollBarLabel;
		private TrackBar LsGenVoltageTrackBar;
		private Panel OutputIndicatorPanel;

		/// <summary>
		/// Wraps the VFBoolean that the constructor adds to the "Main GUI" settings list, so the
		/// value travels with that list rather than living in a plain field.
		/// </summary>
		private bool ExpertMode
		{
			get { return m_ExpertMode.Value; }
			set { m_ExpertMode.Value = value; }
		}

		/// <summary>
		/// MainForm
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
			// With this set, WinForms throws InvalidOperationException when a control is touched
			// from a thread other than the one that created it. The polling threads must therefore
			// marshal UI updates back to this thread.
			CheckForIllegalCrossThreadCalls = true;

			// Output capabilities start at no clock outputs and zero data outputs.
			m_OutputCaps.HasClockOutput = false;
			m_OutputCaps.LsGenHasClockOutput = false;
			m_OutputCaps.DataOutputCount = 0;
			m_OutputCaps.LsGenDataOutputCount = 0;

			// Has to run first, because m_FrameGenerator, m_AppInfo, m_ApplicationControl and
			// m_ApplicationPanel are all null until the module is loaded. ProgramInformation is
			// also set up inside this call, which is why Text is read only afterwards.
			LoadFrameGeneratorModule();
			Text = ProgramInformation.Name;

			m_EqualizationTab = new VFEnum<EqualizationPanel.Tab>("Equalization-Panel selected tab", EqualizationPanel.Tab.Equalization);
			m_ExpertMode = new VFBoolean("Expert Mode", false);

			PatternEditorForm.ShortStandardName = ProgramInformation.StandardLabelShort;
			PatternEditorForm.SequenceFileFilter = m_AppInfo.SequenceFileFilter;

			SaveSettingsFileDialog.Filter = m_AppInfo.SettingsFileFilter;
			LoadSettingsFileDialog.Filter = m_AppInfo.SettingsFileFilter;

			// Subscribed before DisplayAllSettings further down, so display requests raised during
			// that call reach the form.
			m_FrameGenerator.DisplayRequest += FrameGenerator_DisplayRequest;

			// The module may already have supplied its own jitter or timing dialog during loading.
			// The defaults only fill a null slot, while the interference dialog is always the
			// built-in one.
			if (m_JitterSetupDialog == null)
			{
				m_JitterSetupDialog = new JitterSetupDialog(m_FrameGenerator, this);
			}
			if (m_TimingSetupDialog == null)
			{
				m_TimingSetupDialog = new TimingSetupDialog(m_FrameGenerator, m_ApplicationControl, this);
			}
			m_InterferenceSetupDialog = new InterferenceSetupDialog(m_FrameGenerator, this);

			// If the module does not use interference setup, its button and status label are
			// hidden and the jitter button is moved into the freed space.
			if (!m_FrameGenerator.UseInterferenceSetup())
			{
				InterferenceButton.Visible = false;
				InterferenceIsActiveLabel.Visible = false;
				CenterJitterSscButtonAndLabel();
			}

			SpecificContainer.Controls.Add(m_ApplicationPanel);
			// Fills the container's client area, starting at its top-left corner.
			m_ApplicationPanel.SetBounds(0, 0, SpecificContainer.ClientSize.Width, SpecificContainer.ClientSize.Height);

			// The high and low defaults of 0.2 V and -0.2 V amount to a 0.4 V swing centred on 0
			// V. The LS generator gets the same pair.
			HighLevelTextBox.Value = new VFValue("HighLevelTextBox.Value", 0.2, UnitType.Volt, false);
			LowLevelTextBox.Value = new VFValue("LowLevelTextBox.Value", -0.2, UnitType.Volt, false);
			ForceAmplitudeTextBox.Value = new VFValue("ForceAmplitudeCheckBox.Value", 0.0, UnitType.Volt, false);
			LsGenHighLevelTextBox.Value = new VFValue("LsGenHighLevelTextBox.Value", 0.2, UnitType.Volt, false);
			LsGenLowLevelTextBox.Value = new VFValue("LsGenLowLevelTextBox.Value", -0.2, UnitType.Volt, false);
			m_FrameGenerator.M8000CouplingMode.ValueChanged += OnM8000CouplingModeChanged;

			// Runs after the level text boxes have values, so the defaults have boxes to write
			// into.
			RestoreDefaultSettings();

			VFObjectList list = null;

			// Takes the first VFObjectList named "Main GUI" and stops searching there. If none
			// exists, a new list with that name is created below.
			foreach (var element in m_FrameGenerator.SettingsList)
			{
				if (element is VFObjectList && ((VFObjectList)element).Name == "Main GUI")
				{
					list = (VFObjectList)element;
					break;
				}
			}
			
			if (list == null)
			{
				list = new VFObjectList("Main GUI");
			}

			list.Add(m_EqualizationTab);
			list.Add(m_ExpertMode);

			ReadErrorRatioMode();

			// Per-channel level tables start empty for both the main generator and the LS
			// generator.
			m_Parameters.Levels = new Dictionary<FrameGeneratorChannel, GuiOutputLevels>();
			m_Parameters.LsGenLevels = new Dictionary<FrameGeneratorChannel, GuiOutputLevels>();
			
			// Both termination modes default to V50. Each handler is attached before the combo box
			// is bound, so changes made through the combo box reach it.
			m_TerminationMode = new VFEnum<TerminationModeE>("GUI Termination Mode", TerminationModeE.V50);
			m_TerminationMode.ValueChanged += TerminationMode_ValueChanged;
			VFBindingFactory.Bind(TerminationModeComboBox, m_TerminationMode);

			m_LsGenTerminationMode = new VFEnum<TerminationModeE>("GUI LS Gen Termination Mode", TerminationModeE.V50);
			m_LsGenTerminationMode.ValueChanged += LsGenTerminationMode_ValueChanged;
			VFBindingFactory.Bind(LsGenTerminationModeComboBox, m_LsGenTerminationMode);

			// The generator first pushes all its settings to the display, then is told that the
			// GUI has finished initialising.
			m_FrameGenerator.DisplayAllSettings();
			m_FrameGenerator.DisplayCustomParameters(new FrameGeneratorParameters(FrameGeneratorParameter.GuiInitialized, ""));

			// Switches are matched case-insensitively. If both are given, -expert wins; with
			// neither, m_ExpertModeEnabled decides.
			if (CheckCommandLineSwitch(false, "-expert"))
			{
				m_FrameGenerator.DisplayCustomParameters(new FrameGeneratorParameters(FrameGeneratorParameter.ExpertMode, true.ToString()));
			}
			else if (CheckCommandLineSwitch(false, "-noexpert"))
			{
				m_FrameGenerator.DisplayCustomParameters(new FrameGeneratorParameters(FrameGeneratorParameter.ExpertMode, false.ToString()));
			}
			else
			{
				m_FrameGenerator.DisplayCustomParameters(new FrameGeneratorParameters(FrameGeneratorParameter.ExpertMode, m_ExpertModeEnabled.ToString()));
			}

			SetSequencerPollingEnabled(m_StatePollingEnabled, true);
			// Tooltip visibility and window position both come from the saved application
			// settings.
			SetTooltipsEnabled(Settings.Default.ShowTooltips);

			DebugMenuItem.Visible = false;

			WindowStartupPosition.RestoreFormPosition(this, Settings.Default.MainFormLocation);
		}

		/// <summary>
		/// Gives the button and the jitter status label the same top edge, centred vertically in
		/// the button's parent. For example, a parent 100 px high and a button 30 px high give y =
		/// 50 - 15 = 35. The label uses the button's height, not its own.
		/// </summary>
		private void CenterJitterSscButtonAndLabel()
		{
			JitterIsActiveLabel.Location = new System.Drawing.Point(
				JitterIsActiveLabel.Location.X,
				JitterSscButton.Parent.Size.Height / 2 - JitterSscButton.Size.Height / 2);
			JitterSscButton.Location = new System.Drawing.Point(
				JitterSscButton.Location.X,
				JitterSscButton.Parent.Size.Height / 2 - JitterSscButton.Size.Height / 2);
		}

		/// <summary>
		/// GetErrorRatioMode fills both the mode and the unit through ref before the labels are
		/// refreshed from them.
		/// </summary>
		private void ReadErrorRatioMode()
		{
			m_FrameGenerator.GetErrorRatioMode(ref m_ErrorRatioMode, ref m_ErrorRatioUnit);
			UpdateErrorRatioModeLabels();
		}

		/// <summary>
		/// A protocol named by a command-line switch takes priority, and the chooser dialog appears
		/// only when none matches. Whatever name comes back must resolve to a known standard, since
		/// Value on an empty nullable throws InvalidOperationException.
		/// </summary>
		private void LoadFrameGeneratorModule()
		{
			var protocolSpecification = KnownStandards.GetFromCommandLineSwitches(Environment.GetCommandLineArgs());
			if (protocolSpecification == null)
			{
				var selected = UserSelectProtocol(KnownStandards.Names);
				protocolSpecification = KnownStandards.GetFromName(selected);
			}
			LoadFrameSpecificGeneratorModule(protocolSpecification.Value.DllFileName);
		}

		/// <summary>
		/// Loads the protocol DLL, creates its component instance and pulls every per-protocol
		/// piece from it. The instance must implement IApplicationControl, or an Exception is
		/// thrown. It must also be a UserControl, because it is cast to one to serve as the
		/// settings panel.
		/// </summary>
		private void LoadFrameSpecificGeneratorModule(string dllFileName)
		{
			VFComponent component;
			if (!new VFComponentLoader().Load(dllFileName, out component))
			{
				throw new Exception("Could not load generator module from " + dllFileName + ".");
			}
			var localComponentInstance = component.CreateInstance();
			m_ApplicationControl = localComponentInstance as IApplicationControl;

			if (m_ApplicationControl == null)
			{
				throw new Exception("Could not cast generator module instance from " + dllFileName + " to IApplicationControl.");
			}

			// ProgramInformation is configured from the module's product configuration before
			// anything else reads it.
			ProgramInformation.Setup(m_ApplicationControl.GetProductConfiguration(ProgramInformation.ProductGroup));

            m_AppInfo = m_ApplicationControl.GetApplicationInfo();
		    // The license selection dialog can appear here, before Init creates the frame
		    // generator.
		    VFFeatureManager.Instance.ShowLicenseSelectionDialogIfNecessary();

			m_FrameGenerator = m_ApplicationControl.Init();
			m_ApplicationPanel = (UserControl)m_ApplicationControl;

			// A null dialog from the module leaves the field as it is, so the constructor's
			// built-in dialog is used instead.
			var jitterDialog = m_ApplicationControl.GetJitterDialogInstance();
			if (jitterDialog != null)
			{
				m_JitterSetupDialog = jitterDialog;
			}

			var timingSetupDialog = m_ApplicationControl.GetTimingDialogInstance();
			if (timingSetupDialog != null)
			{
				m_TimingSetupDialog = timingSetupDialog;
			}

			m_ToolsMenu = m_ApplicationControl.GetToolsCollection();

			// The Expert Mode menu item is shown only for modules that require expert mode.
			ExpertModeMenuItem.Visible = m_ApplicationControl.RequiresExpertMode();
			
			PlaceToolsMenu();
		}

		/// <summary>
		/// Inserts the module's tools menu directly after the Options menu. If the module returned
		/// null, the menu bar is left unchanged.
		/// </summary>
		private void PlaceToolsMenu()
		{
			if (m_ToolsMenu != null)
			{
				var pos = MainMenu.Items.IndexOf(OptionsMenuItem);
				MainMenu.Items.Insert(pos + 1, m_ToolsMenu);
			}
		}

		/// <summary>
		/// Builds a fixed 220 x 75 dialog containing a drop-down list and an OK button, and shows
		/// it modally. There is no title-bar close box, so the dialog is closed with OK or Enter,
		/// since OK is the AcceptButton. The first name is preselected, which requires
		/// protocolNames to contain at least one entry; otherwise SelectedIndex = 0 throws.
		/// </summary>
		private string UserSelectProtocol(IEnumerable<string> protocolNames)
		{
			Form myForm = new Form();
			myForm.SuspendLayout();

			myForm.ControlBox        = false;
			myForm.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			myForm.AutoScaleMode = AutoScaleMode.Font;
			myForm.ClientSize        = new System.Drawing.Size(220, 75);
			myForm.FormBorderStyle   = FormBorderStyle.FixedDialog;
			myForm.MaximizeBox       = false;
			myForm.MinimizeBox       = false;
			myForm.ShowInTaskbar     = true;
			myForm.StartPosition     = FormStartPosition.CenterScreen;
			myForm.Text              = "Choose protocol";
			// Overrides the Font mode set above, so no automatic scaling applies to the fixed
			// pixel layout.
			myForm.AutoScaleMode     = AutoScaleMode.None;

			ComboBox comboBox = new ComboBox();
			comboBox.Location = new System.Drawing.Point(10, 10);
			comboBox.Size = new System.Drawing.Size(200, 20);
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

			foreach (string name in protocolNames)
			{
				comboBox.Items.Add(name);
			}
			comboBox.SelectedIndex = 0;

			Button okButton = new Button();
			okButton.Text = "&OK";
			okButton.Location = new System.Drawing.Point(135, 40);
			okButton.Size = new System.Drawing.Size(75, 25);
			// The click handler only closes the form; the choice is read from the combo box
			// afterwards.
			okButton.Click += delegate (object sender, EventArgs e) { myForm.Close(); };

			myForm.Controls.Add(comboBox);
			myForm.Controls.Add(okButton);
			myForm.AcceptButton = okButton;

			myForm.ResumeLayout(true);
			myForm.ShowDialog();

			// Read after the dialog closes and before it is disposed; with a DropDownList this is
			// the selected item's text.
			string protocol = comboBox.Text;
			myForm.Dispose();
			return protocol;
		}

		/// <summary>
		/// Scans every argument, including the executable path, and returns on the first exact
		/// match. When caseSensitive is false only the argument is lowercased, so switchString must
		/// itself be given in lowercase to match.
		/// </summary>
		private bool CheckCommandLineSwitch(bool caseSensitive, string switchString)
		{
			foreach (string arg in Environment.GetCommandLineArgs())
			{
				string argument = arg;
				if (!caseSensitive)
				{
					argument = argument.ToLower();
				}

				if (argument == switchString)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Forwards to the module, which writes the script files into folderPath.
		/// </summary>
		private void GenerateValiFrameScripts(string folderPath)
		{
			m_ApplicationControl.GenerateValiFrameScripts(folderPath);
		}

		/// <summary>
		/// Shows progress text, then asks the module for the script, processed or raw as requested.
		/// Unlicensed-macro and plaintext-script exceptions are caught first so their Plaintext
		/// message appears in the dialog; any other exception gets a generic message. In every
		/// failure case the result is null, so callers must check for null before using the script.
		/// </summary>
		private string GetScript(bool processed, string folderPath = "", string targetInstrument = null)
		{
			UpdateProgressDialogText("Processing " + ProgramInformation.StandardLabelShort + " script...");

			string script = null;
			try
			{
				script = m_ApplicationControl.GetScript(processed, targetInstrument);
			}
			catch (UnlicensedMacroException ex)
			{
				script = null;
				ErrorDialog.ShowError(this, "Syntax Error", "Error while processing the " + ProgramInformation.StandardLabelShort + " script: " + ex.Plaintext, ex);
			}
			catch (PlaintextScriptException ex)
			{
				script = null;
				ErrorDialog.ShowError(this, "Syntax Error", "Error while processing the " + ProgramInformation.StandardLabelShort + " script: " + ex.Plaintext + ". Please make sure the script is valid and try again.", ex);
			}
			catch (Exception ex)
			{
				script = null; 
				ErrorDialog.ShowError(this, "Error", "Error while processing the " + ProgramInformation.StandardLabelShort + " script. Please make sure the script is valid and try again.", ex);
			}
			
			return script;
		}

		/// <summary>
		/// Shorthand for the processed script.
		/// </summary>
		private string GetScript(string targetInstrument = null)
		{
			return GetScript(true, "", targetInstrument);
		}

		/// <summary>
		/// Shorthand for the script as written, without processing.
		/// </summary>
		private string GetUnprocessedScript(string targetInstrument = null)
		{
			return GetScript(false, "", targetInstrument);
		}
	}
}
