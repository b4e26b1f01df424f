using System;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Instruments;

namespace TelbeRen.ValiFrame.Framework.UserInterface
{
	public class InfoForm : Form
	{
		public InfoForm(IApplicationControl applicationControl) { }
	}
}
