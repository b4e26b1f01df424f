using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Instruments;

namespace TelbeRen.ValiFrame.UserInterface
{
	/// <summary>
	/// Shows the script of each instrument on a tab of its own and saves the selected one.
	/// </summary>
	public class PatternEditorForm : Form
	{
		#region Fields
		private System.ComponentModel.IContainer components = null;
		private TabControl ScriptTabControl;
		private Panel ButtonPanel;
		private Button SaveAsButton;
		private Button CloseButton;
		private SaveFileDialog SaveScriptDialog;
		#endregion

		#region Construction
		/// <summary>The standard's short name, shown in the title.</summary>
		public static string ShortStandardName { get; set; }

		/// <summary>The file filter of Save As.</summary>
		public static string SequenceFileFilter { get; set; }

		/// <summary>
		/// Creates the viewer for the scripts of the generator's instruments.
		/// </summary>
		public PatternEditorForm(FrameGenerator generator)
		{
			InitializeComponent();
		}

		/// <summary>The tab names, one a script.</summary>
		public string[] InstrumentNames { get; set; }
		#endregion

		#region Viewing
		/// <summary>
		/// Shows one script a tab, named by <see cref="InstrumentNames"/>, modal to <paramref name="owner"/>.
		/// </summary>
		/// <param name="owner">The owning window.</param>
		/// <param name="title">The form's title.</param>
		/// <param name="scripts">One script an instrument.</param>
		/// <param name="editable">The scripts may be edited; read-only otherwise.</param>
		public void ViewScript(IWin32Window owner, string title, string[] scripts, bool editable)
		{
			Text = title + " - " + ShortStandardName;
			SaveScriptDialog.Filter = SequenceFileFilter;
			ScriptTabControl.TabPages.Clear();
			for (int i = 0; i < scripts.Length; i++)
			{
				var page = new TabPage(InstrumentNames != null && i < InstrumentNames.Length ? InstrumentNames[i] : ShortStandardName);
				page.Controls.Add(new TextBox
				{
					Dock = DockStyle.Fill,
					Multiline = true,
					ScrollBars = ScrollBars.Both,
					WordWrap = false,
					Font = new Font(FontFamily.GenericMonospace, 9F),
					ReadOnly = !editable,
					Text = (scripts[i] ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n")
				});
				ScriptTabControl.TabPages.Add(page);
			}
			ShowDialog(owner);
		}
		#endregion

		#region Event handlers
		private void SaveAsButton_Click(object sender, EventArgs e)
		{
			if (ScriptTabControl.SelectedTab == null || SaveScriptDialog.ShowDialog(this) != DialogResult.OK)
				return;
			File.WriteAllText(SaveScriptDialog.FileName, ScriptTabControl.SelectedTab.Controls[0].Text);
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion

		#region Boilerplate
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.ScriptTabControl = new System.Windows.Forms.TabControl();
			this.ButtonPanel = new System.Windows.Forms.Panel();
			this.SaveAsButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.SaveScriptDialog = new System.Windows.Forms.SaveFileDialog();
			this.ButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ScriptTabControl
			// 
			this.ScriptTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ScriptTabControl.Location = new System.Drawing.Point(0, 0);
			this.ScriptTabControl.Name = "ScriptTabControl";
			this.ScriptTabControl.SelectedIndex = 0;
			this.ScriptTabControl.Size = new System.Drawing.Size(584, 421);
			this.ScriptTabControl.TabIndex = 0;
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.SaveAsButton);
			this.ButtonPanel.Controls.Add(this.CloseButton);
			this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ButtonPanel.Location = new System.Drawing.Point(0, 421);
			this.ButtonPanel.Name = "ButtonPanel";
			this.ButtonPanel.Size = new System.Drawing.Size(584, 40);
			this.ButtonPanel.TabIndex = 1;
			// 
			// SaveAsButton
			// 
			this.SaveAsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.SaveAsButton.Location = new System.Drawing.Point(416, 8);
			this.SaveAsButton.Name = "SaveAsButton";
			this.SaveAsButton.Size = new System.Drawing.Size(75, 23);
			this.SaveAsButton.TabIndex = 0;
			this.SaveAsButton.Text = "Save As...";
			this.SaveAsButton.UseVisualStyleBackColor = true;
			this.SaveAsButton.Click += new System.EventHandler(this.SaveAsButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Location = new System.Drawing.Point(497, 8);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 1;
			this.CloseButton.Text = "Close";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// PatternEditorForm
			// 
			this.CancelButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(584, 461);
			this.Controls.Add(this.ScriptTabControl);
			this.Controls.Add(this.ButtonPanel);
			this.Name = "PatternEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
