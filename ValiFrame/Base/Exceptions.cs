using System;

namespace TelbeRen.ValiFrame.Base
{
	/// <summary>
	/// A script could not be processed; <see cref="Plaintext"/> tells the user why.
	/// </summary>
	public class PlaintextScriptException : Exception
	{
		/// <summary>
		/// Creates the exception with the text for the user.
		/// </summary>
		public PlaintextScriptException(string plaintext) : base(plaintext)
		{
			Plaintext = plaintext;
		}

		/// <summary>
		/// The reason, readable by the user.
		/// </summary>
		public string Plaintext { get; }
	}

	/// <summary>
	/// A script uses a macro that no licence enables.
	/// </summary>
	public class UnlicensedMacroException : PlaintextScriptException
	{
		/// <summary>
		/// Creates the exception with the text for the user.
		/// </summary>
		public UnlicensedMacroException(string plaintext) : base(plaintext)
		{
		}
	}

	/// <summary>
	/// The module could not apply its settings; the message tells the user why.
	/// </summary>
	public class PlaintextApplicationControlException : Exception
	{
		/// <summary>
		/// Creates the exception with the text for the user.
		/// </summary>
		public PlaintextApplicationControlException(string message) : base(message)
		{
		}
	}
}
