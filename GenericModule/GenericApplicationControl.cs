using System;
using System.IO;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Instruments;

namespace TelbeRen.GenericFrameGenerator
{
	/// <summary>
	/// The generic standard's module: its panel holds the generic script, which the user edits.
	/// </summary>
	public class GenericApplicationControl : UserControl, IApplicationControl
	{
		private const string DefaultScript =
			"# One block a line: NAME: PATTERN [xCOUNT | loop]\r\n" +
			"# PATTERN is binary digits or hex with 0x.\r\n" +
			"Preamble: 0xAAAA x4\r\n" +
			"Frame: 0xF628F62801234567 loop\r\n" +
			"Trailer: 00000000";

		private readonly VFParameter<string> m_Script = new VFParameter<string>("Generic Script", DefaultScript);
		private FrameGenerator m_FrameGenerator;

		private System.ComponentModel.IContainer components;
		private GroupBox ScriptGroupBox;
		private TextBox ScriptTextBox;
		private Label SequencerStateLabel;
		private ToolTip QuickInfo;

		/// <summary>
		/// Creates the panel with the default script.
		/// </summary>
		public GenericApplicationControl()
		{
			InitializeComponent();
			ScriptTextBox.Text = m_Script.Value;
			m_Script.ValueChanged += Script_ValueChanged;
		}

		/// <summary>Shows or hides the panel's tooltips.</summary>
		public bool ShowTooltips
		{
			set { QuickInfo.Active = value; }
		}

		/// <summary>The generic standard's names.</summary>
		public ProductConfiguration GetProductConfiguration(ProductGroupE productGroup)
		{
			return new ProductConfiguration { Name = "Generic Frame Generator", Standard = "Generic", StandardLabelShort = "Generic" };
		}

		/// <summary>The filters of settings and script files.</summary>
		public ApplicationInfo GetApplicationInfo()
		{
			return new ApplicationInfo
			{
				SequenceFileFilter = "Script Text Files (*.txt)|*.txt|All Files (*.*)|*.*",
				SettingsFileFilter = "Settings Files (*.ltss)|*.ltss|All Files (*.*)|*.*"
			};
		}

		/// <summary>
		/// Creates the generator with every optional part on and adds the script, and an empty
		/// "Main GUI" list for the main window's own values, to its settings.
		/// </summary>
		public FrameGenerator Init()
		{
			m_FrameGenerator = new FrameGenerator();
			m_FrameGenerator.UseSequencer = true;
			m_FrameGenerator.SetUseInterferenceSetup(true);
			m_FrameGenerator.Use50OhmToGNDTermination = true;
			m_FrameGenerator.UseUnterminatedTermination = true;
			m_FrameGenerator.UseForceAmplitudeLevel = true;

			var settings = new VFObjectList("Generic");
			settings.Add(m_Script);
			m_FrameGenerator.AddSettings(settings);
			m_FrameGenerator.AddSettings(new VFObjectList("Main GUI"));
			return m_FrameGenerator;
		}

		/// <summary>Null: the main window's jitter dialog is used.</summary>
		public IFrameGeneratorDialog GetJitterDialogInstance()
		{
			return null;
		}

		/// <summary>Null: the main window's timing dialog is used.</summary>
		public IFrameGeneratorDialog GetTimingDialogInstance()
		{
			return null;
		}

		/// <summary>Null: the module has no tools menu.</summary>
		public ToolStripMenuItem GetToolsCollection()
		{
			return null;
		}

		/// <summary>True: the main window offers expert mode.</summary>
		public bool RequiresExpertMode()
		{
			return true;
		}

		/// <summary>Writes the processed script of each instrument into the folder, one file each.</summary>
		public void GenerateValiFrameScripts(string folderPath)
		{
			foreach (string instrumentName in m_FrameGenerator.InstrumentNames)
			{
				File.WriteAllText(Path.Combine(folderPath, instrumentName + ".txt"), GetScript(true, instrumentName));
			}
		}

		/// <summary>
		/// The panel's script, the same for every instrument. Processed, it must parse into a
		/// sequence first, else <see cref="PlaintextScriptException"/> is thrown.
		/// </summary>
		public string GetScript(bool processed, string targetInstrument)
		{
			string script = m_Script.Value;
			if (processed)
			{
				m_FrameGenerator.GeneratePatternSequence(script);
			}
			return script;
		}

		/// <summary>The generic standard has no presets.</summary>
		public void PreApply()
		{
		}

