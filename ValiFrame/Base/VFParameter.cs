using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace TelbeRen.ValiFrame.Base
{
	/// <summary>
	/// A named setting of any value type; the settings file reads and writes it as text.
	/// </summary>
	public abstract class VFParameter
	{
		/// <summary>
		/// Creates a parameter with the given name.
		/// </summary>
		protected VFParameter(string name)
		{
			Name = name;
		}

		/// <summary>
		/// The name the parameter is saved under.
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// The value as invariant text, as a settings file holds it.
		/// </summary>
		public abstract string Text { get; set; }

		/// <summary>
		/// Sets the value back to the default.
		/// </summary>
		public abstract void SetToDefault();
	}

	/// <summary>
	/// A named value with a default that reports each change.
	/// </summary>
	/// <typeparam name="T">The type of the value.</typeparam>
	public class VFParameter<T> : VFParameter
	{
		private T m_Value;
		private T m_Default;

		/// <summary>
		/// Creates a parameter whose value and default are <paramref name="defaultValue"/>.
		/// </summary>
		public VFParameter(string name, T defaultValue) : base(name)
		{
			m_Value = defaultValue;
			m_Default = defaultValue;
		}

		/// <summary>
		/// Raised after the value has changed.
		/// </summary>
		public event EventHandler ValueChanged;

		/// <summary>
		/// The value; setting another value raises <see cref="ValueChanged"/>.
		/// </summary>
		public T Value
		{
			get { return m_Value; }
			set
			{
				if (EqualityComparer<T>.Default.Equals(m_Value, value))
				{
					return;
				}
				m_Value = value;
				ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <inheritdoc/>
		public override string Text
		{
			get { return TypeDescriptor.GetConverter(typeof(T)).ConvertToString(null, CultureInfo.InvariantCulture, m_Value); }
			set { Value = (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(null, CultureInfo.InvariantCulture, value); }
		}

		/// <inheritdoc/>
		public override void SetToDefault()
		{
			Value = m_Default;
		}

		/// <summary>
		/// Sets both the value and the default.
		/// </summary>
		public void SetValueAndDefault(T value)
		{
			m_Default = value;
			Value = value;
		}
	}

	/// <summary>
	/// A named on/off setting.
	/// </summary>
	public class VFBoolean : VFParameter<bool>
	{
		/// <summary>
		/// Creates the setting with its default.
		/// </summary>
		public VFBoolean(string name, bool defaultValue) : base(name, defaultValue)
		{
		}
	}

	/// <summary>
	/// A named list of parameters and of further lists, saved and loaded as one group.
	/// </summary>
	public class VFObjectList : List<object>
	{
		/// <summary>
		/// Creates an empty list.
		/// </summary>
		public VFObjectList(string name)
		{
			Name = name;
		}

		/// <summary>
		/// The name the group is saved under.
		/// </summary>
		public string Name { get; }
	}
}
