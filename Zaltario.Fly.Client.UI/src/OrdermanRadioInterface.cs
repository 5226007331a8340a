using Android.App;

using System.IO;

namespace Zaltario.Fly.Client.UI
{
	/// <summary>
	/// Manages legacy code to determine indices of orderman
	/// network interface
	/// </summary>
	public sealed class OrdermanRadioInterface
	{
        #region Public Methods

        /// <summary>
        /// Opens /sys/class/net/tap1/ifindex and reads the interface number from it
        /// </summary>
        public static int GetRadioInterfaceIndex()
		{
            // Throws if the file is missing or its text is not an integer.
            return int.Parse(File.ReadAllText("/sys/class/net/tap1/ifindex"));
		}

        #endregion
    }
}
