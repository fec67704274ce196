/*
 * Maps a property definition to one of the provider's templates, first by data type and, for
 * date-times and strings, also by display type; a null definition or any unmatched data type
 * yields null.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HoleBASESI_CAD.ViewModel.PropertyView;

namespace Cydaria.HoleBASESI_CAD.View.PropertyView
{
	/// <summary>
	/// Picks the provider's entry for a property definition by its data type and display type;
	/// null when the provider has none for that kind.
	/// </summary>
	public static class IPropertyViewDefinitionViewModelTemplateProviderExtensions
	{
		public static TTemplate GetTemplate<TTemplate, TModel>(this IPropertyViewDefinitionViewModelTemplateProvider<TTemplate> provider, PropertyViewDefinitionViewModel<TModel> definition)
			where TTemplate : class
			where TModel : DynamicModelViewModel<TModel>
		{
			if (definition == null)
			{
				return null;
			}
			switch (definition.DataType)
			{
				case DataType.Boolean:
					return provider.Boolean;
				case DataType.DateTime:
					// A date-time whose display type is neither Date nor Time falls back to the
					// combined DateTime template.
					switch (definition.DisplayType)
					{
						case DisplayType.Date:
							return provider.Date;
						case DisplayType.Time:
							return provider.Time;
						default:
							return provider.DateTime;
					}
				case DataType.Integer:
				case DataType.Decimal:
					return provider.Numeric;
				case DataType.PickList:
					return provider.Reference;
				case DataType.String:
					// Only the LongText display type gets the multiline template; every other
					// string is single-line.
					return definition.DisplayType == DisplayType.LongText ? provider.MultilineString : provider.SinglelineString;
				case DataType.TimeSpan:
					return provider.TimeSpan;
				default:
					return null;
			}
		}
	}
}
