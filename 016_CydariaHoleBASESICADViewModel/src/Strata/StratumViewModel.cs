using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Model.Strata;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Strata
{
	/// <summary>
	/// One stratum of the strata palette: its geology summary and its top and base surfaces in the
	/// drawing. Showing a stratum without surfaces creates them; otherwise it shows or hides them,
	/// and a listing of its locations is read again.
	/// </summary>
	public class StratumViewModel : HBViewModel
	{
		private readonly PropertyDefinition _band;
		private readonly Action<StratumViewModel> _changed;
		private ExistingStratumSurface _topSurface;
		private ExistingStratumSurface _baseSurface;

		public StratumViewModel(GeologyLayer geology, PropertyDefinition band, List<ExistingStratumSurface> surfaces, StratumState state, Action<StratumViewModel> changed)
		{
			Geology = geology;
			_band = band;
			_changed = changed;
			State = state;
			if (surfaces != null && surfaces.Count > 0)
			{
				StrataManager.ExtractTopAndBaseSurfaces(surfaces, out _topSurface, out _baseSurface);
			}
		}

		public GeologyLayer Geology { get; }

		public string Name
		{
			get { return Geology.Type; }
		}

		public StratumState State { get; }

		public ExistingStratumSurface TopSurface
		{
			get { return _topSurface; }
		}

		public ExistingStratumSurface BaseSurface
		{
			get { return _baseSurface; }
		}

		public string TopSurfaceName
		{
			get { return _topSurface?.SurfaceName; }
		}

		public string BaseSurfaceName
		{
			get { return _baseSurface?.SurfaceName; }
		}

		/// <summary>
		/// Only a stratum of the project has locations to list.
		/// </summary>
		public bool HasLocations
		{
			get { return _band != null; }
		}

		/// <summary>
		/// Whether the stratum's surfaces are shown in the drawing.
		/// </summary>
		public bool IsVisible
		{
			get { return Surfaces.Any(x => x.Visible); }
			set
			{
				if (value == IsVisible)
				{
					return;
				}
				if (!Surfaces.Any())
				{
					if (value && _band != null)
					{
						CreateSurfaces();
					}
				}
				else
				{
					using (DocumentManager.Document.LockDocument())
					using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
					{
						foreach (var surface in Surfaces)
						{
							StrataManager.ToggleSurfaceVisibility(surface.SurfaceId, value, transaction);
							surface.Visible = value;
						}
						transaction.Commit();
					}
				}
				RaisePropertyChanged(nameof(IsVisible));
				RaisePropertyChanged(nameof(TopSurfaceName));
				RaisePropertyChanged(nameof(BaseSurfaceName));
				// A listing of this stratum's locations shows whether each is in the surfaces, so
				// it is read again.
				if (_band != null)
				{
					_changed(this);
				}
			}
		}

		/// <summary>
		/// The filter that finds the stratum's records: those whose band value is this type.
		/// </summary>
		public Filter GetFilter()
		{
			return new Filter(_band, Operator.Equals, Geology.TypePickList);
		}

		/// <summary>
		/// The stratum's surfaces with the point groups they are built from.
		/// </summary>
		public List<NameSurfaceGroup> GetSurfaceGroups()
		{
			var groups = new List<NameSurfaceGroup>();
			using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
			{
				foreach (var surface in Surfaces)
				{
					var metadata = StrataManager.GetStratumPointGroup(surface.SurfaceId, transaction);
					if (metadata != null)
					{
						groups.Add(new NameSurfaceGroup(metadata.GetName(), surface.SurfaceId, COGOPointsManager.GetPointGroupFromSettings(metadata, transaction).Id));
					}
				}
				transaction.Commit();
			}
			return groups;
		}

		private IEnumerable<ExistingStratumSurface> Surfaces
		{
			get { return new[] { _topSurface, _baseSurface }.Where(x => x != null && !x.SurfaceId.IsErased); }
		}

		private void CreateSurfaces()
		{
			var filter = GetFilter();
			foreach (bool isTop in new[] { true, false })
			{
				ObjectId surfaceId = StrataManager.CreateStrataSurface(isTop, filter, Geology.Type, null);
				if (!surfaceId.IsNull)
				{
					var surface = new ExistingStratumSurface
					{
						StratumId = new StratumSurfaceId { StratumId = Geology.TypePickList, IsTop = isTop },
						SurfaceId = surfaceId,
						SurfaceName = Surface.GetName(surfaceId),
						Visible = true
					};
					if (isTop)
					{
						_topSurface = surface;
					}
					else
					{
						_baseSurface = surface;
					}
				}
			}
		}
	}
}
