/*
 * Picks a cell Style for a grid column from its GridColumnViewModel. It first takes a default from
 * the provider extension's GetTemplate, then overrides it by data type and display type. The
 * default survives only where a nested display-type switch has no matching case. Unlisted data
 * types throw.
 */
namespace Cydaria.HoleBASESI_CAD.View.Grid {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using HolebaseSI.Model.ConfigurationPack.Model;
	using ViewModel.Grid;

	public sealed class GridColumnViewModelStyleSelector : StyleSelector,
		PropertyView.IPropertyViewDefinitionViewModelTemplateProvider<Style> {

#region Contructors

		public GridColumnViewModelStyleSelector()
			: base() {
		}

#endregion

#region Properties

		public Style Boolean { get; set; }

		public Style Date { get; set; }

		public Style DateTime { get; set; }

		public Style MultilineString { get; set; }

		public Style Numeric { get; set; }

		public Style Reference { get; set; }

		public Style SinglelineString { get; set; }

		public Style SoilBuilder { get; set; }

		public Style Time { get; set; }

		public Style TimeSpan { get; set; }

#endregion

#region Methods

		public override Style SelectStyle(object item, DependencyObject container) {
			// The item must be a GridColumnViewModel; for any other item model is null, and
			// reading DataType below throws.
			var model = item as GridColumnViewModel;
			var style =
				PropertyView.IPropertyViewDefinitionViewModelTemplateProviderExtensions.GetTemplate<Style, GridRowViewModel>
					(this, model);

			switch (model.DataType) {
				case DataType.Boolean:
					style = this.Boolean;
					break;
				case DataType.DateTime:
					switch (model.DisplayType) {
						case DisplayType.Date:
							style = this.Date;
							break;
						case DisplayType.DateTime:
							style = this.DateTime;
							break;
						case DisplayType.Time:
							style = this.Time;
							break;
					}
					break;
				case DataType.Integer:
					// An Integer column displayed as RichText uses the Reference style instead of
					// Numeric.
					if (model.DisplayType == DisplayType.RichText) {
						style = this.Reference;
						break;
					}
					style = this.Numeric;
					break;
				case DataType.PickList:
				case DataType.ReferenceList:
					style = this.Reference;
					break;
				case DataType.String:
					// Unlike the cell-edit selector, this one handles SoilBuilder. Any other
					// string display type keeps the style from GetTemplate.
					switch (model.DisplayType) {
						case DisplayType.LongText:
							style = this.MultilineString;
							break;
						case DisplayType.ShortText:
							style = this.SinglelineString;
							break;
						case DisplayType.SoilBuilder:
							style = this.SoilBuilder;
							break;
					}
					break;
				case DataType.TimeSpan:
					style = this.TimeSpan;
					break;
				default:
					throw new NotImplementedException();
			}

			return style;
		}

#endregion
	}
}
