/*
 * Builds a grid group header by mapping the group key through the owning GridUserControlColumn's
 * GetDisplayValue. The result is written to the GroupViewModel's Header and also returned, and
 * only forward conversion is handled.
 */
namespace Cydaria.HoleBASESI_CAD.View.Grid
{

	using Cydaria.HoleBASESI_CAD.View.Converters;
	using System;
	using System.Globalization;
	using Telerik.Windows.Controls.GridView;


	public sealed class GroupViewModelValueConverter
	 : MarkupExtensionConverter<GroupViewModelValueConverter>
	{
		protected override object Convert(bool forwards, object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (forwards)
			{
				GroupViewModel groupViewModel = value as GroupViewModel;
				GridUserControlColumn gridUserControlColumn = groupViewModel.Column as GridUserControlColumn;
				object key = groupViewModel.Group.Key;
				return groupViewModel.Header = gridUserControlColumn.GetDisplayValue(key);
			}
			throw new NotImplementedException();
		}
	}
}
