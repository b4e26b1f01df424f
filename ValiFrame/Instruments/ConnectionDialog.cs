/*
 * Lets the user edit the generator's two instrument addresses and connect. The constructor copies
 * the current addresses into the text boxes; the Connect button writes the trimmed texts back to
 * the generator and calls Connect. Only a connect that returns normally sets DialogResult to OK,
 * which closes the modal dialog. ApplySetting combines that result with the check box, which
 * starts checked.
 */
using System;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;

namespace TelbeRen.ValiFrame.Instruments.FrameGeneratorGui
{
	/// <summary>
	/// Asks for the instruments' addresses and connects the generator to them; a failed connection
	/// is shown and the dialog stays open to correct the address.
	/// </summary>
	public class ConnectionDialog : Form
	{
		#region Fields

		private readonly FrameGenerator m_Generator;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates the dialog showing the generator's connection info.
		/// </summary>
		public ConnectionDialog(FrameGenerator generator, IApplicationControl applicationControl)
		{
			InitializeComponent();
			m_Generator = generator;
			BertAddressTextBox.Text = generator.ConnectionInfo.BertAddress;
			LsGenAddressTextBox.Text = generator.ConnectionInfo.LowSpeedGeneratorAddress;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The user connected and asked for the settings to be applied to the instruments.
		/// </summary>
		public bool ApplySetting
		{
			// Cancel or closing the box leaves DialogResult other than OK, so this is false then
			// even with the box checked.
			get { return DialogResult == DialogResult.OK && ApplySettingCheckBox.Checked; }
		}

		#endregion

		#region Event Handlers

		private void ConnectButton_Click(object sender, EventArgs e)
		{
			// The trimmed addresses are assigned back to the generator before Connect is called,
			// and that assignment is not undone when connecting fails.
			GenericSystemConnectionInfo connectionInfo = m_Generator.ConnectionInfo;
			connectionInfo.BertAddress = BertAddressTextBox.Text.Trim();
			connectionInfo.LowSpeedGeneratorAddress = LsGenAddressTextBox.Text.Trim();
			m_Generator.ConnectionInfo = connectionInfo;
			try
			{
				Cursor = Cursors.WaitCursor;
				m_Generator.Connect();
				// Only reached when Connect returns without throwing; setting DialogResult on a
				// modal form closes it.
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				// DialogResult stays unset here, so the dialog stays open with the addresses for
				// another try.
				ErrorDialog.ShowError(this, "Connection Failed", "Connecting to the instruments failed. Please check the addresses and try again.", ex);
			}
			finally
			{
				// Restores the cursor on both the success and the failure path.
				Cursor = Cursors.Default;
			}
		}

		#endregion

		#region Designer

		private System.ComponentModel.IContainer components;
		private Label BertAddressLabel;
		private TextBox BertAddressTextBox;
		private Label LsGenAddressLabel;
		private TextBox LsGenAddressTextBox;
		private CheckBox ApplySettingCheckBox;
		private Button ConnectButton;
		private Button CancelDialogButton;

		/// <summary>
		/// Tool tips of the dialog's controls.
		/// </summary>
		public ToolTip QuickInfo;

		/// <inheritdoc/>
		protected override void Dispose(bool disposing)
		{
			// components owns the ToolTip, so it is disposed with the form.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.BertAddressLabel = new System.Windows.Forms.Label();
			this.BertAddressTextBox = new System.Windows.Forms.TextBox();
			this.LsGenAddressLabel = new System.Windows.Forms.Label();
			this.LsGenAddressTextBox = new System.Windows.Forms.TextBox();
			this.ApplySettingCheckBox = new System.Windows.Forms.CheckBox();
			this.ConnectButton = new System.Windows.Forms.Button();
			this.CancelDialogButton = new System.Windows.Forms.Button();
			this.QuickInfo = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// BertAddressLabel
			// 
			this.BertAddressLabel.AutoSize = true;
			this.BertAddressLabel.Location = new System.Drawing.Point(12, 15);
			this.BertAddressLabel.Name = "BertAddressLabel";
			this.BertAddressLabel.Text = "BERT address:";
			// 
			// BertAddressTextBox
			// 
			this.BertAddressTextBox.Location = new System.Drawing.Point(180, 12);
			this.BertAddressTextBox.Name = "BertAddressTextBox";
			this.BertAddressTextBox.Size = new System.Drawing.Size(260, 20);
			this.BertAddressTextBox.TabIndex = 0;
			this.QuickInfo.SetToolTip(this.BertAddressTextBox, "VISA address of the BERT, e.g. TCPIP0::localhost::hislip0::INSTR");
			// 
			// LsGenAddressLabel
			// 
			this.LsGenAddressLabel.AutoSize = true;
			this.LsGenAddressLabel.Location = new System.Drawing.Point(12, 41);
			this.LsGenAddressLabel.Name = "LsGenAddressLabel";
			this.LsGenAddressLabel.Text = "LS generator address (optional):";
			// 
			// LsGenAddressTextBox
			// 
			this.LsGenAddressTextBox.Location = new System.Drawing.Point(180, 38);
			this.LsGenAddressTextBox.Name = "LsGenAddressTextBox";
			this.LsGenAddressTextBox.Size = new System.Drawing.Size(260, 20);
			this.LsGenAddressTextBox.TabIndex = 1;
			this.QuickInfo.SetToolTip(this.LsGenAddressTextBox, "VISA address of the low-speed generator; leave empty without one");
			// 
			// ApplySettingCheckBox
			// 
			this.ApplySettingCheckBox.AutoSize = true;
			this.ApplySettingCheckBox.Checked = true;
			this.ApplySettingCheckBox.Location = new System.Drawing.Point(15, 68);
			this.ApplySettingCheckBox.Name = "ApplySettingCheckBox";
			this.ApplySettingCheckBox.TabIndex = 2;
			this.ApplySettingCheckBox.Text = "Apply settings after connecting";
			this.QuickInfo.SetToolTip(this.ApplySettingCheckBox, "Initialize the instruments with the current settings once connected");
			// 
			// ConnectButton
			// 
			this.ConnectButton.Location = new System.Drawing.Point(284, 96);
			this.ConnectButton.Name = "ConnectButton";
			this.ConnectButton.Size = new System.Drawing.Size(75, 23);
			this.ConnectButton.TabIndex = 3;
			this.ConnectButton.Text = "&Connect";
			this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
			// 
			// CancelDialogButton
			// 
			this.CancelDialogButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelDialogButton.Location = new System.Drawing.Point(365, 96);
			this.CancelDialogButton.Name = "CancelDialogButton";
			this.CancelDialogButton.Size = new System.Drawing.Size(75, 23);
			this.CancelDialogButton.TabIndex = 4;
			this.CancelDialogButton.Text = "Cancel";
			// 
			// ConnectionDialog
			// 
			this.AcceptButton = this.ConnectButton;
			this.CancelButton = this.CancelDialogButton;
			this.ClientSize = new System.Drawing.Size(452, 131);
			this.Controls.Add(this.BertAddressLabel);
			this.Controls.Add(this.BertAddressTextBox);
			this.Controls.Add(this.LsGenAddressLabel);
			this.Controls.Add(this.LsGenAddressTextBox);
			this.Controls.Add(this.ApplySettingCheckBox);
			this.Controls.Add(this.ConnectButton);
			this.Controls.Add(this.CancelDialogButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectionDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Connection";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
