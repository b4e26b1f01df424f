/*
 * Checks VFValue formatting with engineering prefixes and its parsing of typed text, with or
 * without unit or prefix, against the value's unit.
 */
using TelbeRen.ValiFrame.Base;
using Xunit;

namespace Tests
{
	public class VFValueTests
	{
		/// <summary>
		/// Units that carry their own prefix format in that prefix: 300 for the millivolt unit
		/// gives 300 mV, and 100 for the MHz unit gives 100 MHz.
		/// </summary>
		[Theory]
		[InlineData(0.2, UnitType.Volt, "200 mV")]
		[InlineData(8e9, UnitType.bps, "8 Gbps")]
		[InlineData(300, UnitType.Unit_mV_Amplitude, "300 mV")]
		[InlineData(100, UnitType.Unit_MHz, "100 MHz")]
		[InlineData(50, UnitType.Percent, "50 %")]
		public void FormatsWithEngineeringPrefix(double value, UnitType unit, string text)
		{
			Assert.Equal(text, new VFValue(value, unit, false).ToFormattedNumberString());
		}

		[Theory]
		[InlineData("250m", UnitType.Volt, 0.25)]
		[InlineData("250 mV", UnitType.Volt, 0.25)]
		[InlineData("0.25", UnitType.Volt, 0.25)]
		[InlineData("8 Gbps", UnitType.bps, 8e9)]
		[InlineData("100 ppm", UnitType.ppm, 100)]
		[InlineData("1.5 GHz", UnitType.Unit_MHz, 1500)]
		public void ParsesTypedText(string text, UnitType unit, double expected)
		{
			Assert.True(new VFValue(0, unit, false).TryParse(text, out double value));
			Assert.Equal(expected, value, 9);
		}

		/// <summary>
		/// Refused: text that is not a number, another unit's symbol, and a prefix on percent.
		/// </summary>
		[Theory]
		[InlineData("abc", UnitType.Volt)]
		[InlineData("5 Hz", UnitType.Volt)]
		[InlineData("5 k%", UnitType.Percent)]
		public void RefusesTextThatIsNoValueOfTheUnit(string text, UnitType unit)
		{
			Assert.False(new VFValue(0, unit, false).TryParse(text, out _));
		}
	}
}
