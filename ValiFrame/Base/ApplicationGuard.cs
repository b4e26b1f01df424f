using System;
using System.Threading;
using System.Windows.Forms;

namespace TelbeRen.ValiFrame.Base
{
	/// <summary>
	/// While it lives, an exception thrown on the UI thread is shown to the user and the
	/// program goes on, instead of ending.
	/// </summary>
	public sealed class ApplicationGuard : IDisposable
	{
		private readonly bool m_ShowErrors;

		/// <summary>
		/// Starts guarding the message loop.
		/// </summary>
		/// <param name="guardUiThread">Catch exceptions of the UI thread.</param>
		/// <param name="showErrors">Show each caught exception with <see cref="ErrorDialog"/>.</param>
		public ApplicationGuard(bool guardUiThread, bool showErrors)
		{
			m_ShowErrors = showErrors;
			if (guardUiThread)
			{
				Application.ThreadException += Application_ThreadException;
			}
		}

		/// <summary>
		/// Stops guarding.
		/// </summary>
		public void Dispose()
		{
			Application.ThreadException -= Application_ThreadException;
		}

		private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			if (m_ShowErrors)
			{
				ErrorDialog.ShowError(null, "Error", "An error occurred. The program goes on.", e.Exception);
			}
		}
	}
}
