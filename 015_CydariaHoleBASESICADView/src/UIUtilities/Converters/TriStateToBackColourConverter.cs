using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Cydaria.HoleBASESI_CAD.View.UIUtilities.Converters
{
	/// <summary>
	/// Colours a background by a three-state value: true green, false red, null none.
	/// </summary>
	public sealed class TriStateToBackColourConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var state = value as bool?;
			if (state == null)
			{
				return Brushes.Transparent;
			}
			return state.Value ? Brushes.LightGreen : Brushes.LightPink;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
