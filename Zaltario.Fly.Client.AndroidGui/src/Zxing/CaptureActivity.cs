// Stand-in for the ZXing barcode scanner screen: the camera is a device that can't run here. What the
// camera would read is a text field, filled with InFrontOfCamera (the code a test or the host set) and
// editable, as a person would hold another code up; Scan hands it back as a scan result
// (SCAN_RESULT) to the screen that started it for a result.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace Zaltario.Fly.Client.AndroidGui.Zxing
{
    [Activity(Label = "Scan", Theme = "@style/ZaltarioTheme")]
    public class CaptureActivity : Activity
    {
        public const string ScanResult = "SCAN_RESULT";

        /// <summary>
        /// The text of the barcode held in front of the camera.
        /// </summary>
        public static string InFrontOfCamera { get; set; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var instructions = new TextView(this) { Id = Android.Resource.Id.Message, Text = Intent?.GetStringExtra("instructionMessage") ?? "" };
            var content = new EditText(this) { Id = Android.Resource.Id.Edit, Text = InFrontOfCamera ?? "" };
            var scan = new Button(this) { Id = Android.Resource.Id.Button1, Text = "Scan" };
            scan.Click += (s, e) =>
            {
                if (CallingActivity != null)
                {
                    var result = new Intent();
                    result.PutExtra(ScanResult, content.Text);
                    SetResult(Result.Ok, result);
                }
                Finish();
            };
            var layout = new LinearLayout(this);
            layout.AddView(instructions);
            layout.AddView(content);
            layout.AddView(scan);
            SetContentView(layout);
        }
    }
}
