/*
 * Shows an error with its exception's details in a modal form, on the owner's thread when the
 * owner is a Control. ErrorForm holds the title, message and details text, and copies all three
 * with Ctrl+C.
 */
using System;
using System.Windows.Forms;

namespace TelbeRen.ValiFrame.Base
{
	/// <summary>
	/// Shows an error with the details of its exception; Ctrl+C copies them.
	/// </summary>
	public static class ErrorDialog
	{
		/// <summary>
		/// Shows the error modally. Called from another thread than the owner's, it is shown on the owner's thread.
		/// </summary>
		/// <param name="owner">The owner window, or null.</param>
		/// <param name="title">The title of the dialog.</param>
		/// <param name="message">The message to the user.</param>
		/// <param name="exception">The exception whose details are shown, or null.</param>
		public static void ShowError(IWin32Window owner, string title, string message, Exception exception)
		{
			Control control = owner as Control;
			// Only an owner that is a Control can be checked for its thread; a null or other owner
			// shows the form on the calling thread.
			if (control != null && control.InvokeRequired)
			{
				// Invoke waits until the dialog on the owner's thread is closed, so the caller
				// blocks just as in the direct case.
				control.Invoke(new MethodInvoker(() => ShowError(owner, title, message, exception)));
				return;
			}
			// A null exception gives empty details; the form is disposed once the dialog closes.
			using (ErrorForm form = new ErrorForm(title, message, exception == null ? "" : exception.ToString()))
			{
				form.ShowDialog(owner);
			}
		}

		private class ErrorForm : Form
		{
			private Label m_MessageLabel;
			private TextBox m_DetailsTextBox;
			private Button m_OkButton;

			public ErrorForm(string title, string message, string details)
			{
				InitializeComponent();
				Text = title;
				m_MessageLabel.Text = message;
				m_DetailsTextBox.Text = details;
			}

			protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
			{
				if (keyData == (Keys.Control | Keys.C))
				{
					// Copies title, message and details, one after another, each on its own line.
					Clipboard.SetText(Text + Environment.NewLine + m_MessageLabel.Text + Environment.NewLine + m_DetailsTextBox.Text);
					// True marks the key as handled, so it is not passed on.
					return true;
				}
				return base.ProcessCmdKey(ref msg, keyData);
			}

			#region Windows Form Designer generated code

			private void InitializeComponent()
			{
				this.m_MessageLabel = new System.Windows.Forms.Label();
				this.m_DetailsTextBox = new System.Windows.Forms.TextBox();
				this.m_OkButton = new System.Windows.Forms.Button();
				this.SuspendLayout();
				// 
				// m_MessageLabel
				// 
				this.m_MessageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
				this.m_MessageLabel.Location = new System.Drawing.Point(12, 9);
				this.m_MessageLabel.Name = "m_MessageLabel";
				this.m_MessageLabel.Size = new System.Drawing.Size(460, 52);
				this.m_MessageLabel.TabIndex = 0;
				// 
				// m_DetailsTextBox
				// 
				this.m_DetailsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
				this.m_DetailsTextBox.Location = new System.Drawing.Point(12, 64);
				this.m_DetailsTextBox.Multiline = true;
				this.m_DetailsTextBox.Name = "m_DetailsTextBox";
				this.m_DetailsTextBox.ReadOnly = true;
				this.m_DetailsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
				this.m_DetailsTextBox.Size = new System.Drawing.Size(460, 200);
				this.m_DetailsTextBox.TabIndex = 1;
				this.m_DetailsTextBox.WordWrap = false;
				// 
				// m_OkButton
				// 
				this.m_OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
				this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.m_OkButton.Location = new System.Drawing.Point(397, 276);
				this.m_OkButton.Name = "m_OkButton";
				this.m_OkButton.Size = new System.Drawing.Size(75, 23);
				this.m_OkButton.TabIndex = 2;
				this.m_OkButton.Text = "OK";
				// 
				// ErrorForm
				// 
				this.AcceptButton = this.m_OkButton;
				this.CancelButton = this.m_OkButton;
				this.ClientSize = new System.Drawing.Size(484, 311);
				this.Controls.Add(this.m_MessageLabel);
				this.Controls.Add(this.m_DetailsTextBox);
				this.Controls.Add(this.m_OkButton);
				this.MinimizeBox = false;
				this.Name = "ErrorForm";
				this.ShowInTaskbar = false;
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				this.ResumeLayout(false);
				this.PerformLayout();
			}

			#endregion
		}
	}
}
