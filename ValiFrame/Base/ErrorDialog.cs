using System;
using System.Windows.Forms;

namespace TelbeRen.ValiFrame.Base
{
	public static class ErrorDialog
	{
		public static void ShowError(IWin32Window owner, string title, string message, Exception exception) { throw new NotImplementedException(); }
	}
}
