/*
 * Lets a modal dialog add entries to one pick list group and delete them, keeping an observable
 * copy of the group's lists in step with the pick list manager reached through ServiceLocator.CPM.
 * Add and Remove each ask the manager to validate first; on errors they show up to ten messages as
 * one warning and stop, otherwise they write through the manager, then change the local collection
 * and set Updated. Updated is never cleared, so it tells whether any change was made while the
 * dialog was open.
 */
using System;
using System.Collections.ObjectModel;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Picklist
{
	/// <summary>
	/// Adds entries to a pick list group and removes them. Updated tells the caller to reload the
	/// list.
	/// </summary>
	public class ManagePicklistViewModel : HBViewModel, IModalViewModel
	{
		private readonly PickListGroupDefinition _group;
		private PickList _selectedPickList;
		private string _newValue;
		private string _newDescription;
		private bool _finished;
		private RelayCommand _addCommand;
		private RelayCommand _removeCommand;
		private RelayCommand _closeCommand;

		public ManagePicklistViewModel(PickListGroupDefinition group)
		{
			_group = group;
			// The collection is read once here; afterwards Add and Remove mirror their changes
			// into it rather than reading the group again.
			PickLists = new ObservableCollection<PickList>(ServiceLocator.CPM.PickList.GetPickListsForGroup(group));
		}

		public ObservableCollection<PickList> PickLists { get; private set; }

		public PickList SelectedPickList
		{
			get { return _selectedPickList; }
			set { SetProperty(ref _selectedPickList, value); }
		}

		public string NewValue
		{
			get { return _newValue; }
			set { SetProperty(ref _newValue, value); }
		}

		public string NewDescription
		{
			get { return _newDescription; }
			set { SetProperty(ref _newDescription, value); }
		}

		public bool Updated { get; private set; }

		public bool Finished
		{
			get { return _finished; }
			set { SetProperty(ref _finished, value); }
		}

		public RelayCommand AddCommand
		{
			// Commands are built on first use and cached. Add is enabled only while NewValue has
			// non-whitespace text, so the Trim in Add never meets null.
			get { return _addCommand ?? (_addCommand = new RelayCommand(Add, () => !string.IsNullOrWhiteSpace(_newValue))); }
		}

		public RelayCommand RemoveCommand
		{
			get { return _removeCommand ?? (_removeCommand = new RelayCommand(Remove, () => _selectedPickList != null)); }
		}

		public RelayCommand CloseCommand
		{
			get { return _closeCommand ?? (_closeCommand = new RelayCommand(() => Finished = true)); }
		}

		private void Add()
		{
			// Only the value is trimmed, for example "  Clay " is stored as "Clay"; the
			// description goes in as typed.
			var pickList = new PickList(_newValue.Trim(), _newDescription, _group);
			var errors = ServiceLocator.CPM.PickList.ValidatePickListForInsert(pickList);
			if (errors.HasValidationErrors)
			{
				Interactions.ShowMessage(null, string.Join(Environment.NewLine, errors.GetErrorMessagesAsList(10)), MessageType.Warning);
				return;
			}
			ServiceLocator.CPM.PickList.AddPickList(pickList);
			PickLists.Add(pickList);
			// Clearing NewValue disables AddCommand until new text is typed.
			NewValue = null;
			NewDescription = null;
			Updated = true;
		}

		private void Remove()
		{
			var errors = ServiceLocator.CPM.PickList.ValidatePickListForDelete(_selectedPickList);
			if (errors.HasValidationErrors)
			{
				Interactions.ShowMessage(null, string.Join(Environment.NewLine, errors.GetErrorMessagesAsList(10)), MessageType.Warning);
				return;
			}
			// If the delete throws, the error is logged, and the entry stays in the list and
			// selected, with Updated unchanged.
			try
			{
				ServiceLocator.CPM.PickList.DeletePickList(_selectedPickList);
				PickLists.Remove(_selectedPickList);
				SelectedPickList = null;
				Updated = true;
			}
			catch (Exception e)
			{
				Log.Error("Deleting pick list entry failed", e);
			}
		}
	}
}