		/// <summary>The generic standard has no settings beyond its script, which the main window downloads.</summary>
		public void Apply()
		{
		}

		/// <summary>Shows the sequencer state on the panel; may be called from any thread.</summary>
		public void SetSequencerState(bool enabled, string stateText)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => SetSequencerState(enabled, stateText)));
				return;
			}
			SequencerStateLabel.Visible = enabled;
			SequencerStateLabel.Text = stateText;
		}

		/// <summary>The reference clock and the analyzer are set up.</summary>
		public ApplicationCapabilities GetApplicationCapabilities()
		{
			return ApplicationCapabilities.ReferenceClockSource | ApplicationCapabilities.CdrAvailability;
		}

		/// <summary>Restores the default script.</summary>
		public void RestoreDefaultSettings()
		{
			m_Script.SetToDefault();
		}

		/// <summary>Shows the instruments' addresses.</summary>
		public void ShowConnectionDialog(GenericSystemConnectionInfo connectionInfo)
		{
			string text = "BERT: " + connectionInfo.BertAddress + Environment.NewLine
				+ "LS generator: " + (connectionInfo.DsgaAvailable ? connectionInfo.LowSpeedGeneratorAddress : "none") + Environment.NewLine
				+ "Clock source: " + connectionInfo.GeneratorClockSource;
			Services.UserInteraction.ShowMessage(text, "Connection", UserInteraction.OptionsE.Ok, UserInteraction.IconE.Information);
		}

		private void ScriptTextBox_TextChanged(object sender, EventArgs e)
		{
			m_Script.Value = ScriptTextBox.Text;
		}

		private void Script_ValueChanged(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => Script_ValueChanged(sender, e)));
				return;
			}
			if (ScriptTextBox.Text != m_Script.Value)
			{
				ScriptTextBox.Text = m_Script.Value;
			}
		}

		/// <summary>
		/// Releases the components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ScriptGroupBox = new System.Windows.Forms.GroupBox();
			this.ScriptTextBox = new System.Windows.Forms.TextBox();
			this.SequencerStateLabel = new System.Windows.Forms.Label();
			this.QuickInfo = new System.Windows.Forms.ToolTip(this.components);
			this.ScriptGroupBox.SuspendLayout();
			this.SuspendLayout();
			//
			// ScriptGroupBox
			//
			this.ScriptGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ScriptGroupBox.Controls.Add(this.ScriptTextBox);
			this.ScriptGroupBox.Location = new System.Drawing.Point(0, 0);
			this.ScriptGroupBox.Name = "ScriptGroupBox";
			this.ScriptGroupBox.Size = new System.Drawing.Size(370, 472);
			this.ScriptGroupBox.TabIndex = 0;
			this.ScriptGroupBox.TabStop = false;
			this.ScriptGroupBox.Text = "Generic Script";
			//
			// ScriptTextBox
			//
			this.ScriptTextBox.AcceptsReturn = true;
			this.ScriptTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ScriptTextBox.Font = new System.Drawing.Font("Courier New", 9F);
			this.ScriptTextBox.Location = new System.Drawing.Point(8, 20);
			this.ScriptTextBox.Multiline = true;
			this.ScriptTextBox.Name = "ScriptTextBox";
			this.ScriptTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.ScriptTextBox.Size = new System.Drawing.Size(354, 444);
			this.ScriptTextBox.TabIndex = 0;
			this.ScriptTextBox.WordWrap = false;
			this.QuickInfo.SetToolTip(this.ScriptTextBox, "One block a line: NAME: PATTERN [xCOUNT | loop]. PATTERN is binary, or hex with 0x; # starts a comment.");
			this.ScriptTextBox.TextChanged += new System.EventHandler(this.ScriptTextBox_TextChanged);
			//
			// SequencerStateLabel
			//
			this.SequencerStateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.SequencerStateLabel.Location = new System.Drawing.Point(8, 477);
			this.SequencerStateLabel.Name = "SequencerStateLabel";
			this.SequencerStateLabel.Size = new System.Drawing.Size(354, 16);
			this.SequencerStateLabel.TabIndex = 1;
			this.SequencerStateLabel.Visible = false;
			//
			// GenericApplicationControl
			//
			this.Controls.Add(this.SequencerStateLabel);
			this.Controls.Add(this.ScriptGroupBox);
			this.Name = "GenericApplicationControl";
			this.Size = new System.Drawing.Size(370, 496);
			this.ScriptGroupBox.ResumeLayout(false);
			this.ScriptGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
