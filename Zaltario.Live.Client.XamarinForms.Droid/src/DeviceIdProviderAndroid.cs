/*
 * Builds a device identifier and reports the device model, caching each in a static field after
 * its first non-empty result. The identifier appends a random GUID, saved once in PmPreferences,
 * to the Android ID and MD5-hashes the result; SetContext must run first for the Android ID
 * lookup.
 */
using System;
using System.Text;
using Android.Content;
using Android.OS;
using Android.Provider;
using Zaltario.Live.Client.XamarinForms.UI;

[assembly: Xamarin.Forms.Dependency( typeof( Zaltario.Live.Client.DeviceIdProviderAndroid ) )]

namespace Zaltario.Live.Client {
  public class DeviceIdProviderAndroid : IDeviceIdProvider {
    static Context _Context;
    static string _DeviceId;
    static string _DeviceName;
    static string _Guid;
    static string TAG = typeof( DeviceIdProviderAndroid ).Name;

    public DeviceIdProviderAndroid() {
    }

    public static void SetContext( Context context ) {
      _Context = context;
    }
    public string GetDeviceId() {
      if ( !string.IsNullOrEmpty( _DeviceId ) ) {
        return _DeviceId;
      }
      try {
        // A GUID is created only if none is saved, so later runs reuse the stored one.
        if ( string.IsNullOrEmpty( PmPreferences.Default.DeviceId ) ) {
          byte[] guidBytes = Guid.NewGuid().ToByteArray();
          var guidSB = new StringBuilder();
          for ( int i = 0; i < guidBytes.Length; i++ ) {
            guidSB.Append( guidBytes[i].ToString( "X2" ) );
          }
          var guid = guidSB.ToString().ToUpper();
          PmPreferences.Default.DeviceId = guid;
          PmPreferences.Default.Save();
        }
        _Guid = PmPreferences.Default.DeviceId;
        string deviceId = Settings.Secure.GetString( _Context.ContentResolver, Settings.Secure.AndroidId ) + _Guid;
        // MD5 yields 16 bytes, so the identifier is always 32 uppercase hex characters.
        byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash( Encoding.ASCII.GetBytes( deviceId ) );
        var sb = new StringBuilder();
        for ( int i = 0; i < hash.Length; i++ ) {
          sb.Append( hash[i].ToString( "X2" ) );
        }
        return _DeviceId = sb.ToString().ToUpper();
      }
      catch ( Exception ex ) {
        throw ex;
      }
    }
    public string GetDeviceName() {
      if ( !string.IsNullOrEmpty( _DeviceName ) ) {
        return _DeviceName;
      }
      try {
        // An empty model string is not cached and is read again on the next call.
        return _DeviceName = Build.Model;
      }
      catch ( Exception ex ) {
        throw ex;
      }
    }
  }
}
