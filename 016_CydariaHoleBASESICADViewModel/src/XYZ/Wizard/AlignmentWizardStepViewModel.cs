/*
 * Lets the wizard keep only the locations within a buffer distance of a chosen alignment. With no
 * alignment chosen, the step is valid and adds no filter. Changing the alignment or the buffer
 * revalidates the step.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;

namespace Cydaria.HoleBASESI_CAD.ViewModel.XYZ.Wizard
{
	/// <summary>
	/// Optionally keeps only the locations within a distance of one of the drawing's alignments.
	/// </summary>
	public class AlignmentWizardStepViewModel : WizardStepViewModel
	{
		private ObjectIdToName _selectedAlignment;
		private double? _buffer;

		public AlignmentWizardStepViewModel()
		{
			Alignments = ObjectIdToName.GetAlignments();
		}

		public IList<ObjectIdToName> Alignments { get; private set; }

		public ObjectIdToName SelectedAlignment
		{
			get { return _selectedAlignment; }
			set
			{
				if (SetProperty(ref _selectedAlignment, value))
				{
					Validated();
				}
			}
		}

		public double? Buffer
		{
			get { return _buffer; }
			set
			{
				if (SetProperty(ref _buffer, value))
				{
					Validated();
				}
			}
		}

		public override bool IsValid()
		{
			// For example, an alignment with a buffer of null or 0 is invalid, and one with a
			// buffer of 5 is valid; GetFilter reads _buffer.Value and relies on this.
			return _selectedAlignment == null || (_buffer.HasValue && _buffer.Value > 0);
		}

		/// <summary>
		/// The filter keeping the locations near the alignment, or null when no alignment is chosen.
		/// </summary>
		public Filter GetFilter()
		{
			if (_selectedAlignment == null)
			{
				return null;
			}
			// The location ids are read when GetFilter is called, so the filter holds a fixed list
			// of database ids, matched with In against the Location entity's Id property.
			var ids = ProfileManager.GetLocationIdsByBuffer(_selectedAlignment.Id, _buffer.Value).Select(x => (object)x.DbId).ToList();
			var locationId = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
			return new Filter(locationId, Operator.In, ids);
		}
	}
}
