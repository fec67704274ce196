using System;
using System.Globalization;
using System.Windows.Data;

namespace Cydaria.HoleBASESI_CAD.View.Converters
{
	/// <summary>
	/// A value converter used in XAML as a markup extension; both directions go to one Convert,
	/// told apart by forwards.
	/// </summary>
	public abstract class MarkupExtensionConverter<T> : SingletonMarkupExtension<T>, IValueConverter where T : MarkupExtensionConverter<T>, new()
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Convert(true, value, targetType, parameter, culture);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Convert(false, value, targetType, parameter, culture);
		}

		protected abstract object Convert(bool forwards, object value, Type targetType, object parameter, CultureInfo culture);
	}
}
