using System;
using System.Windows.Forms;

namespace TelbeRen.ValiFrame.Instruments.FrameGeneratorGui
{
	public class ConnectionDialog : Form
	{
		public ToolTip QuickInfo = new ToolTip();
		public ConnectionDialog(FrameGenerator generator, IApplicationControl applicationControl) { }
		public bool ApplySetting { get; }
	}
}
