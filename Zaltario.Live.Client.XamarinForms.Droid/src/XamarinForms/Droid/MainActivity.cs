/*
 * Starts the app: initialises Forms and the ZXing scanner, passes the application context and
 * clipboard service to the Android dependency classes, then loads the shared App.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Zaltario.Live.Client;
using Zaltario.Live.Client.XamarinForms;
using Zaltario.Live.Client.XamarinForms.UI;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ZXing.Net.Mobile.Forms.Android;

namespace Zaltario.Live.Client.XamarinForms.Droid {
  [Activity( Label = "Zaltario.Live.Client.XamarinForms", MainLauncher = true, LaunchMode = LaunchMode.SingleTop, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize )]
  public class MainActivity : FormsApplicationActivity {
    protected override void OnCreate( Bundle bundle ) {
      base.OnCreate( bundle );
      Forms.Init( this, bundle );
      ZXing.Net.Mobile.Forms.Android.Platform.Init();
      // These setters run before LoadApplication so the dependency classes hold their context and
      // manager before App code can call them.
      DeviceIdProviderAndroid.SetContext( ApplicationContext );
      PackageInfoProviderAndroid.SetContext( ApplicationContext );
      ClipboardAndroid.SetClipboardManager( (ClipboardManager)Android.App.Application.Context.GetSystemService( Android.App.Application.ClipboardService ) );
      LoadApplication( new App() );
    }
  }
}
