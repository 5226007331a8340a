// Stand-in for the ZXing barcode scanner screen: a camera scanner can't run here. What the camera
// would read is a text field, filled with InFrontOfCamera (the host's setting: the code the venue
// shows) and editable; Scan hands it back as a scan result would.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Zaltario.Analytics.Client.UI.PresentationModels;

namespace Zaltario.Analytics.Client.AndroidGui.Zxing
{
    [Activity(Label = "Scan")]
    public class CaptureActivity : Activity
    {
        /// <summary>
        /// The text of the barcode held in front of the camera.
        /// </summary>
        public static string InFrontOfCamera { get; set; }

        private IntentSource _Source;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Started for a result by the app itself, the scan goes back to it.
            _Source = CallingActivity != null ? IntentSource.NATIVE_APP_INTENT : IntentSource.NONE;

            var content = new EditText(this) { Id = Android.Resource.Id.Edit, Text = InFrontOfCamera ?? "" };
            var scan = new Button(this) { Id = Android.Resource.Id.Button1, Text = "Scan" };
            scan.Click += (s, e) =>
            {
                if (_Source == IntentSource.NATIVE_APP_INTENT)
                {
                    var result = new Intent();
                    result.PutExtra(PmPairing.BARCODE_CONTENT_PARAM_NAME, content.Text);
                    SetResult(Result.Ok, result);
                }
                Finish();
            };
            var layout = new LinearLayout(this);
            layout.AddView(content);
            layout.AddView(scan);
            SetContentView(layout);
        }
    }
}
