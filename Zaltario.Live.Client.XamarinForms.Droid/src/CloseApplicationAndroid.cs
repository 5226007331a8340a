/*
 * Closes the app by finishing the current Forms activity and all activities below it with the same
 * affinity.
 */
using Android.App;
using Zaltario.Live.Client;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency( typeof( Zaltario.Live.Client.CloseApplicationAndroid ) )]

namespace Zaltario.Live.Client {
  public class CloseApplicationAndroid : ICloseApplication {
    public void CloseApplication() {
      ( (Activity) Forms.Context ).FinishAffinity();
    }
  }
}
