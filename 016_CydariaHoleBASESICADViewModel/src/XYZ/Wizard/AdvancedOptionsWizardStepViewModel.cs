using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;

namespace Cydaria.HoleBASESI_CAD.ViewModel.XYZ.Wizard
{
	/// <summary>
	/// How a location's several values become one point: the function that combines them, and
	/// optionally a second number and function that orders equal values.
	/// </summary>
	public class AdvancedOptionsWizardStepViewModel : WizardStepViewModel
	{
		private readonly ColumnWizardStepViewModel _columns;
		private Aggregate _function = Aggregate.Min;
		private PropertyDefinition _secondaryZColumn;
		private Aggregate _secondaryFunction = Aggregate.Max;
		private bool _ignoreLocationsFilter;

		public AdvancedOptionsWizardStepViewModel(ColumnWizardStepViewModel columns)
		{
			_columns = columns;
			Functions = Enum.GetValues(typeof(Aggregate)).Cast<Aggregate>().ToList();
		}

		public IList<Aggregate> Functions { get; private set; }

		public IEnumerable<PropertyDefinition> Columns
		{
			get { return _columns.Columns; }
		}

		public Aggregate Function
		{
			get { return _function; }
			set { SetProperty(ref _function, value); }
		}

		public PropertyDefinition SecondaryZColumn
		{
			get { return _secondaryZColumn; }
			set { SetProperty(ref _secondaryZColumn, value); }
		}

		public Aggregate SecondaryFunction
		{
			get { return _secondaryFunction; }
			set { SetProperty(ref _secondaryFunction, value); }
		}

		/// <summary>
		/// Takes the points from every location, not only those of the drawing's location groups.
		/// </summary>
		public bool IgnoreLocationsFilter
		{
			get { return _ignoreLocationsFilter; }
			set { SetProperty(ref _ignoreLocationsFilter, value); }
		}

		public override bool IsValid()
		{
			return true;
		}
	}
}
