/*
 * Data holder for one main menu entry: text, detail, image source and menu type, all settable.
 */
namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class PmMainMenuItem
    {
        public string Text { get; set; }
        public string Detail { get; set; }
        public string ImageSource { get; set; }
        public MainMenuType MainMenuType { get; set; }

        public PmMainMenuItem()
        {

        }
    }
}
