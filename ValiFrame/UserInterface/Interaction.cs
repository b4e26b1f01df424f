using System;
using System.Drawing;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;

namespace TelbeRen.ValiFrame.UserInterface
{
	public class VisualUserInteraction : UserInteraction
	{
		public override ResultE ShowMessage(string message, string title, OptionsE options, IconE icon) { throw new NotImplementedException(); }
	}

	public static class VFBindingFactory
	{
		public static void Bind<T>(ComboBox comboBox, VFEnum<T> parameter) where T : struct { throw new NotImplementedException(); }
	}

	public static class WindowStartupPosition
	{
		public static void RestoreFormPosition(Form form, Point location) { throw new NotImplementedException(); }
	}
}
