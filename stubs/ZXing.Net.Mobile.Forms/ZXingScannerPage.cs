// Stand-in for ZXing.Net.Mobile.Forms' ZXingScannerPage, the camera scanner page (not served).
// There is no camera here: the page holds one entry, "Camera", for the text of the code held in
// front of it; completing the entry is the scan. The result is ZXing.Net's own Result type.
using Xamarin.Forms;
using ZXing;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingScannerPage : ContentPage
    {
        public delegate void ScanResultDelegate(Result result);

        /// <summary>Raised for each scan while IsScanning.</summary>
        public event ScanResultDelegate OnScanResult;

        public bool IsScanning { get; set; }

        public ZXingScannerPage()
        {
            IsScanning = true;
            var camera = new Entry { StyleId = "Camera" };
            camera.Completed += (sender, e) =>
            {
                if (IsScanning && !string.IsNullOrEmpty(camera.Text) && OnScanResult != null)
                    OnScanResult(new Result(camera.Text, null, null, BarcodeFormat.QR_CODE));
            };
            Content = camera;
        }
    }
}
