namespace Agilent.TMFramework.InstrumentDriverInterop
{
	/// <summary>
	/// The <see cref="VxipnpConstants"/> class encapsulates several constants used for VXIplug&amp;play.
	/// </summary>
	public sealed class VxipnpConstants
	{
		/// <summary>The specified resource name cannot be found in the system.</summary>
		public const int ViErrorResourceNotFound = unchecked((int)0xBFFF0011L);

		/// <summary>Instrument driver ID query not supported.</summary>
		public const int WarningIdQueryUnsupported = unchecked((int)0x3FFC0101L);

		/// <summary>Instrument driver reset operation not supported.</summary>
		public const int WarningResetUnsupported = unchecked((int)0x3FFC0102L);

		/// <summary>Instrument driver self-test operation not supported.</summary>
		public const int WarningSelfTestUnsupported = unchecked((int)0x3FFC0103L);

		/// <summary>Instrument driver error query operation not supported.</summary>
		public const int WarningErrorQueryUnsupported = unchecked((int)0x3FFC0104L);

		/// <summary>Instrument driver revision query operation not supported.</summary>
		public const int WarningRevisionQueryUnsupported = unchecked((int)0x3FFC0105L);

		/// <summary>Parameter 1 out of range. Can also indicate bad combinations of parameters.</summary>
		public const int ErrorParameter1 = unchecked((int)0xBFFC0001L);

		/// <summary>Parameter 2 out of range. Can also indicate bad combinations of parameters.</summary>
		public const int ErrorParameter2 = unchecked((int)0xBFFC0002L);

		/// <summary>Parameter 3 out of range. Can also indicate bad combinations of parameters.</summary>
		public const int ErrorParameter3 = unchecked((int)0xBFFC0003L);

		/// <summary>Parameter 4 out of range. Can also indicate bad combinations of parameters.</summary>
		public const int ErrorParameter4 = unchecked((int)0xBFFC0004L);

		/// <summary>Parameter 5 out of range. Can also indicate bad combinations of parameters.</summary>
		public const int ErrorParameter5 = unchecked((int)0xBFFC0005L);

		/// <summary>Parameter 6 out of range. Can also indicate bad combinations of parameters.</summary>
		public const int ErrorParameter6 = unchecked((int)0xBFFC0006L);

		/// <summary>Parameter 7 out of range. Can also indicate bad combinations of parameters.</summary>
		public const int ErrorParameter7 = unchecked((int)0xBFFC0007L);

		/// <summary>Parameter 8 out of range. Can also indicate bad combinations of parameters.</summary>
		public const int ErrorParameter8 = unchecked((int)0xBFFC0008L);

		/// <summary>Instrument ID query failed.</summary>
		public const int ErrorIdQueryFailed = unchecked((int)0xBFFC0011L);

		/// <summary>Unable to interpret the instrument response.</summary>
		public const int ErrorInvalidResponse = unchecked((int)0xBFFC0012L);

		/// <summary>VI_ON or VI_TRUE—true is 1 for C language.</summary>
		public const int ViOn = 1;

		/// <summary>VI_OFF or VI_FALSE—false is 0 for C language.</summary>
		public const int ViOff = 0;
		
		/// <summary>
		/// Nothing creates an instance of this class because its constructor is private; the
		/// constants are read straight from the type. The values match IviCConstants one for one,
		/// so a status code compares equal whichever class it is read from. Keep the two files in
		/// step when either one changes. The unchecked cast turns the long literal into the same
		/// 32-bit pattern a C driver returns, so error codes come out negative and warnings
		/// positive. ViOn and ViOff are 1 and 0 because the C side uses integers, not a .NET bool.
		/// </summary>
		private VxipnpConstants()
		{
		}
	}
}
