/*
 * Runs four steps in order: entity and Z column, aggregation, alignment buffer, and name. On
 * finish it turns their choices into XYZOptions, reads the points through the XYZMV manager, and
 * either adds them as a point group or builds a surface. The advanced options step reads its
 * column list from the column step. The point group's MultiValues gets GetOptions as a callback,
 * so it sees the choices made so far. Each new group stores its options and the request date,
 * which the update check later compares against.
 */
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.XYZ;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using UI = Cydaria.HoleBASESI_CAD.Resources.UI;

namespace Cydaria.HoleBASESI_CAD.ViewModel.XYZ.Wizard
{
	/// <summary>
	/// Makes a surface, or a point group, from the project's data: one point a location, at the
	/// chosen number of the chosen entity there.
	/// </summary>
	public class XYZWizardViewModel : WizardViewModel
	{
		private readonly bool _isPointGroup;
		private readonly ColumnWizardStepViewModel _columns;
		private readonly AdvancedOptionsWizardStepViewModel _advancedOptions;
		private readonly AlignmentWizardStepViewModel _alignment;
		private readonly DefineTabWizardStepViewModel _define;

		public XYZWizardViewModel(bool isPointGroup)
			: base(UI.Import.ImportWizard.Next, UI.XYZ.XYZView.FinishButton)
		{
			_isPointGroup = isPointGroup;
			_columns = new ColumnWizardStepViewModel();
			_advancedOptions = new AdvancedOptionsWizardStepViewModel(_columns);
			_alignment = new AlignmentWizardStepViewModel();
			// Only a point group gets MultiValues; for a surface it is null, and Finish reads it
			// only when _isPointGroup.
			_define = new DefineTabWizardStepViewModel(isPointGroup ? new MVPointGroupViewModel(GetOptions) : null);
			Steps.Add(_columns);
			Steps.Add(_advancedOptions);
			Steps.Add(_alignment);
			Steps.Add(_define);
		}

		public bool IsPointGroup
		{
			get { return _isPointGroup; }
		}

		/// <summary>
		/// The options of the data the points are read from, as far as the steps have chosen them.
		/// </summary>
		public XYZOptions GetOptions()
		{
			// Returns null until an entity is chosen, so callers such as MultiValues must allow
			// for null.
			if (_columns.SelectedEntity == null)
			{
				return null;
			}
			// A fresh FilterGroup is needed so the alignment filter can be added; with no
			// alignment chosen it stays empty.
			var searchDefinition = new SearchDefinition(_columns.SelectedEntity) { FilterGroup = new FilterGroup() };
			var alignmentFilter = _alignment.GetFilter();
			if (alignmentFilter != null)
			{
				searchDefinition.FilterGroup.Filters.Add(alignmentFilter);
			}
			// X and Y always come from the Location easting and northing, whatever entity gives Z;
			// the drawing's selected location groups are passed with the IgnoreLocationsFilter
			// choice.
			return new XYZOptions
			{
				SearchDefinition = searchDefinition,
				XColumn = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, ModelNames.Location.EASTING),
				YColumn = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, ModelNames.Location.NORTHING),
				ZColumn = _columns.ZColumn,
				IsDepth = _columns.IsDepth,
				Function = _advancedOptions.Function,
				SecondaryZColumn = _advancedOptions.SecondaryZColumn,
				SecondaryFunction = _advancedOptions.SecondaryFunction,
				IgnoreLocationsFilter = _advancedOptions.IgnoreLocationsFilter,
				LocationFilters = DocumentManager.SelectedLocationGroupsFilter
			};
		}

		/// <summary>
		/// Reads the points and adds the surface or point group to the drawing.
		/// </summary>
		protected override void Finish()
		{
			var options = GetOptions();
			if (_isPointGroup)
			{
				options.VColumns = _define.MultiValues.GetVColumns();
			}
			var result = ServiceLocator.Manager.XYZMV.GetXYZResult(options);
			var values = XYZManager.TransformToXYZMVResults(result);
			if (_isPointGroup)
			{
				// The name is trimmed; the define step already rejects blank names.
				var group = new PointGroupMetadata(_define.Name.Trim()) { XYZOptions = options };
				// Storing the request date lets the update check look for project changes after
				// this read.
				group.UpdateRetrievalDate(result.RequestDate);
				COGOPointsManager.AddVisiblePointsToPointGroup(group, values, result.Map.VIndices);
			}
			else
			{
				var group = new SurfaceGroupMetadata(_define.Name.Trim()) { XYZOptions = options };
				group.UpdateRetrievalDate(result.RequestDate);
				// Only the surface path takes a document lock here.
				using (DocumentManager.Document.LockDocument())
				{
					XYZManager.CreateSurface(group, values);
				}
			}
		}
	}
}
