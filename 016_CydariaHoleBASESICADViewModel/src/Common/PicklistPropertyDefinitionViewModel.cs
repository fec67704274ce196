using System;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Common
{
	/// <summary>
	/// A pick list property offered for choice, with the pick list group it takes its values from.
	/// </summary>
	public class PicklistPropertyDefinitionViewModel
	{
		public PicklistPropertyDefinitionViewModel(PropertyDefinition propertyDefinition, Guid picklistGroupId)
		{
			PropertyDefinition = propertyDefinition;
			PicklistGroupId = picklistGroupId;
		}

		public PropertyDefinition PropertyDefinition { get; }

		public Guid PicklistGroupId { get; }

		public string DisplayName
		{
			get { return PropertyDefinition.DisplayNameShort; }
		}

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
