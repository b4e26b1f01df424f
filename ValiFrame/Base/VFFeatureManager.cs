using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Stubs.Licensing;

namespace TelbeRen.ValiFrame.Base
{
	/// <summary>
	/// The licences of the program, as the licence service offers them.
	/// </summary>
	public class VFFeatureManager
	{
		private static readonly VFFeatureManager m_Instance = new VFFeatureManager();

		/// <summary>
		/// The one instance.
		/// </summary>
		public static VFFeatureManager Instance
		{
			get { return m_Instance; }
		}

		/// <summary>
		/// The licence in use; null when the service offers none.
		/// </summary>
		public string SelectedLicense { get; private set; }

		/// <summary>
		/// Asks the licence service for the licences it offers and lets the user choose when
		/// there is more than one.
		/// </summary>
		public void ShowLicenseSelectionDialogIfNecessary()
		{
			List<string> licenses = LicenseService.GetOfferedLicenses().ToList();
			SelectedLicense = licenses.FirstOrDefault();
			if (licenses.Count < 2)
			{
				return;
			}
			using (var form = new Form { Text = "Select License", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen })
			{
				var list = new ListBox { Dock = DockStyle.Fill, DataSource = licenses };
				var ok = new Button { Text = "&OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
				form.Controls.Add(list);
				form.Controls.Add(ok);
				form.AcceptButton = ok;
				form.ShowDialog();
				SelectedLicense = (string)list.SelectedItem;
			}
		}
	}
}
