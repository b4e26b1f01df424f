using System;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;

namespace TelbeRen.ValiFrame.UserInterface
{
	/// <summary>
	/// A text box that shows a <see cref="VFValue"/> with its unit and writes back what the user enters.
	/// </summary>
	public class VFValueTextBox : TextBox
	{
		private VFValue m_Value;
		private string m_ShownText = "";

		/// <summary>
		/// True: only Enter confirms an entry; leaving the box discards it. False: leaving the box confirms too.
		/// </summary>
		public bool EnterToConfirm { get; set; }

		/// <summary>
		/// True: the value is shown rounded to three significant digits.
		/// </summary>
		public bool ShowRoundedNumbers { get; set; }

		/// <summary>
		/// The value shown; the box follows its changes. May be null (the box is empty then).
		/// </summary>
		public VFValue Value
		{
			get { return m_Value; }
			set
			{
				if (m_Value != null)
				{
					m_Value.ValueChanged -= Value_ValueChanged;
				}
				m_Value = value;
				if (m_Value != null)
				{
					m_Value.ValueChanged += Value_ValueChanged;
				}
				ShowValue();
			}
		}

		/// <summary>
		/// Raised after the user confirmed an entry and <see cref="Value"/> holds it.
		/// </summary>
		public event EventHandler ValueEntered;

		/// <inheritdoc/>
		protected override bool IsInputKey(Keys keyData)
		{
			return keyData == Keys.Enter || base.IsInputKey(keyData);
		}

		/// <inheritdoc/>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Enter)
			{
				e.SuppressKeyPress = true;
				Confirm();
			}
		}

		/// <inheritdoc/>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			if (!EnterToConfirm && Text != m_ShownText)
			{
				Confirm();
			}
			else
			{
				ShowValue();
			}
		}

		private void Confirm()
		{
			if (m_Value == null)
			{
				return;
			}
			// Unchanged text is not read back: a rounded text would change the value.
			if (Text != m_ShownText)
			{
				if (!m_Value.TryParse(Text, out double value))
				{
					ShowValue();
					return;
				}
				m_Value.Value = value;
				ShowValue();
			}
			ValueEntered?.Invoke(this, EventArgs.Empty);
		}

		private void Value_ValueChanged(object sender, EventArgs e)
		{
			ShowValue();
		}

		private void ShowValue()
		{
			m_ShownText = m_Value == null ? "" : ShowRoundedNumbers ? m_Value.ToRoundedString() : m_Value.ToFormattedNumberString();
			Text = m_ShownText;
		}
	}
}
