using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace TelbeRen.ValiFrame.Base
{
	/// <summary>
	/// The unit of a <see cref="VFValue"/>. Names that mean the same unit share one value.
	/// </summary>
	public enum UnitType
	{
		/// <summary>A plain number.</summary>
		unitNone,
		/// <summary>Volt.</summary>
		volt,
		/// <summary>Volt.</summary>
		Volt = volt,
		/// <summary>Millivolt: the value is a number of millivolts.</summary>
		Unit_mV_Amplitude,
		/// <summary>Hertz.</summary>
		Hertz,
		/// <summary>Hertz.</summary>
		Hz = Hertz,
		/// <summary>Megahertz: the value is a number of megahertz.</summary>
		MegaHertz,
		/// <summary>Megahertz: the value is a number of megahertz.</summary>
		Unit_MHz = MegaHertz,
		/// <summary>Bits per second.</summary>
		bps,
		/// <summary>Symbols per second.</summary>
		Baud,
		/// <summary>Parts per million.</summary>
		ppm,
		/// <summary>Percent.</summary>
		Percentage,
		/// <summary>Percent.</summary>
		Percent = Percentage,
		/// <summary>Decibel.</summary>
		dB
	}

	/// <summary>
	/// A named number with a unit, shown with an engineering prefix where the unit takes one.
	/// </summary>
	public class VFValue : VFParameter<double>
	{
		private const string Prefixes = "pnum kMGT";

		private static readonly Regex ValuePattern = new Regex(@"^\s*([-+]?(?:\d+\.?\d*|\.\d+)(?:[eE][-+]?\d+)?)\s*([pnuµmkMGT]?)\s*(\S*)\s*$");

		/// <summary>
		/// Creates an unnamed value.
		/// </summary>
		/// <param name="value">The number, in the unit's own scale.</param>
		/// <param name="unit">The unit.</param>
		/// <param name="readOnly">Reserved; the value stays editable.</param>
		public VFValue(double value, UnitType unit, bool readOnly) : this("", value, unit)
		{
		}

		/// <summary>
		/// Creates a named value.
		/// </summary>
		public VFValue(string name, double value, UnitType unit) : base(name, value)
		{
			Unit = unit;
		}

		/// <summary>
		/// Creates a named value.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The number, in the unit's own scale.</param>
		/// <param name="unit">The unit.</param>
		/// <param name="readOnly">Reserved; the value stays editable.</param>
		public VFValue(string name, double value, UnitType unit, bool readOnly) : this(name, value, unit)
		{
		}

		/// <summary>
		/// The unit.
		/// </summary>
		public UnitType Unit { get; }

		/// <summary>
		/// The value with its unit, e.g. "200 mV" for 0.2 V or "8 Gbps" for 8e9 bps.
		/// </summary>
		public string ToFormattedNumberString()
		{
			return Format(Value, 6);
		}

		/// <summary>
		/// The value with its unit, rounded to three significant digits.
		/// </summary>
		public string ToRoundedString()
		{
			return Format(Value, 3);
		}

		/// <inheritdoc/>
		public override string ToString()
		{
			return ToFormattedNumberString();
		}

		/// <summary>
		/// Reads a number as a user types it, e.g. "250m", "250 mV" or "0.25" for 0.25 V.
		/// </summary>
		/// <returns>False when the text is no number in this unit.</returns>
		public bool TryParse(string text, out double value)
		{
			value = 0;
			var match = ValuePattern.Match(text ?? "");
			string symbol = Symbol(Unit, out double scale);
			string prefix = match.Groups[2].Value.Replace('µ', 'u');
			string unitText = match.Groups[3].Value;
			if (string.Equals(prefix + unitText, symbol, StringComparison.OrdinalIgnoreCase))
			{
				// A unit such as "ppm" begins with a prefix letter.
				prefix = "";
				unitText = symbol;
			}
			if (!match.Success || (prefix != "" && !UsesPrefixes(Unit)))
			{
				return false;
			}
			if (unitText != "" && !string.Equals(unitText, symbol, StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			value = double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
			if (prefix != "")
			{
				value *= Math.Pow(1000, Prefixes.IndexOf(prefix, StringComparison.Ordinal) - 4);
			}
			value /= scale;
			return true;
		}

		private string Format(double value, int digits)
		{
			string symbol = Symbol(Unit, out double scale);
			double number = value * scale;
			string prefix = "";
			if (UsesPrefixes(Unit) && number != 0 && !double.IsNaN(number) && !double.IsInfinity(number))
			{
				int exponent = (int)Math.Floor(Math.Log10(Math.Abs(number)) / 3);
				exponent = Math.Max(-4, Math.Min(4, exponent));
				number /= Math.Pow(1000, exponent);
				prefix = Prefixes[exponent + 4].ToString().Trim();
			}
			string text = double.Parse(number.ToString("G" + digits, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
			return (text + " " + prefix + symbol).Trim();
		}

		private static bool UsesPrefixes(UnitType unit)
		{
			return unit != UnitType.unitNone && unit != UnitType.ppm && unit != UnitType.Percentage && unit != UnitType.dB;
		}

		private static string Symbol(UnitType unit, out double scale)
		{
			scale = 1;
			switch (unit)
			{
				case UnitType.volt: return "V";
				case UnitType.Unit_mV_Amplitude: scale = 1e-3; return "V";
				case UnitType.Hertz: return "Hz";
				case UnitType.MegaHertz: scale = 1e6; return "Hz";
				case UnitType.bps: return "bps";
				case UnitType.Baud: return "Bd";
				case UnitType.ppm: return "ppm";
				case UnitType.Percentage: return "%";
				case UnitType.dB: return "dB";
				default: return "";
			}
		}
	}
}
