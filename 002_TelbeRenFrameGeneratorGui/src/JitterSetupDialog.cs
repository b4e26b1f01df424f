using System.Windows.Forms;
using TelbeRen.ValiFrame.Instruments;

namespace TelbeRen.FrameGeneratorGui
{
	public partial class JitterSetupDialog : Form, IFrameGeneratorDialog
	{
		internal ToolTip QuickInfo = new ToolTip();

		public JitterSetupDialog(FrameGenerator generator, MainForm mainFormInst)
		{
		}

		public bool Apply()
		{
			return true;
		}
	}
}
