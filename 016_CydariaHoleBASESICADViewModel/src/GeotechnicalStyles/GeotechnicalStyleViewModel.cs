using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HoleBASESI_CAD.Resources.UI.GeotechnicalStyle;

namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles
{
	/// <summary>
	/// Edits one style of a group. A change of location type validates the group again, which
	/// reports a type that more than one style uses.
	/// </summary>
	public class GeotechnicalStyleViewModel : HBViewModel, Telerik.Windows.Data.INotifyDataErrorInfo, IDisposable
	{
		private readonly GeotechnicalStyle _source;
		private readonly GeotechnicalStyleOptions _options;
		private IGeotechnicalStyleValidation _validation;
		private IEnumerable<string> _errors = Enumerable.Empty<string>();
		private bool _hasChanges;

		public GeotechnicalStyleViewModel(GeotechnicalStyle source, GeotechnicalStyleOptions options, IGeotechnicalStyleValidation validation, bool isDefault = false, bool isCloned = false)
		{
			_source = source;
			_options = options;
			_validation = validation;
			IsDefault = isDefault;
			// A cloned style is not stored yet, so it counts as changed from the start.
			_hasChanges = isCloned;
		}

		public event EventHandler<Telerik.Windows.Data.DataErrorsChangedEventArgs> ErrorsChanged;

		public GeotechnicalStyle Source
		{
			get { return _source; }
		}

		public GeotechnicalStyleOptions Options
		{
			get { return _options; }
		}

		public bool IsDefault { get; }

		public bool HasChanges
		{
			get { return _hasChanges; }
		}

		/// <summary>
		/// The location type the style applies to; the default style applies to every other type.
		/// </summary>
		public string Type
		{
			get { return IsDefault ? GeotechnicalStyleView.DefaultType : _source.Type; }
			set
			{
				if (!IsDefault && _source.Type != value)
				{
					_source.Type = value;
					Changed(nameof(Type));
					_validation.Validate();
				}
			}
		}

		public string PointStyle
		{
			get { return _source.PointStyle; }
			set
			{
				if (_source.PointStyle != value)
				{
					_source.PointStyle = value;
					Changed(nameof(PointStyle));
				}
			}
		}

		public string LabelStyle
		{
			get { return _source.LabelStyle; }
			set
			{
				if (_source.LabelStyle != value)
				{
					_source.LabelStyle = value;
					Changed(nameof(LabelStyle));
				}
			}
		}

		public StyleComponentViewModel StickStyle
		{
			get { return Find(_options.StickStyles, _source.StickStyle3d); }
			set
			{
				if (_source.StickStyle3d != value?.Id)
				{
					_source.StickStyle3d = value?.Id;
					Changed(nameof(StickStyle));
				}
			}
		}

		public StyleComponentViewModel StripStyle
		{
			get { return Find(_options.StripStyles, _source.StripStyle2d); }
			set
			{
				if (_source.StripStyle2d != value?.Id)
				{
					_source.StripStyle2d = value?.Id;
					Changed(nameof(StripStyle));
				}
			}
		}

		public StyleComponentViewModel PlanStripStyle
		{
			get { return Find(_options.PlanStripStyles, _source.PlanStripStyle2d); }
			set
			{
				if (_source.PlanStripStyle2d != value?.Id)
				{
					_source.PlanStripStyle2d = value?.Id;
					Changed(nameof(PlanStripStyle));
				}
			}
		}

		/// <summary>
		/// Set by the group's validation; empty when the style is valid.
		/// </summary>
		public IEnumerable<string> Errors
		{
			get { return _errors; }
			set
			{
				_errors = value ?? Enumerable.Empty<string>();
				RaisePropertyChanged(() => Errors);
				RaisePropertyChanged(() => HasErrors);
				ErrorsChanged?.Invoke(this, new Telerik.Windows.Data.DataErrorsChangedEventArgs(nameof(Type)));
			}
		}

		public bool HasErrors
		{
			get { return _errors.Any(); }
		}

		/// <summary>
		/// The style's errors all concern its location type.
		/// </summary>
		public IEnumerable GetErrors(string propertyName)
		{
			return string.IsNullOrEmpty(propertyName) || propertyName == nameof(Type) ? _errors : Enumerable.Empty<string>();
		}

		public void Dispose()
		{
			_validation = null;
		}

		/// <summary>
		/// The style has been stored: it is a stored row from now on, dated as the database dates it.
		/// </summary>
		internal void Saved(DateTime date)
		{
			_source.sysDate = date;
			_hasChanges = false;
		}

		private void Changed(string propertyName)
		{
			_hasChanges = true;
			RaisePropertyChanged(propertyName);
		}

		private static StyleComponentViewModel Find(IEnumerable<StyleComponentViewModel> components, Guid? id)
		{
			return id.HasValue && components != null ? components.FirstOrDefault(x => x.Id == id.Value) : null;
		}
	}
}
