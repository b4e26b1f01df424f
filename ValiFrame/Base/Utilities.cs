using System;
using System.Globalization;
using System.Threading;

namespace TelbeRen.ValiFrame.Base
{
	/// <summary>
	/// Culture settings of the framework.
	/// </summary>
	public static class VFCulture
	{
		/// <summary>
		/// Makes the current thread format and parse with the invariant culture.
		/// </summary>
		public static void SetCultureInvariantOnCurrentThread()
		{
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
		}
	}

	/// <summary>
	/// General helpers.
	/// </summary>
	public static class VFUtilities
	{
		/// <summary>
		/// Parses the exact name of an enum value; false for any other text.
		/// </summary>
		public static bool TryParseEnum<T>(string text, out T value) where T : struct
		{
			value = default(T);
			return text != null && Enum.IsDefined(typeof(T), text) && Enum.TryParse(text, out value);
		}
	}

	/// <summary>
	/// Numeric helpers.
	/// </summary>
	public static class VFMath
	{
		/// <summary>
		/// Limits <paramref name="value"/> to the range from <paramref name="min"/> to <paramref name="max"/>.
		/// </summary>
		public static int Clamp(int value, int min, int max)
		{
			return Math.Max(min, Math.Min(max, value));
		}
	}
}
