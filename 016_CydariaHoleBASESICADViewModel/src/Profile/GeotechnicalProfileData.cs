using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Strata;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Profile
{
	public enum GeotechnicalProfileType
	{
		GroundSurface,
		Stratum,
		Surface
	}

	public enum SelectedOption
	{
		ByBuffer,
		FromDrawing
	}

	/// <summary>
	/// A ground surface, stratum or surface of the drawing that a profile view can show a profile
	/// of: a stratum by its top and base surfaces (and the hatch between them), a surface by its
	/// own profile.
	/// </summary>
	public class GeotechnicalProfileData : HBViewModel
	{
		private bool _isChecked;
		private bool _hatch;

		public GeotechnicalProfileData(Geology geology)
		{
			Type = GeotechnicalProfileType.Stratum;
			Name = geology.StratumName;
			Geology = geology;
			_hatch = geology.Hatch;
		}

		public GeotechnicalProfileData(GeotechnicalProfileType type, SelectedSurfaceProfile surface)
		{
			Type = type;
			Name = surface.SurfaceName;
			Surface = surface;
		}

		public GeotechnicalProfileType Type { get; private set; }

		public string Name { get; private set; }

		public Geology Geology { get; private set; }

		public SelectedSurfaceProfile Surface { get; private set; }

		public bool IsChecked
		{
			get { return _isChecked; }
			set { SetProperty(ref _isChecked, value); }
		}

		/// <summary>
		/// Only a stratum with both its surfaces has an area between them to hatch.
		/// </summary>
		public bool CanHatch
		{
			get { return Geology != null && Geology.TopSurface != null && Geology.BaseSurface != null; }
		}

		public bool Hatch
		{
			get { return _hatch; }
			set { SetProperty(ref _hatch, value); }
		}
	}
}
