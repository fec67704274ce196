/*
 * Value converter that yields null for every input and returns DependencyProperty.UnsetValue when
 * converting back, so the binding writes nothing to its source.
 */
using System;
using System.Windows.Data;

namespace Cydaria.HoleBASESI_CAD.View.Import.Wizard
{
    public class StepNameMatchConverter: IValueConverter
    {
        public System.Object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        public System.Object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.DependencyProperty.UnsetValue;
        }
    }
}
