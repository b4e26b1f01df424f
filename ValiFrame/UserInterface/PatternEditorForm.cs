using System;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Instruments;

namespace TelbeRen.ValiFrame.UserInterface
{
	public class PatternEditorForm : Form
	{
		public static string ShortStandardName { get; set; }
		public static string SequenceFileFilter { get; set; }
		public PatternEditorForm(FrameGenerator generator) { }
		public string[] InstrumentNames { get; set; }
		public void ViewScript(IWin32Window owner, string title, string[] scripts, bool editable) { throw new NotImplementedException(); }
	}
}
