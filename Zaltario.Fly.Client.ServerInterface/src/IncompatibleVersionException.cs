using System;
using Zaltario.Fly.Server.Interface.Responses;

namespace Zaltario.Fly.Server.Interface
{
	/// <summary>
	/// Raised by the server during deserialization when version checks fail; ActualVersion and
	/// MinimumRequiredVersion name whichever side is too old.
	/// </summary>
	public class IncompatibleVersionException : Exception
	{
		/// <summary>
		/// Gets or sets the incompatibility type.
		/// </summary>
		/// <value>The incompatibility type.</value>
		public VersionIncompatibilityType IncompatibilityType { get; set; }
		/// <summary>
		/// Gets or sets the actual version of the peer.
		/// </summary>
		/// <value>The actual version.</value>
		public int ActualVersion { get; set; }
		/// <summary>
		/// Gets or sets the minimum required version.
		/// </summary>
		/// <value>The minimum required version.</value>
		public int MinimumRequiredVersion { get; set; }

		public IncompatibleVersionException (VersionIncompatibilityType incompatibilityType, int actualVersion, int minimumRequiredVersion)
			: base ()
		{
			IncompatibilityType = incompatibilityType;
			ActualVersion = actualVersion;
			MinimumRequiredVersion = minimumRequiredVersion;
		}


		public override string Message {
			get { return ToString (); }
		}

		/// <summary>
		/// The text is shown to users as is, so the wording names the client or the server
		/// according to the incompatibility type.
		/// </summary>
		public override string ToString ()
		{
			if (IncompatibilityType == VersionIncompatibilityType.ClientTooOld)
				return string.Format ("Verzija klijenta ne odgovara verziji servera. Verzija klijenta: {0}. Minimalna podržana verzija klijenta: {1}.", ActualVersion, MinimumRequiredVersion);
			else
				return string.Format ("Verzija servera ne odgovara verziji klijenta. Verzija servera: {0}. Minimalna podržana verzija servera: {1}.", ActualVersion, MinimumRequiredVersion);
		}
	}
}
