using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
using ImportWizardResources = Cydaria.HoleBASESI_CAD.Resources.UI.Import.ImportWizard;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import.GeologyPicklists
{
	/// <summary>
	/// Offers the geology columns of an import file that the model lacks; each one included becomes a
	/// pick list property of the strata, mapped from that column.
	/// </summary>
	public class ManageGeologyPicklistsViewModel : HBViewModel, IModalViewModel
	{
		private const string STRATUM_ENTITY = "StratumDetails";
		private bool _finished;
		private RelayCommand _saveCommand;

		public ManageGeologyPicklistsViewModel(ImportOptions importOptions, IEnumerable<MissingColumn> geologyMissingHeaders)
		{
			ImportOptions = importOptions;
			Headers = geologyMissingHeaders.Select(x => new MissingHeaderViewModel(x)).ToList();
		}

		public ImportOptions ImportOptions { get; private set; }

		public List<MissingHeaderViewModel> Headers { get; private set; }

		/// <summary>
		/// True once a property was added, so the files must be validated again.
		/// </summary>
		public bool ModelUpdated { get; private set; }

		public bool Finished
		{
			get { return _finished; }
			set { SetProperty(ref _finished, value); }
		}

		public RelayCommand SaveCommand
		{
			get { return _saveCommand ?? (_saveCommand = new RelayCommand(Save, () => Headers.Any(x => x.Include))); }
		}

		private void Save()
		{
			try
			{
				var stratumEntity = ServiceLocator.CPM.Model.GetEntity(STRATUM_ENTITY);
				foreach (var header in Headers.Where(x => x.Include))
				{
					ServiceLocator.CPM.Model.AddPickListProperty(stratumEntity, header.Name);
					if (ImportOptions.XMLMapping != null)
					{
						var property = ServiceLocator.CPM.Model.GetProperty(stratumEntity, ModelCPM.AddIdPrefixToPropertyName(header.Name));
						ServiceLocator.CPM.XMLMapping.UpdateField(ImportOptions.XMLMapping, property, header.Column.Table, header.Column.Column, header.Column.Column);
					}
					ModelUpdated = true;
				}
			}
			catch (Exception e)
			{
				Log.Error("Adding geology pick lists failed", e);
				Interactions.ShowMessage(ImportWizardResources.PicklistManagerTitle, ImportWizardResources.UnableToSaveMessage, MessageType.Warning);
			}
			Finished = true;
		}
	}

	/// <summary>
	/// One missing column and whether it is to become a pick list property, under which name.
	/// </summary>
	public class MissingHeaderViewModel : HBViewModel
	{
		private bool _include;
		private string _name;

		public MissingHeaderViewModel(MissingColumn column)
		{
			Column = column;
			_name = column.Column;
		}

		public MissingColumn Column { get; private set; }

		public bool Include
		{
			get { return _include; }
			set { SetProperty(ref _include, value); }
		}

		public string Name
		{
			get { return _name; }
			set { SetProperty(ref _name, value); }
		}
	}
}
