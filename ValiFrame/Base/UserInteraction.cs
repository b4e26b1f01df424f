namespace TelbeRen.ValiFrame.Base
{
	/// <summary>
	/// Asks the user; the program registers how (see Services).
	/// </summary>
	public abstract class UserInteraction
	{
		/// <summary>
		/// The buttons offered.
		/// </summary>
		public enum OptionsE
		{
			/// <summary>OK only.</summary>
			Ok,
			/// <summary>OK and Cancel.</summary>
			OKCancel
		}

		/// <summary>
		/// The icon shown.
		/// </summary>
		public enum IconE
		{
			/// <summary>Information.</summary>
			Information,
			/// <summary>Warning.</summary>
			Warning,
			/// <summary>Error.</summary>
			Error
		}

		/// <summary>
		/// The user's answer.
		/// </summary>
		public enum ResultE
		{
			/// <summary>OK.</summary>
			OK,
			/// <summary>Cancel.</summary>
			Cancel
		}

		/// <summary>
		/// Shows a message and returns the user's answer.
		/// </summary>
		public abstract ResultE ShowMessage(string message, string title, OptionsE options, IconE icon);
	}
}
