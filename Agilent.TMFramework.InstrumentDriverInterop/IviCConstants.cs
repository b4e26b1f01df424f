namespace Agilent.TMFramework.InstrumentDriverInterop
{
	/// <summary>
	/// The <see cref="IviCConstants"/> class encapsulates several constants used for IVI-C.
	/// </summary>
	public sealed class IviCConstants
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
		/// The private constructor means this class is never instantiated; it only holds constants,
		/// read as IviCConstants.ViOn and so on. The codes are written as hex literals with an L
		/// suffix, which makes them long, so values such as 0xBFFC0001 that exceed int.MaxValue
		/// need the unchecked cast to wrap into a negative int. The wrapped bit pattern then
		/// matches the 32-bit status a C driver returns. Error codes therefore compare as negative
		/// and warnings as positive, so callers can test the sign.
		/// </summary>
		private IviCConstants()
		{
		}
	}
}
