using System;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;

namespace TelbeRen.ValiFrame.UserInterface
{
	public class VFValueTextBox : TextBox
	{
		public bool EnterToConfirm { get; set; }
		public bool ShowRoundedNumbers { get; set; }
		public VFValue Value { get; set; }
		public event EventHandler ValueEntered;
	}
}
