/*
 * A multi-binding converter that takes a GridUserControlColumn in values[0] and a raw value in
 * values[1], and returns the column's display value for it.
 */
namespace Cydaria.HoleBASESI_CAD.View.Grid
{

	using System;
	using System.Windows.Data;


	public sealed class GridUserControlColumnDistinctValueConverter
	 : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return (values[0] as GridUserControlColumn).GetDisplayValue(values[1]);
		}


		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
