/*
 * Turns a boolean binding value into a triangle image, pointing right for false and down for true,
 * and passes null through unchanged; converting back throws.
 */
using System;

using Xamarin.Forms;

using System.Globalization;

namespace Zaltario.Live.Client
{
    public class EventLogImgConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            if (value != null)
            {
                // The value must be a boxed boolean; any other non-null type makes this cast
                // throw.
                if(!(Boolean)value)
                {
                    return ImageSource.FromFile("triangle_right.png");
                }
                else
                {
                    return ImageSource.FromFile("triangle_down.png");
                }



            }
            else return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
