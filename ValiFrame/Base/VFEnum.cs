using System;
using System.Collections.Generic;
using System.Linq;

namespace TelbeRen.ValiFrame.Base
{
	/// <summary>
	/// How a parameter is shown to the user.
	/// </summary>
	public enum VFAccessRights
	{
		/// <summary>Shown and editable.</summary>
		Editable,
		/// <summary>Hidden.</summary>
		NotVisible
	}

	/// <summary>
	/// The access rights of a parameter; bound controls follow them.
	/// </summary>
	public class VFAccessRightsList
	{
		/// <summary>
		/// The current rights.
		/// </summary>
		public VFAccessRights Value { get; private set; } = VFAccessRights.Editable;

		/// <summary>
		/// Raised after the rights have changed.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// Sets the rights.
		/// </summary>
		public void SetValues(VFAccessRights rights)
		{
			Value = rights;
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A named enum setting of which only the visible values are offered to the user.
	/// </summary>
	public class VFEnum<T> : VFParameter<T> where T : struct
	{
		private List<T> m_VisibleValues = Enum.GetValues(typeof(T)).Cast<T>().Distinct().ToList();

		/// <summary>
		/// Creates the setting with its default; every value of <typeparamref name="T"/> is visible.
		/// </summary>
		public VFEnum(string name, T defaultValue) : base(name, defaultValue)
		{
		}

		/// <summary>
		/// Raised after the visible values have changed.
		/// </summary>
		public event EventHandler VisibleValuesChanged;

		/// <summary>
		/// Who may see and edit the setting.
		/// </summary>
		public VFAccessRightsList AccessRights { get; } = new VFAccessRightsList();

		/// <summary>
		/// The values offered to the user, in their order.
		/// </summary>
		public IEnumerable<T> VisibleValues
		{
			get { return m_VisibleValues; }
		}

		/// <summary>
		/// Sets the values offered to the user.
		/// </summary>
		public void SetVisibleEnumValues(IEnumerable<T> values)
		{
			m_VisibleValues = values.ToList();
			VisibleValuesChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
