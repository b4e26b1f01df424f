using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace TelbeRen.ValiFrame.Base
{
	/// <summary>
	/// A modal dialog shown while a task runs on a worker thread.
	/// </summary>
	public class ProgressDialog : Form
	{
		private Label m_TextLabel;
		private Button m_AbortButton;
		private MethodInvoker m_Task;
		private Exception m_TaskException;
		private bool m_TaskEnded;
		private volatile bool m_AbortClicked;

		/// <summary>
		/// Creates the dialog.
		/// </summary>
		public ProgressDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs the task on a worker thread while the dialog shows the text; returns when the task has ended.
		/// An exception of the task is thrown again here.
		/// </summary>
		public void RunTask(string text, MethodInvoker task)
		{
			Run(text, task, false);
		}

		/// <summary>
		/// As <see cref="RunTask"/>, with an Abort button; the task asks <see cref="AbortButtonClicked"/>.
		/// </summary>
		public void RunAbortableTask(string text, MethodInvoker task)
		{
			Run(text, task, true);
		}

		/// <summary>
		/// Shows another text; may be called from the task.
		/// </summary>
		public void UpdateLabel(string text)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => UpdateLabel(text)));
				return;
			}
			m_TextLabel.Text = text;
		}

		/// <summary>
		/// True once the user clicked Abort.
		/// </summary>
		public bool AbortButtonClicked()
		{
			return m_AbortClicked;
		}

		private void Run(string text, MethodInvoker task, bool abortable)
		{
			m_TextLabel.Text = text;
			m_AbortButton.Visible = abortable;
			m_AbortClicked = false;
			m_TaskEnded = false;
			m_TaskException = null;
			m_Task = task;
			ShowDialog();
			if (m_TaskException != null)
			{
				ExceptionDispatchInfo.Capture(m_TaskException).Throw();
			}
		}

		#region Event handlers

		private void ProgressDialog_Shown(object sender, EventArgs e)
		{
			Thread worker = new Thread(() =>
			{
				try
				{
					m_Task();
				}
				catch (Exception ex)
				{
					m_TaskException = ex;
				}
				BeginInvoke(new MethodInvoker(() =>
				{
					m_TaskEnded = true;
					Close();
				}));
			});
			worker.IsBackground = true;
			worker.Start();
		}

		private void ProgressDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The dialog stays until the task has ended.
			e.Cancel = !m_TaskEnded;
		}

		private void AbortButton_Click(object sender, EventArgs e)
		{
			m_AbortClicked = true;
			m_AbortButton.Enabled = false;
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.m_TextLabel = new System.Windows.Forms.Label();
			this.m_AbortButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_TextLabel
			// 
			this.m_TextLabel.Location = new System.Drawing.Point(12, 9);
			this.m_TextLabel.Name = "m_TextLabel";
			this.m_TextLabel.Size = new System.Drawing.Size(300, 40);
			this.m_TextLabel.TabIndex = 0;
			this.m_TextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_AbortButton
			// 
			this.m_AbortButton.Location = new System.Drawing.Point(124, 56);
			this.m_AbortButton.Name = "m_AbortButton";
			this.m_AbortButton.Size = new System.Drawing.Size(75, 23);
			this.m_AbortButton.TabIndex = 1;
			this.m_AbortButton.Text = "Abort";
			this.m_AbortButton.Click += new System.EventHandler(this.AbortButton_Click);
			// 
			// ProgressDialog
			// 
			this.ClientSize = new System.Drawing.Size(324, 91);
			this.ControlBox = false;
			this.Controls.Add(this.m_TextLabel);
			this.Controls.Add(this.m_AbortButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProgressDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Please wait";
			this.Shown += new System.EventHandler(this.ProgressDialog_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressDialog_FormClosing);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
