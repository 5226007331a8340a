using Android.Content;
using Android.OS;
using Android.Provider;
using MobileFramework.UI;

namespace MobileFramework.AndroidGUI.Utils
{
    /// <summary>
    /// The device's id is its Android id; its name is its make and model.
    /// </summary>
    public class AndroidDeviceIdProvider : IDeviceIdProvider
    {
        private readonly Context _Context;

        public AndroidDeviceIdProvider(Context context)
        {
            _Context = context;
        }

        public string GetDeviceId()
        {
            return Settings.Secure.GetString(_Context.ContentResolver, Settings.Secure.AndroidId);
        }

        public string GetDeviceName()
        {
            return Build.Manufacturer + " " + Build.Model;
        }
    }
}
