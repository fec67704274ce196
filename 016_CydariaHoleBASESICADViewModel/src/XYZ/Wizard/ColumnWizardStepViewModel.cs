/*
 * Offers only the entities that have at least one numeric property, ordered by title. The chosen
 * entity's numeric properties are the choices for the Z column. The step is valid once both an
 * entity and a Z column are chosen.
 */
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;

namespace Cydaria.HoleBASESI_CAD.ViewModel.XYZ.Wizard
{
	/// <summary>
	/// Chooses the data the points are made from: an entity, and its number that gives each
	/// point's elevation, or depth below ground.
	/// </summary>
	public class ColumnWizardStepViewModel : WizardStepViewModel
	{
		private EntityDefinition _selectedEntity;
		private PropertyDefinition _zColumn;
		private bool _isDepth;

		public ColumnWizardStepViewModel()
		{
			// GetNumericProperties runs once per entity here, and again for the selected entity
			// each time Columns is read.
			Entities = ServiceLocator.CPM.Model.GetAllEntities()
				.Where(x => ServiceLocator.CPM.Model.GetNumericProperties(x).Count > 0)
				.OrderBy(x => x.Title).ToList();
		}

		public IList<EntityDefinition> Entities { get; private set; }

		public EntityDefinition SelectedEntity
		{
			get { return _selectedEntity; }
			set
			{
				if (SetProperty(ref _selectedEntity, value))
				{
					// The old Z column belongs to the previous entity, so it is cleared, which
					// also revalidates the step. Columns is raised so the list reloads.
					ZColumn = null;
					RaisePropertyChanged(nameof(Columns));
				}
			}
		}

		public IEnumerable<PropertyDefinition> Columns
		{
			get { return _selectedEntity == null ? Enumerable.Empty<PropertyDefinition>() : ServiceLocator.CPM.Model.GetNumericProperties(_selectedEntity); }
		}

		public PropertyDefinition ZColumn
		{
			get { return _zColumn; }
			set
			{
				if (SetProperty(ref _zColumn, value))
				{
					Validated();
				}
			}
		}

		public bool IsDepth
		{
			get { return _isDepth; }
			set { SetProperty(ref _isDepth, value); }
		}

		public override bool IsValid()
		{
			return _selectedEntity != null && _zColumn != null;
		}
	}
}
