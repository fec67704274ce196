using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;

namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalHatches
{
	/// <summary>
	/// One layer of a hatch: its pattern, colour, angle and scale.
	/// </summary>
	public class GeotechnicalHatchComponentViewModel : HBViewModel
	{
		private readonly IGeotechnicalHatchValidation _validation;
		private string _error;

		public GeotechnicalHatchComponentViewModel(GeotechnicalHatchComponent source, IGeotechnicalHatchValidation validation)
		{
			Source = source;
			_validation = validation;
		}

		public GeotechnicalHatchComponent Source { get; }

		public bool HasChanges { get; private set; }

		public string HatchName
		{
			get { return Source.HatchName; }
			set
			{
				if (Source.HatchName != value)
				{
					Source.HatchName = value;
					Changed(nameof(HatchName));
				}
			}
		}

		public int HatchPatternType
		{
			get { return Source.HatchPatternType; }
			set
			{
				if (Source.HatchPatternType != value)
				{
					Source.HatchPatternType = value;
					Changed(nameof(HatchPatternType));
				}
			}
		}

		public int Colour
		{
			get { return Source.Colour; }
			set
			{
				if (Source.Colour != value)
				{
					Source.Colour = value;
					Changed(nameof(Colour));
				}
			}
		}

		public decimal Angle
		{
			get { return Source.Angle; }
			set
			{
				if (Source.Angle != value)
				{
					Source.Angle = value;
					Changed(nameof(Angle));
				}
			}
		}

		public decimal Scale
		{
			get { return Source.Scale; }
			set
			{
				if (Source.Scale != value)
				{
					Source.Scale = value;
					Changed(nameof(Scale));
				}
			}
		}

		/// <summary>
		/// Set by the hatch's validation; null when the component is valid.
		/// </summary>
		public string Error
		{
			get { return _error; }
			set { SetProperty(ref _error, value); }
		}

		/// <summary>
		/// The component has been stored: it is a stored row from now on, dated as the database
		/// dates it.
		/// </summary>
		internal void Saved(System.DateTime date)
		{
			Source.sysDate = date;
			HasChanges = false;
		}

		private void Changed(string propertyName)
		{
			HasChanges = true;
			RaisePropertyChanged(propertyName);
			_validation.Validate();
		}
	}
}
