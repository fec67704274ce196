/*
 * Wraps one stratum's top and base surfaces for the modelling palette and turns its check boxes
 * into drawing changes. The constructor pairs each surface with its modelling line by surface id.
 * Selecting a side switches that line's profile to the selected profile style and records the old
 * style in _profileToOriginalStyle, which RestoreProfileStyle later empties. The hatch and
 * boundary switches edit layers and marker lines under a document lock. Each change ends in a
 * flush or layer regen, unless SuppressRegen skips one flush.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Modelling;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Strata;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Modelling
{
	/// <summary>
	/// One stratum of the section being modelled: its top and base surfaces with their modelling
	/// lines. Selecting a side shows its profile in the selected style; the stratum's hatch can be
	/// hidden and the crossings of its surface boundaries marked on the profile view.
	/// </summary>
	public class ProfileViewModellingStratum2ViewModel : HBViewModel
	{
		/// <summary>
		/// Removed from the top surface's name when both sides exist; for example "Clay - Top"
		/// becomes "Clay". Replace removes every occurrence, not just a trailing one.
		/// </summary>
		private const string TOP_SUFFIX = " - Top";
		private const string BASE_SUFFIX = " - Base";

		private readonly ObjectId _profileViewId;
		/// <summary>
		/// Maps a profile id to its style from before selection. An entry exists only while that
		/// profile shows the selected style, and the first recorded style is kept.
		/// </summary>
		private readonly Dictionary<ObjectId, ObjectId> _profileToOriginalStyle = new Dictionary<ObjectId, ObjectId>();
		private bool _topSelected;
		private bool _baseSelected;
		/// <summary>
		/// Starts true, so the first change that has an effect is hiding the hatch.
		/// </summary>
		private bool _hatchVisible = true;
		private bool _showBoundary;

		public ProfileViewModellingStratum2ViewModel(List<ExistingStratumSurface> surfaces, Dictionary<ObjectId, ModellingLine> modellingLines, ObjectId profileViewId)
		{
			_profileViewId = profileViewId;
			ExistingStratumSurface topSurface;
			ExistingStratumSurface baseSurface;
			// Either surface may come back null, and the lines below test each one. At least one
			// must be present, because the name is read from whichever exists.
			StrataManager.ExtractTopAndBaseSurfaces(surfaces, out topSurface, out baseSurface);
			SurfaceTop = topSurface;
			SurfaceBase = baseSurface;
			// A missing surface, or one with no entry in modellingLines, leaves its line null, and
			// ShowSelected then does nothing to the style.
			ModellingLineTop = topSurface != null && modellingLines.ContainsKey(topSurface.SurfaceId) ? modellingLines[topSurface.SurfaceId] : null;
			ModellingLineBase = baseSurface != null && modellingLines.ContainsKey(baseSurface.SurfaceId) ? modellingLines[baseSurface.SurfaceId] : null;
			// A stratum with both surfaces is named without the side; a lone surface keeps it.
			Name = topSurface != null && baseSurface != null
				? topSurface.SurfaceName.Replace(TOP_SUFFIX, string.Empty)
				: (topSurface ?? baseSurface).SurfaceName;
			// Starts empty. The hatch switch only acts on entries that callers add to this list.
			HatchAreas = new List<ModelledHatchAreaOptions>();
		}

		public string Name { get; }

		public ExistingStratumSurface SurfaceTop { get; }

		public ExistingStratumSurface SurfaceBase { get; }

		public ModellingLine ModellingLineTop { get; set; }

		public ModellingLine ModellingLineBase { get; set; }

		public List<ModelledHatchAreaOptions> HatchAreas { get; }

		/// <summary>
		/// The marker lines drawn where the stratum's surface boundaries cross the section.
		/// </summary>
		public List<ObjectId> BoundaryLines { get; private set; }

		/// <summary>
		/// Set before a selection change that is one of many, so that the change does not update
		/// the screen; the caller updates it once. It applies to the next change only.
		/// </summary>
		public bool SuppressRegen { get; set; }

		public bool TopSelected
		{
			get { return _topSelected; }
			set
			{
				// The style change runs only when SetProperty reports a change, so setting the
				// same value again neither restyles nor uses up SuppressRegen.
				if (SetProperty(ref _topSelected, value))
				{
					ShowSelected(ModellingLineTop, value);
				}
			}
		}

		public bool BaseSelected
		{
			get { return _baseSelected; }
			set
			{
				if (SetProperty(ref _baseSelected, value))
				{
					ShowSelected(ModellingLineBase, value);
				}
			}
		}

		public bool HatchVisible
		{
			get { return _hatchVisible; }
			set
			{
				if (SetProperty(ref _hatchVisible, value))
				{
					// The lock is taken before the nested transaction and released after it. The
					// layer regen runs only once both are gone.
					using (DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
					using (AcadTransaction transaction = new NestedAcadTransaction())
					{
						// Only hatch areas flagged as edit layers are switched; the others keep
						// their visibility.
						foreach (var hatchArea in HatchAreas.Where(x => x.IsEditLayer))
						{
							Layer.ToggleLayer(hatchArea.EditLayer, value, transaction);
						}
					}
					DocumentManager.RegenLayers();
				}
			}
		}

		public bool ShowBoundary
		{
			get { return _showBoundary; }
			set
			{
				if (SetProperty(ref _showBoundary, value))
				{
					using (DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
					{
						// Turning the switch on draws fresh marker lines. Turning it off deletes
						// them and nulls the list, so a later draw starts from nothing.
						if (value)
						{
							DrawBoundaryLines();
						}
						else if (BoundaryLines?.Count > 0)
						{
							ProfileManager.DeleteMarkerLines(BoundaryLines);
							BoundaryLines = null;
						}
					}
					// The flush runs even when no lines were drawn or deleted.
					Autodesk.AutoCAD.Internal.Utils.FlushGraphics();
				}
			}
		}

		/// <summary>
		/// Gives back the profiles their styles from before they were selected.
		/// </summary>
		public void RestoreProfileStyle(AcadTransaction transaction)
		{
			foreach (var pair in _profileToOriginalStyle)
			{
				// Entries whose profile or original style was erased are skipped, but the map is
				// still cleared afterwards, so those styles are dropped.
				if (pair.Key.IsValid && !pair.Key.IsErased && !pair.Value.IsErased)
				{
					ProfileManager.SetProfileStyle(pair.Key, pair.Value, transaction);
				}
			}
			_profileToOriginalStyle.Clear();
		}

		/// <summary>
		/// Applies or undoes the selected style for one side's profile inside a locked nested
		/// transaction, then flushes graphics unless SuppressRegen was set.
		/// </summary>
		private void ShowSelected(ModellingLine modellingLine, bool selected)
		{
			if (modellingLine != null && modellingLine.ProfileId.IsValid)
			{
				using (DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
				using (AcadTransaction transaction = new NestedAcadTransaction())
				{
					ObjectId originalStyle;
					if (selected)
					{
						ObjectId selectedStyle = DocumentManager.CrosSectionSettingsInEditMode.SelectedProfileStyle;
						// Nothing changes if the selected style is invalid or erased, or if the
						// profile already has a recorded original. The ContainsKey test also keeps
						// Add from throwing on a duplicate key and keeps the first original.
						if (selectedStyle.IsValid && !selectedStyle.IsErased && !_profileToOriginalStyle.ContainsKey(modellingLine.ProfileId))
						{
							ProfileManager.SetProfileStyle(modellingLine.ProfileId, selectedStyle, transaction, out originalStyle);
							_profileToOriginalStyle.Add(modellingLine.ProfileId, originalStyle);
						}
					}
					else if (_profileToOriginalStyle.TryGetValue(modellingLine.ProfileId, out originalStyle))
					{
						// Deselecting a profile that was never restyled finds no entry and leaves
						// its style alone.
						ProfileManager.SetProfileStyle(modellingLine.ProfileId, originalStyle, transaction);
						_profileToOriginalStyle.Remove(modellingLine.ProfileId);
					}
				}
			}

			// SuppressRegen is reset even when the line was null and nothing was restyled, so the
			// flag covers exactly one ShowSelected call.
			if (SuppressRegen)
			{
				SuppressRegen = false;
			}
			else
			{
				Autodesk.AutoCAD.Internal.Utils.FlushGraphics();
			}
		}

		private void DrawBoundaryLines()
		{
			// The alignment is taken from the top line, or from the base line when there is no top
			// line. A missing line or a null alignment falls back to the profile view's own
			// alignment.
			ObjectId alignmentId = (ModellingLineTop ?? ModellingLineBase)?.AlignmentId ?? ObjectId.Null;
			if (alignmentId.IsNull)
			{
				using (AcadTransaction transaction = new NestedAcadTransaction())
				{
					alignmentId = ((Autodesk.Civil.DatabaseServices.ProfileView)transaction.GetObject(_profileViewId, OpenMode.ForRead)).AlignmentId;
				}
			}

			var points = new List<Autodesk.AutoCAD.Geometry.Point3d>();
			foreach (var surface in new[] { SurfaceTop, SurfaceBase }.Where(x => x != null))
			{
				// A null result from the intersection lookup counts as no points, so AddRange does
				// not receive null.
				points.AddRange(StrataManager.GetBoundaryIntersectionsPoints(surface.SurfaceId, alignmentId) ?? Enumerable.Empty<Autodesk.AutoCAD.Geometry.Point3d>());
			}

			// With no crossings nothing is drawn, and BoundaryLines keeps its previous value.
			if (points.Count > 0)
			{
				string layerName = DocumentManager.GetLayerNamingSettings().GetValidCrossingBoundariesLayerName(Name);
				// The layer takes the top surface's colour index, or the base surface's when there
				// is no top. A negative index falls back to 7.
				Layer.Ensure(layerName, (SurfaceTop ?? SurfaceBase).ColourIndex < 0 ? 7 : (SurfaceTop ?? SurfaceBase).ColourIndex, 0);
				BoundaryLines = ProfileManager.ProjectMarkerLines(_profileViewId, points, layerName);
			}
		}
	}
}
