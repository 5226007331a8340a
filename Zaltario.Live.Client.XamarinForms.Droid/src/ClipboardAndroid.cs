/*
 * Reads plain text from the Android clipboard for shared Forms code, using a ClipboardManager that
 * must be passed to SetClipboardManager before any read.
 */
using Android.Content;

[assembly: Xamarin.Forms.Dependency( typeof( Zaltario.Live.Client.ClipboardAndroid ) )]

namespace Zaltario.Live.Client {
  public class ClipboardAndroid : IClipboard {
    private static ClipboardManager _Manager;

    public ClipboardAndroid() {
    }

    public static void SetClipboardManager( ClipboardManager manager ) {
      _Manager = manager;
    }

    public string GetTextFromClipBoard() {
      // An empty clipboard yields an empty string; otherwise only the first clip item is read.
      if ( _Manager.PrimaryClip == null ) {
        return "";
      }
      return _Manager.PrimaryClip.GetItemAt( 0 ).Text;
    }
  }
}
