/*
 * Maps a string to font attributes: null or exactly "Bold" gives bold, any other string none.
 */
using System;
using Xamarin.Forms;
using System.Globalization;

namespace Zaltario.Live.Client
{
    public class ItemSalesFontAttributesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value == null)
                return FontAttributes.Bold;

            // A non-null value that is not a string becomes null here and the Equals call throws.
            if((value as string).Equals("Bold"))
                return FontAttributes.Bold;
            else
                return FontAttributes.None;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
