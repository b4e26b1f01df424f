using System;
using System.Windows.Forms;

namespace TelbeRen.ValiFrame.Base
{
	public class ProgressDialog : Form
	{
		public void RunTask(string text, MethodInvoker task) { throw new NotImplementedException(); }
		public void RunAbortableTask(string text, MethodInvoker task) { throw new NotImplementedException(); }
		public void UpdateLabel(string text) { throw new NotImplementedException(); }
		public bool AbortButtonClicked() { throw new NotImplementedException(); }
	}
}
