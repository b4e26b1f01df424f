using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;

namespace TelbeRen.ValiFrame.UserInterface
{
	/// <summary>
	/// Asks the user with message boxes.
	/// </summary>
	public class VisualUserInteraction : UserInteraction
	{
		/// <summary>
		/// Shows the message in a message box with the asked buttons and icon and returns the user's answer.
		/// Called from another thread than the windows', the box is shown on the windows' thread.
		/// </summary>
		public override ResultE ShowMessage(string message, string title, OptionsE options, IconE icon)
		{
			Form window = Application.OpenForms.Cast<Form>().FirstOrDefault();
			if (window != null && window.InvokeRequired)
			{
				return (ResultE)window.Invoke(new Func<ResultE>(() => ShowMessage(message, title, options, icon)));
			}
			MessageBoxButtons buttons = options == OptionsE.OKCancel ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK;
			MessageBoxIcon boxIcon = icon == IconE.Error ? MessageBoxIcon.Error : icon == IconE.Warning ? MessageBoxIcon.Warning : MessageBoxIcon.Information;
			return MessageBox.Show(message, title, buttons, boxIcon) == DialogResult.OK ? ResultE.OK : ResultE.Cancel;
		}
	}

	/// <summary>
	/// Binds parameters to controls, both ways.
	/// </summary>
	public static class VFBindingFactory
	{
		/// <summary>
		/// Lets the combo box offer the parameter's visible values and follow its value; a selection
		/// by the user sets the value. The combo box is hidden while the parameter is not visible.
		/// A value with a <see cref="DescriptionAttribute"/> is shown as its description.
		/// </summary>
		public static void Bind<T>(ComboBox comboBox, VFEnum<T> parameter) where T : struct
		{
			bool updating = false;
			Action showValue = () =>
			{
				updating = true;
				comboBox.SelectedIndex = comboBox.Items.IndexOf(parameter.Value);
				updating = false;
			};
			Action fill = () =>
			{
				updating = true;
				comboBox.Items.Clear();
				comboBox.Items.AddRange(parameter.VisibleValues.Cast<object>().ToArray());
				showValue();
			};
			Action showAccess = () => comboBox.Visible = parameter.AccessRights.Value != VFAccessRights.NotVisible;

			comboBox.Format += (sender, e) =>
			{
				var description = (DescriptionAttribute)Attribute.GetCustomAttribute(typeof(T).GetField(e.ListItem.ToString()), typeof(DescriptionAttribute));
				if (description != null)
				{
					e.Value = description.Description;
				}
			};
			comboBox.SelectedIndexChanged += (sender, e) =>
			{
				if (!updating && comboBox.SelectedIndex >= 0)
				{
					parameter.Value = (T)comboBox.SelectedItem;
				}
			};
			parameter.ValueChanged += (sender, e) => showValue();
			parameter.VisibleValuesChanged += (sender, e) => fill();
			parameter.AccessRights.Changed += (sender, e) => showAccess();
			fill();
			showAccess();
		}
	}

	/// <summary>
	/// Puts windows back where they were.
	/// </summary>
	public static class WindowStartupPosition
	{
		/// <summary>
		/// Puts the form at the saved location when that lies on a screen; else the form keeps its own start position.
		/// </summary>
		public static void RestoreFormPosition(Form form, Point location)
		{
			if (Screen.AllScreens.Any(screen => screen.WorkingArea.Contains(location)))
			{
				form.StartPosition = FormStartPosition.Manual;
				form.Location = location;
			}
		}
	}
}
