/*
 * Holds the app's shared display settings, hex color strings and the app name, which the
 * constructor fills and a lazily created shared instance exposes. Every property has a public
 * setter, so a caller can change a value on Default and later readers see the change.
 */
namespace Zaltario.Live.Client.XamarinForms.UI
{
	public class Constants
	{
        static Constants _Default;
        /// <summary>
        /// Created on first read and the same instance returned afterwards; the constructor is
        /// public, so other instances with their own values can exist next to it.
        /// </summary>
        public static Constants Default
        {
            get
            {
                if (_Default == null)
                {
                    _Default = new Constants();
                }
                return _Default;
            }
        }

        public Constants()
        {
            // Colors are "#RRGGBB" hex strings and are left for the consumer to parse.
            GridTextColor = "#3F72E5";
            AmountTextColor = "#767676";

            PageNameBackgroundColor = "#102232";
            GridColumnHeaderTextColor = "#5D5D5D";
            GridColumnHeaderBackgroundColor = "#DDDDDD";
            MainPageBackgroundColor = "#D1D1D1";
            DateBackgroundColor = "#223749";
            FooterTextColor = "#AEB4BA";
            FooterBackgroundColor = "#FFFFFF";
            MainMenuCellText = "#555555";

            AppName = "Zaltario live";
        }

        public string GridTextColor { get; set; }
        public string AmountTextColor { get; set; }

        public string PageNameBackgroundColor { get; set; }
        public string GridColumnHeaderTextColor { get; set; }
        public string GridColumnHeaderBackgroundColor { get; set; }
        public string MainPageBackgroundColor { get; set; }
        public string DateBackgroundColor { get; set; }
        public string FooterTextColor { get; set; }
        public string FooterBackgroundColor { get; set; }
        public string MainMenuCellText { get; set; }

        public string AppName { get; set; }

    }
}
