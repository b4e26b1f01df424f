using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Instruments;
using TelbeRen.ValiFrame.UserInterface;

namespace TelbeRen.FrameGeneratorGui
{
	/// <summary>
	/// Sets up the generator's jitter sources: each one on or off, with its amplitude and frequency.
	/// </summary>
	public partial class JitterSetupDialog : Form, IFrameGeneratorDialog
	{
		private FrameGenerator m_Generator;
		private MainForm m_MainFormInst;
		// One row per jitter source, in the order the generator lists them.
		private readonly List<string> m_Names = new List<string>();
		private readonly List<CheckBox> m_EnabledBoxes = new List<CheckBox>();
		private readonly List<VFValueTextBox> m_AmplitudeBoxes = new List<VFValueTextBox>();
		private readonly List<VFValueTextBox> m_FrequencyBoxes = new List<VFValueTextBox>();

		/// <summary>
		/// Creates the dialog with one row per jitter source of the generator.
		/// </summary>
		/// <param name="generator">The generator whose jitter sources are set up.</param>
		/// <param name="mainFormInst">The main window; it runs the progress dialog.</param>
		public JitterSetupDialog(FrameGenerator generator, MainForm mainFormInst)
		{
			InitializeComponent();
			// A window handle lets FrameGenerator_DisplayRequest marshal onto this dialog's thread
			// even while it has never been shown.
			CreateHandle();

			m_Generator = generator;
			m_MainFormInst = mainFormInst;

			foreach (var source in m_Generator.GetJitterSourcesCopy())
			{
				AddSourceRow(source);
			}

			m_Generator.DisplayRequest += FrameGenerator_DisplayRequest;

			// Move the window to where it resided during the last program start
			WindowStartupPosition.RestoreFormPosition(this, Properties.Settings.Default.JitterDialogLocation);
		}

		/// <summary>
		/// Sends the jitter sources to the generator. Returns false after the error has been shown to
		/// the user.
		/// </summary>
		public bool Apply()
		{
			bool success = true;
			try
			{
				m_Generator.SetJitterSources(GetSourcesFromGui());
			}
			catch (Exception ex)
			{
				success = false;
				ErrorDialog.ShowError(this,
					"Error",
					"Applying jitter parameters to hardware failed. Please check your inputs and the instrument connections and try again.",
					ex);
			}
			return success;
		}

		private void AddSourceRow(JitterSource source)
		{
			int row = m_Names.Count + 1;

			var enabledBox = new CheckBox();
			enabledBox.AutoSize = true;
			enabledBox.Text = source.Name;
			enabledBox.Checked = source.Enabled;
			QuickInfo.SetToolTip(enabledBox, "Enable " + source.Name + " jitter");

			var amplitudeBox = new VFValueTextBox();
			amplitudeBox.Size = new System.Drawing.Size(112, 20);
			amplitudeBox.Value = new VFValue(source.Name + " amplitude", source.Amplitude, UnitType.unitNone, false);
			QuickInfo.SetToolTip(amplitudeBox, source.Name + " jitter amplitude in UI");

			var frequencyBox = new VFValueTextBox();
			frequencyBox.Size = new System.Drawing.Size(112, 20);
			frequencyBox.Value = new VFValue(source.Name + " frequency", source.Frequency, UnitType.Hz, false);
			QuickInfo.SetToolTip(frequencyBox, source.Name + " jitter frequency");

			// Grey out the values of a source that is off
			enabledBox.CheckedChanged += delegate { amplitudeBox.Enabled = frequencyBox.Enabled = enabledBox.Checked; };
			amplitudeBox.Enabled = frequencyBox.Enabled = enabledBox.Checked;

			LayoutPanel.Controls.Add(enabledBox, 0, row);
			LayoutPanel.Controls.Add(amplitudeBox, 1, row);
			LayoutPanel.Controls.Add(frequencyBox, 2, row);

			m_Names.Add(source.Name);
			m_EnabledBoxes.Add(enabledBox);
			m_AmplitudeBoxes.Add(amplitudeBox);
			m_FrequencyBoxes.Add(frequencyBox);
		}

		private List<JitterSource> GetSourcesFromGui()
		{
			// May be called from the progress dialog's thread; the controls are read on the UI thread.
			if (InvokeRequired)
			{
				return (List<JitterSource>)Invoke(new Func<List<JitterSource>>(GetSourcesFromGui));
			}

			var sources = new List<JitterSource>();
			for (int i = 0; i < m_Names.Count; i++)
			{
				sources.Add(new JitterSource
				{
					Name = m_Names[i],
					Enabled = m_EnabledBoxes[i].Checked,
					Amplitude = m_AmplitudeBoxes[i].Value.Value,
					Frequency = m_FrequencyBoxes[i].Value.Value
				});
			}
			return sources;
		}

		private void DisplaySources()
		{
			foreach (var source in m_Generator.GetJitterSourcesCopy())
			{
				int i = m_Names.IndexOf(source.Name);
				if (i < 0)
				{
					continue;
				}
				m_EnabledBoxes[i].Checked = source.Enabled;
				m_AmplitudeBoxes[i].Value.Value = source.Amplitude;
				m_FrequencyBoxes[i].Value.Value = source.Frequency;
			}
		}

