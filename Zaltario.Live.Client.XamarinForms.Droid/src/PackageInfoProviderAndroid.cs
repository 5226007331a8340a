/*
 * Reads the app's version name and version code from the package manager, using a context that
 * must be set through SetContext before either call.
 */
using Android.Content;
using Android.Content.PM;
using Zaltario.Live.Client.XamarinForms.UI;

[assembly: Xamarin.Forms.Dependency( typeof( Zaltario.Live.Client.PackageInfoProviderAndroid ) )]

namespace Zaltario.Live.Client {
  public class PackageInfoProviderAndroid : IPackageInfoProvider {
    static Context _Context;

    public static void SetContext( Context context ) {
      _Context = context;
    }

    public string GetBuildNumber() {
      // Flags of zero request the basic package info, which carries both version fields.
      return _Context.PackageManager.GetPackageInfo( _Context.PackageName, (PackageInfoFlags) 0 ).VersionName;
    }

    public int GetVersionNumber() {
      return _Context.PackageManager.GetPackageInfo( _Context.PackageName, (PackageInfoFlags) 0 ).VersionCode;
    }
  }
}
