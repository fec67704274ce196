/*
 * Builds the editable list of stored style groups, each wrapped with its creator, last modifier,
 * whether it is the drawing's current group and whether the user may edit it. Removals, new groups
 * and edits stay in memory until Save stores them through the civil style service. A group whose
 * Source.sysDate is null has not been stored yet, and HasChanges, Save and RemoveStyleGroup all
 * use that test to tell new groups from stored ones. Every group shares one StyleGroupValidation,
 * which runs after each add or removal to flag duplicate names. Apply saves first when needed,
 * records the selected group in the drawing and moves the Current flag to it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Resources.UI.GeotechnicalStyle;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
using Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles.Templates;

namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles
{
	/// <summary>
	/// The style manager: lists the stored style groups, creates, copies, edits and removes them,
	/// saves the changes and applies a group as the drawing's current style group.
	/// </summary>
	public class GeotechnicalStyleManagerViewModel : HBViewModel, IDisposable
	{
		/// <summary>
		/// Built once in the constructor and shared by every group, so the location types and the
		/// point, label, stick, strip and plan strip choices are those read when the manager was
		/// created.
		/// </summary>
		private readonly GeotechnicalStyleOptions _options;
		private readonly IGeotechnicalStyleValidation _groupValidation;
		/// <summary>
		/// Stored groups the user has removed, held until Save sends them all in one
		/// RemoveStyleGroup call.
		/// </summary>
		private readonly List<GeotechnicalStyleGroup> _removedGroups = new List<GeotechnicalStyleGroup>();
		/// <summary>
		/// Null when no user in the list has the id in CurrentUserId, because the lookup uses
		/// FirstOrDefault.
		/// </summary>
		private readonly AuthUserBasicDetails _currentUser;
		private GeotechnicalStyleGroupViewModel _selectedStyleGroup;
		private RelayCommand _createStyleGroupCommand;
		private RelayCommand _copyStyleGroupCommand;
		private RelayCommand _removeStyleGroupCommand;
		private RelayCommand _saveCommand;
		private RelayCommand _applyCommand;
		private RelayCommand _templatesCommand;

		public GeotechnicalStyleManagerViewModel()
		{
			_options = GetOptions();
			_groupValidation = new StyleGroupValidation(this);
			// Users are read once and searched by id for the current user, for each group's
			// creator (uui_CreatedBy) and for its last modifier (sysUser); an id with no match
			// leaves that audit entry null.
			var users = ServiceLocator.Manager.Auth.GetAllUsersBasicDetails().ToList();
			_currentUser = users.FirstOrDefault(x => x.Id == ServiceLocator.Manager.Auth.CurrentUserId);
			var currentGroupId = DocumentManager.GetStyleGroupId();

			StyleGroups = new ObservableCollection<GeotechnicalStyleGroupViewModel>();
			foreach (var group in ServiceLocator.CPM.CivilStyles.GetAndInitialiseGeotechnicalStyleGroups())
			{
				// IsCurrent marks the group whose Id equals the style group id stored in the
				// drawing.
				var audit = new GeotechnicalStyleAudit
				{
					CreatedBy = users.FirstOrDefault(x => x.Id == group.uui_CreatedBy),
					ModifiedBy = users.FirstOrDefault(x => x.Id == group.sysUser),
					IsCurrent = group.Id == currentGroupId,
					IsEditable = ServiceLocator.CPM.CivilStyles.IsEditable(group)
				};
				StyleGroups.Add(new GeotechnicalStyleGroupViewModel(group, _options, _groupValidation, audit));
			}
			// Selects the current group, or else the first group; with no groups the selection
			// stays null, and that disables the copy, remove and apply commands.
			SelectedStyleGroup = StyleGroups.FirstOrDefault(x => x.Current) ?? StyleGroups.FirstOrDefault();
		}

		public ObservableCollection<GeotechnicalStyleGroupViewModel> StyleGroups { get; private set; }

		public GeotechnicalStyleGroupViewModel SelectedStyleGroup
		{
			get { return _selectedStyleGroup; }
			set { SetProperty(ref _selectedStyleGroup, value); }
		}

		public GeotechnicalStyleOptions Options
		{
			get { return _options; }
		}

		public bool HasChanges
		{
			// A group counts as unsaved if it reports HasChanges or IsChanged, or if it was never
			// stored (sysDate null), so a newly created or copied group enables Save before any
			// edit.
			get { return _removedGroups.Count > 0 || StyleGroups.Any(x => x.HasChanges || x.IsChanged() || x.Source.sysDate == null); }
		}

		public RelayCommand CreateStyleGroupCommand
		{
			get { return _createStyleGroupCommand ?? (_createStyleGroupCommand = new RelayCommand(CreateStyleGroup)); }
		}

		public RelayCommand CopyStyleGroupCommand
		{
			get { return _copyStyleGroupCommand ?? (_copyStyleGroupCommand = new RelayCommand(CopyStyleGroup, () => _selectedStyleGroup != null)); }
		}

		public RelayCommand RemoveStyleGroupCommand
		{
			// Removal is refused for a group the user may not edit and for the drawing's current
			// group.
			get { return _removeStyleGroupCommand ?? (_removeStyleGroupCommand = new RelayCommand(RemoveStyleGroup, () => _selectedStyleGroup != null && _selectedStyleGroup.CanEdit && !_selectedStyleGroup.Current)); }
		}

		public RelayCommand SaveCommand
		{
			// Save stays disabled while any group has errors, such as a duplicate name, even when
			// that group is not the selected one.
			get { return _saveCommand ?? (_saveCommand = new RelayCommand(() => Save(), () => HasChanges && !StyleGroups.Any(x => x.HasErrors))); }
		}

		/// <summary>
		/// Makes the selected group the drawing's current style group, saving unsaved changes first.
		/// </summary>
		public RelayCommand ApplyCommand
		{
			get { return _applyCommand ?? (_applyCommand = new RelayCommand(Apply, () => _selectedStyleGroup != null && !_selectedStyleGroup.HasErrors)); }
		}

		public RelayCommand TemplatesCommand
		{
			get { return _templatesCommand ?? (_templatesCommand = new RelayCommand(() => Interactions.ShowMessage(null, new TemplateManagerViewModel(), MessageType.Custom))); }
		}

		/// <summary>
		/// Stores every new, changed and removed group. Returns false, after telling the user, when
		/// a group could not be stored.
		/// </summary>
		public bool Save()
		{
			try
			{
				// Removals go first, and the list is cleared only after the call returns, so a
				// removal that throws stays queued for the next Save.
				if (_removedGroups.Count > 0)
				{
					ServiceLocator.CPM.CivilStyles.RemoveStyleGroup(_removedGroups.ToList());
					_removedGroups.Clear();
				}
				foreach (var group in StyleGroups)
				{
					// An unstored group is saved whole, with all its styles as new ones; a stored
					// group sends only its differences, and a null from GetUpdates means there is
					// nothing to send.
					if (group.Source.sysDate == null)
					{
						var changes = group.GetNewGroup();
						ServiceLocator.CPM.CivilStyles.SaveStyleGroup(changes.StyleGroup, changes.NewGeotechnicalStyles);
						// Saved runs only after this group's own store call returns, so the groups
						// stored before a failure are still marked as saved.
						group.Saved();
					}
					else
					{
						var changes = group.GetUpdates();
						if (changes != null)
						{
							ServiceLocator.CPM.CivilStyles.UpdateStyleGroup(changes.StyleGroup, changes.NewGeotechnicalStyles,
								changes.UpdatedGeotechnicalStyles, changes.RemovedGeotechnicalStyles);
							group.Saved();
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any failure is logged and shown to the user; returning false makes Apply stop
				// before it changes the drawing.
				Log.Error("Saving geotechnical style groups failed", e);
				Interactions.ShowMessage(GeotechnicalStyleView.GeotechnicalStylesTitle, GeotechnicalStyleView.FailedToSaveCriticalMessage, MessageType.Warning);
				return false;
			}
			return true;
		}

		private void CreateStyleGroup()
		{
			var group = new GeotechnicalStyleGroupViewModel(GetNewName(GeotechnicalStyleView.StyleGroupText), _options, _groupValidation, _currentUser);
			StyleGroups.Add(group);
			SelectedStyleGroup = group;
			// Validation runs after every add or removal because a duplicate name depends on the
			// whole list, not on one group.
			_groupValidation.Validate();
		}

		private void CopyStyleGroup()
		{
			// The copy starts from a shallow clone of the selected group's model, with a null
			// Styles list replaced by an empty one. The final true argument marks the new view
			// model as cloned, and its audit names the current user as creator, leaves the
			// modifier empty and allows edits.
			var clone = _selectedStyleGroup.Source.ShallowClone();
			clone.Name = GetNewName(_selectedStyleGroup.Name + " " + GeotechnicalStyleView.CopyText);
			clone.Styles = clone.Styles ?? new List<GeotechnicalStyle>();
			var audit = new GeotechnicalStyleAudit { CreatedBy = _currentUser, IsEditable = true };
			var group = new GeotechnicalStyleGroupViewModel(clone, _options, _groupValidation, audit, true);
			StyleGroups.Add(group);
			SelectedStyleGroup = group;
			_groupValidation.Validate();
		}

		private void RemoveStyleGroup()
		{
			var group = _selectedStyleGroup;
			// Only a stored group is queued for deletion; an unstored one is simply dropped from
			// the list.
			if (group.Source.sysDate != null)
			{
				_removedGroups.Add(group.Source);
			}
			StyleGroups.Remove(group);
			group.Dispose();
			// The selection falls back to the first remaining group, or to null when no groups are
			// left.
			SelectedStyleGroup = StyleGroups.FirstOrDefault();
			_groupValidation.Validate();
		}

		private void Apply()
		{
			if (HasChanges)
			{
				// With unsaved changes, any answer but Yes, or a Save that fails, cancels Apply,
				// so the drawing is not switched to a group whose changes were not stored.
				if (Interactions.ShowMessage(GeotechnicalStyleView.GeotechnicalStylesTitle, GeotechnicalStyleView.UnsavedChangesApplyMessage, MessageType.Question) != MessageResult.Yes || !Save())
				{
					return;
				}
			}
			DocumentManager.SaveStyleGroupMetadata(_selectedStyleGroup.Name, _selectedStyleGroup.Source.Id);
			// The drawing's cached style components were read from the group applied before.
			DocumentManager.ResetStyleComponents();
			foreach (var group in StyleGroups)
			{
				// Afterwards only the applied group is flagged current, so the group that was
				// current before can be removed again if it is editable.
				group.Current = group == _selectedStyleGroup;
			}
		}

		private string GetNewName(string name)
		{
			var newName = name;
			// Appends 2, 3 and so on until no group has the name, using exact, case-sensitive
			// matching. For example, with "Style Group" and "Style Group 2" taken, the result is
			// "Style Group 3".
			for (int i = 2; StyleGroups.Any(x => x.Name == newName); i++)
			{
				newName = name + " " + i;
			}
			return newName;
		}

		/// <summary>
		/// The location types are the location type pick list; point and label styles are the
		/// drawing's; stick and strip styles are the stored ones.
		/// </summary>
		private static GeotechnicalStyleOptions GetOptions()
		{
			var options = new GeotechnicalStyleOptions
			{
				LocationTypes = ServiceLocator.CPM.PickList.GetPickListsForProperty(ModelNames.Location.EntityName, ModelNames.Location.TYPE).Select(x => x.Value).ToList(),
				StickStyles = ServiceLocator.CPM.CivilStyles.GetStickStyles().Select(x => new StyleComponentViewModel(x.Name, x.Id)).ToList(),
				StripStyles = ServiceLocator.CPM.CivilStyles.GetStripStyles<GeotechnicalStripStyle>().Select(x => new StyleComponentViewModel(x.Name, x.Id)).ToList(),
				PlanStripStyles = ServiceLocator.CPM.CivilStyles.GetStripStyles<GeotechnicalPlanStripStyle>().Select(x => new StyleComponentViewModel(x.Name, x.Id)).ToList()
			};
			var styles = CivilApplication.ActiveDocument.Styles;
			// The point and label style ids are resolved to names inside an open-close
			// transaction, which is committed after both lists are read.
			using (var transaction = DocumentManager.Database.TransactionManager.StartOpenCloseTransaction())
			{
				options.PointStyles = styles.PointStyles.Select(id => ((StyleBase)transaction.GetObject(id, OpenMode.ForRead)).Name).ToList();
				options.LabelStyles = styles.LabelStyles.PointLabelStyles.LabelStyles.Select(id => ((StyleBase)transaction.GetObject(id, OpenMode.ForRead)).Name).ToList();
				transaction.Commit();
			}
			return options;
		}

		public void Dispose()
		{
			foreach (var group in StyleGroups)
			{
				group.Dispose();
			}
		}

		/// <summary>
		/// Reports a group whose name another group also has.
		/// </summary>
		private sealed class StyleGroupValidation : IGeotechnicalStyleValidation
		{
			private readonly GeotechnicalStyleManagerViewModel _manager;

			public StyleGroupValidation(GeotechnicalStyleManagerViewModel manager)
			{
				_manager = manager;
			}

			public void Validate()
			{
				foreach (var group in _manager.StyleGroups)
				{
					// Names are compared case-insensitively, so "Clay" and "clay" both get the
					// duplicate message. Every group's errors are rewritten on each run, which
					// clears the message from a group whose duplicate has gone.
					bool duplicate = _manager.StyleGroups.Count(x => string.Equals(x.Name, group.Name, StringComparison.OrdinalIgnoreCase)) > 1;
					group.GroupErrors = duplicate ? new List<string> { GeotechnicalStyleView.DuplicateStyleGroupMessage } : Enumerable.Empty<string>();
				}
			}
		}
	}
}