		private void FrameGenerator_DisplayRequest(FrameGeneratorParameters parameters)
		{
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)(() => FrameGenerator_DisplayRequest(parameters)));
				return;
			}

			if (parameters.ContainsKey(FrameGeneratorParameter.ConnectionStatus))
			{
				ApplyButton.Enabled = m_Generator.Connected;
			}

			if (parameters.ContainsKey(FrameGeneratorParameter.RjOn) ||
				parameters.ContainsKey(FrameGeneratorParameter.DjOn) ||
				parameters.ContainsKey(FrameGeneratorParameter.SjOn) ||
				parameters.ContainsKey(FrameGeneratorParameter.PjOn))
			{
				DisplaySources();
			}
		}

		#region Event Handlers
		private void ApplyButton_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			m_MainFormInst.RunWithProgressDialog("Apply Jitter", () => { Apply(); }, false);
			Cursor = Cursors.Default;
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Hide();
			m_MainFormInst.Select();
		}

		private void JitterSetupDialog_VisibleChanged(object sender, EventArgs e)
		{
			// On showing and on hiding, the rows take the generator's values again, so
			// changes that were not applied before the dialog was closed are discarded, and
			// the main window's Apply does not send them.
			DisplaySources();
		}

		private void JitterSetupDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Store last dialog position to quickly restore later
			Properties.Settings.Default.JitterDialogLocation = Location;
			Properties.Settings.Default.Save();

			// A user close only hides the dialog, so the instance and its DisplayRequest
			// subscription are kept for the next time it is shown.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				Hide();
				m_MainFormInst.Select();
				e.Cancel = true;
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.TableLayoutPanel LayoutPanel;
		private System.Windows.Forms.Label SourceLabel;
		private System.Windows.Forms.Label AmplitudeLabel;
		private System.Windows.Forms.Label FrequencyLabel;
		private System.Windows.Forms.Button ApplyButton;
		private System.Windows.Forms.Button CloseButton;

		internal System.Windows.Forms.ToolTip QuickInfo;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.LayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.SourceLabel = new System.Windows.Forms.Label();
			this.AmplitudeLabel = new System.Windows.Forms.Label();
			this.FrequencyLabel = new System.Windows.Forms.Label();
			this.ApplyButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.QuickInfo = new System.Windows.Forms.ToolTip(this.components);
			this.LayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// LayoutPanel
			// 
			this.LayoutPanel.ColumnCount = 3;
			this.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
			this.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.LayoutPanel.Controls.Add(this.SourceLabel, 0, 0);
			this.LayoutPanel.Controls.Add(this.AmplitudeLabel, 1, 0);
			this.LayoutPanel.Controls.Add(this.FrequencyLabel, 2, 0);
			this.LayoutPanel.Location = new System.Drawing.Point(8, 8);
			this.LayoutPanel.Name = "LayoutPanel";
			this.LayoutPanel.RowCount = 6;
			for (int i = 0; i < 6; i++)
			{
				this.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			}
			this.LayoutPanel.Size = new System.Drawing.Size(312, 156);
			this.LayoutPanel.TabIndex = 0;
			// 
			// SourceLabel
			// 
			this.SourceLabel.AutoSize = true;
			this.SourceLabel.Name = "SourceLabel";
			this.SourceLabel.Text = "Source";
			// 
			// AmplitudeLabel
			// 
			this.AmplitudeLabel.AutoSize = true;
			this.AmplitudeLabel.Name = "AmplitudeLabel";
			this.AmplitudeLabel.Text = "Amplitude (UI)";
			// 
			// FrequencyLabel
			// 
			this.FrequencyLabel.AutoSize = true;
			this.FrequencyLabel.Name = "FrequencyLabel";
			this.FrequencyLabel.Text = "Frequency";
			// 
			// ApplyButton
			// 
			this.ApplyButton.Enabled = false;
			this.ApplyButton.Location = new System.Drawing.Point(8, 172);
			this.ApplyButton.Name = "ApplyButton";
			this.ApplyButton.Size = new System.Drawing.Size(120, 32);
			this.ApplyButton.TabIndex = 1;
			this.ApplyButton.Text = "&Apply";
			this.QuickInfo.SetToolTip(this.ApplyButton, "Apply all jitter parameters to the instruments");
			this.ApplyButton.UseVisualStyleBackColor = true;
			this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Location = new System.Drawing.Point(232, 172);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(88, 32);
			this.CloseButton.TabIndex = 2;
			this.CloseButton.Text = "&Close";
			this.QuickInfo.SetToolTip(this.CloseButton, "Close this dialog. Changes which are\r\nnot yet applied will be discarded.");
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// QuickInfo
			// 
			this.QuickInfo.AutoPopDelay = 60000;
			this.QuickInfo.InitialDelay = 100;
			this.QuickInfo.ReshowDelay = 100;
			this.QuickInfo.ShowAlways = true;
			// 
			// JitterSetupDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(328, 212);
			this.Controls.Add(this.LayoutPanel);
			this.Controls.Add(this.ApplyButton);
			this.Controls.Add(this.CloseButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "JitterSetupDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Jitter and SSC Setup";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JitterSetupDialog_FormClosing);
			this.VisibleChanged += new System.EventHandler(this.JitterSetupDialog_VisibleChanged);
			this.LayoutPanel.ResumeLayout(false);
			this.LayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
