// Stand-in for ZXing.Net.Mobile.Forms' Android platform (not served): Init sets up the camera scanner's
// renderers on a device; the stand-in scanner page needs none.
namespace ZXing.Net.Mobile.Forms.Android
{
    public static class Platform
    {
        public static void Init()
        {
        }
    }
}
