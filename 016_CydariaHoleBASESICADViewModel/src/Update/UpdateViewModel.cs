/*
 * Compares the drawing's master location group, its XYZ and strata surfaces and its point groups
 * with the project, and lists one row of counts for each group that differs. Refresh fills Changes
 * and keeps the matching reports in private fields. Update hands those same reports to
 * UpdateManager, so Refresh must run first, and only the groups it listed are changed. A group is
 * regenerated only when the audit shows its data changed since its retrieval date, or when
 * ForceFullCheck is set. IsBusy disables both commands while either one runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.DatabaseSynchronisation;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Update
{
	/// <summary>
	/// Checks the drawing's locations, surfaces, strata and point groups against the project's data
	/// and brings the changed ones up to date. Groups are checked only where the project changed
	/// since they were read, unless a full check is asked for.
	/// </summary>
	public class UpdateViewModel : HBViewModel
	{
		private readonly INotifications _notifications;
		/// <summary>
		/// Master location group from the last Refresh; Update passes it to UpdateManager together
		/// with _locationReport.
		/// </summary>
		private LocationGroupMetadata _masterGroup;
		/// <summary>
		/// Stays null when the drawing has no master group or its locations are unchanged and no
		/// full check is forced, and Update then leaves the locations alone.
		/// </summary>
		private AuditLocationReport _locationReport;
		/// <summary>
		/// Hold only the reports that Check found changed, so Update regenerates nothing else.
		/// </summary>
		private readonly List<SurfaceUpdateReport> _surfaceReports = new List<SurfaceUpdateReport>();
		private readonly List<SurfaceUpdateReport> _pointGroupReports = new List<SurfaceUpdateReport>();
		private bool _isBusy;
		private RelayCommand _refreshCommand;
		private RelayCommand _updateCommand;

		public UpdateViewModel(INotifications notifications)
		{
			_notifications = notifications;
			Changes = new ObservableCollection<UpdateChangeViewModel>();
		}

		/// <summary>
		/// Checks every group, whether or not the project changed since it was read.
		/// </summary>
		public bool ForceFullCheck { get; set; }

		public ObservableCollection<UpdateChangeViewModel> Changes { get; private set; }

		public bool IsBusy
		{
			get { return _isBusy; }
			private set { SetProperty(ref _isBusy, value); }
		}

		public RelayCommand RefreshCommand
		{
			// Both commands are created on first access, and their CanExecute reads _isBusy
			// directly.
			get { return _refreshCommand ?? (_refreshCommand = new RelayCommand(Refresh, () => !_isBusy)); }
		}

		public RelayCommand UpdateCommand
		{
			// Update is offered only after a Refresh has listed at least one change.
			get { return _updateCommand ?? (_updateCommand = new RelayCommand(Update, () => !_isBusy && Changes.Count > 0)); }
		}

		/// <summary>
		/// Lists what differs between the drawing and the project.
		/// </summary>
		public void Refresh()
		{
			IsBusy = true;
			// Old rows and reports are cleared before anything is read, so a failed refresh cannot
			// leave stale reports for Update to apply.
			Changes.Clear();
			_surfaceReports.Clear();
			_pointGroupReports.Clear();
			_locationReport = null;
			try
			{
				PointGroupSettings settings;
				using (DocumentManager.Document.LockDocument())
				{
					settings = COGOPointsManager.GetPointGroupSettings();
				}

				_masterGroup = settings.MasterGroup;
				if (_masterGroup != null)
				{
					// Audit changes since the master group was read are narrowed to the locations
					// of the drawing's selected location groups; the row shows inserted, updated
					// and deleted locations.
					var auditReport = ServiceLocator.Audit.GetChanges(_masterGroup.RetrievalDate);
					var locationReport = ServiceLocator.Audit.GetEffectedLocations(auditReport, DocumentManager.SelectedLocationGroupsFilter);
					if (ForceFullCheck || locationReport.GetChangesCount() > 0)
					{
						_locationReport = locationReport;
						Changes.Add(new UpdateChangeViewModel(_masterGroup.GetName(), locationReport.InsertedItems.Count, locationReport.UpdatedItems.Count, locationReport.DeletedItems.Count));
					}
				}

				// Drawing-wide excluded point numbers apply to every group; stratum exclusions
				// come by group name, and TryGetValue leaves null for a group without an entry.
				uint[] excludedPointNumbers = COGOPointsManager.GetExcludedPointNumbers();
				foreach (var group in settings.XYZSurfaces.Cast<GroupMetadataBase>().Concat(settings.StrataSurfaces))
				{
					uint[] excludedStratumPoints;
					settings.ExcludedStratumPoints.TryGetValue(group.GroupName, out excludedStratumPoints);
					var report = new SurfaceUpdateReport(group, excludedPointNumbers, excludedStratumPoints);
					if (Check((IXYZGroup)group, report))
					{
						_surfaceReports.Add(report);
					}
				}
				foreach (var group in settings.PointGroups)
				{
					// Point groups have no stratum exclusions, so they get null.
					var report = new SurfaceUpdateReport(group, excludedPointNumbers, null);
					if (Check(group, report))
					{
						_pointGroupReports.Add(report);
					}
				}
			}
			catch (Exception e)
			{
				// Rows and reports added before the failure stay listed, so Update can still apply
				// them.
				Log.Error("Checking the drawing for updates failed", e);
			}
			finally
			{
				IsBusy = false;
			}
		}

		/// <summary>
		/// Applies the listed changes to the drawing and tells the palettes.
		/// </summary>
		public void Update()
		{
			IsBusy = true;
			try
			{
				// All three kinds of update run under one document lock.
				using (DocumentManager.Document.LockDocument())
				{
					if (_locationReport != null)
					{
						UpdateManager.UpdateMasterLocations(_locationReport, _masterGroup);
					}
					if (_surfaceReports.Count > 0)
					{
						UpdateManager.UpdateSurfaces(_surfaceReports);
					}
					if (_pointGroupReports.Count > 0)
					{
						UpdateManager.UpdatePointGroups(_pointGroupReports);
					}
				}
				// These are cleared only once every update succeeded; if one throws, IsBusy is
				// still reset, but the exception propagates and the palettes are not notified.
				Changes.Clear();
				_locationReport = null;
				_surfaceReports.Clear();
				_pointGroupReports.Clear();
			}
			finally
			{
				IsBusy = false;
			}
			_notifications.NotifyLocationsChanged();
			_notifications.NotifyStrataChanged();
			_notifications.NotifyModellingChanged();
		}

		/// <summary>
		/// Decides whether a group is listed. The audit is asked about the group's search entity
		/// since the group's retrieval date, and GenerateXYZUpdateReport then fills the report and
		/// returns whether anything differs. For example, a surface whose entity has no audit
		/// changes is skipped without building a report, unless ForceFullCheck is set.
		/// </summary>
		private bool Check(IXYZGroup group, SurfaceUpdateReport report)
		{
			// Each checked group is both an IXYZGroup and a GroupMetadataBase; the latter supplies
			// the name and the retrieval date.
			var metadata = (GroupMetadataBase)group;
			var searchDefinition = group.XYZOptions.SearchDefinition;
			bool changed = ForceFullCheck
				|| ServiceLocator.Audit.HasChanged(searchDefinition, ServiceLocator.CPM.Model.GetEntity(searchDefinition.EntityName), metadata.RetrievalDate);
			if (changed && UpdateManager.GenerateXYZUpdateReport(group.XYZOptions, report))
			{
				Changes.Add(new UpdateChangeViewModel(metadata.GetName(), report.Insert.Count, report.Update.Count, report.Remove.Count));
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// What changed for one group of the drawing.
	/// </summary>
	public class UpdateChangeViewModel
	{
		public UpdateChangeViewModel(string name, int inserted, int updated, int removed)
		{
			Name = name;
			Inserted = inserted;
			Updated = updated;
			Removed = removed;
		}

		public string Name { get; }

		public int Inserted { get; }

		public int Updated { get; }

		public int Removed { get; }
	}
}
