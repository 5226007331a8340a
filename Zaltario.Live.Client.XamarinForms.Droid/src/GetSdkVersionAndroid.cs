/*
 * Reports the running device's Android API level as a plain integer for shared Forms code.
 */
using Android.OS;
using Zaltario.Live.Client;

[assembly: Xamarin.Forms.Dependency( typeof( Zaltario.Live.Client.GetSdkVersionAndroid ) )]

namespace Zaltario.Live.Client {
  public class GetSdkVersionAndroid : IGetSdkVersion {
    public GetSdkVersionAndroid() {
    }

    public int GetSdkVersion() {
      return (int) Build.VERSION.SdkInt;
    }
  }
}
