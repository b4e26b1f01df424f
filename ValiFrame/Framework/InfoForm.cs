/*
 * Builds an About box for the loaded module. The constructor first lays out the controls, then
 * fills the title and labels from ProgramInformation, the application's product version and the
 * standard the module reports for the program's product group.
 */
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Instruments;

namespace TelbeRen.ValiFrame.Framework.UserInterface
{
	/// <summary>
	/// The About box: the program's name, version and standard.
	/// </summary>
	public class InfoForm : Form
	{
		private Label NameLabel;
		private Label VersionLabel;
		private Label StandardLabel;
		private Button CloseButton;

		/// <summary>
		/// Creates the box for the loaded module.
		/// </summary>
		public InfoForm(IApplicationControl applicationControl)
		{
			// This must run first, since the labels are null until it creates them.
			InitializeComponent();
			Text = "About " + ProgramInformation.Name;
			NameLabel.Text = ProgramInformation.Name;
			VersionLabel.Text = "Version " + Application.ProductVersion;
			StandardLabel.Text = "Standard: " + applicationControl.GetProductConfiguration(ProgramInformation.ProductGroup).Standard;
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.NameLabel = new System.Windows.Forms.Label();
			this.VersionLabel = new System.Windows.Forms.Label();
			this.StandardLabel = new System.Windows.Forms.Label();
			this.CloseButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// NameLabel
			//
			this.NameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.NameLabel.Location = new System.Drawing.Point(12, 12);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new System.Drawing.Size(276, 20);
			this.NameLabel.TabIndex = 0;
			//
			// VersionLabel
			//
			this.VersionLabel.Location = new System.Drawing.Point(12, 40);
			this.VersionLabel.Name = "VersionLabel";
			this.VersionLabel.Size = new System.Drawing.Size(276, 16);
			this.VersionLabel.TabIndex = 1;
			//
			// StandardLabel
			//
			this.StandardLabel.Location = new System.Drawing.Point(12, 60);
			this.StandardLabel.Name = "StandardLabel";
			this.StandardLabel.Size = new System.Drawing.Size(276, 16);
			this.StandardLabel.TabIndex = 2;
			//
			// CloseButton
			//
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Location = new System.Drawing.Point(213, 88);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 3;
			this.CloseButton.Text = "&Close";
			//
			// InfoForm
			//
			this.AcceptButton = this.CloseButton;
			this.CancelButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(300, 123);
			this.Controls.Add(this.NameLabel);
			this.Controls.Add(this.VersionLabel);
			this.Controls.Add(this.StandardLabel);
			this.Controls.Add(this.CloseButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InfoForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		#endregion
	}
}
