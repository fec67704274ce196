/*
 * Code-behind for a preview grid that gains or loses a column as included values are added or
 * removed. The view model is taken from DataContext on the first button click and cached.
 */
#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cydaria.HoleBASESI_CAD.ViewModel.XYZ;
using Telerik.Windows.Controls;

#endregion

namespace Cydaria.HoleBASESI_CAD.View.XYZ
{
	public partial class MVPointControl
	{
		MVPointGroupViewModel _viewModel;

		public MVPointControl()
		{
			// Sets the palette accent before InitializeComponent builds the XAML controls.
			UIUtilities.ThemeHack.SetTheme();
			InitializeComponent();
		}

		private void AddButton_Click(object sender, RoutedEventArgs e)
		{
			if (_viewModel == null)
			{
				_viewModel = DataContext as MVPointGroupViewModel;
			}

			var header = new TextBlock
			{
				DataContext = _viewModel
			};
			// Uses the current count as the index, so the column addresses the next position. For
			// example, with 2 included values the header binds IncludedVValues[2] and the cells
			// bind Vs[2].
			header.SetBinding(TextBlock.TextProperty, new Binding(String.Format("IncludedVValues[{0}].PropertyDefinition.PropertyDefinition.DisplayNameShort", _viewModel.IncludedVValues.Count)));

			// Add a new column.        
			var column = new GridViewDataColumn
			{
				DataMemberBinding = new Binding(String.Format("Vs[{0}]", _viewModel.IncludedVValues.Count)),
				Header = header
			};

			_previewGrid.Columns.Add(column);
		}

		private void RemoveButton_Click(object sender, RoutedEventArgs e)
		{
			if (_viewModel == null)
			{
				_viewModel = DataContext as MVPointGroupViewModel;
			}

			if (_viewModel != null && _viewModel.SelectedVValue != null && _viewModel.IncludedVValues.Count > 0)
			{
				// Remove a column.        
				var colIndex = _viewModel.IncludedVValues.IndexOf(_viewModel.SelectedVValue) + 5; //Added offest to account for a Number of Columns already in the Grid
				// Skips removal when the computed index is past the last column, where RemoveAt
				// would throw.
				if (_previewGrid.Columns.Count > colIndex)
					_previewGrid.Columns.RemoveAt(colIndex);
			}
		}
	}
}
