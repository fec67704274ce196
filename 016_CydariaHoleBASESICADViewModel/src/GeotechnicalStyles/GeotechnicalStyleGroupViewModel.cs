/*
 * A view model for editing one group of geotechnical styles. It wraps a GeotechnicalStyleGroup and
 * holds one GeotechnicalStyleViewModel per style, and both public constructors put the default
 * style first. Edits to the group set a group-level change flag, while each style tracks its own
 * changes. GetNewGroup or GetUpdates packs the result into GeotechnicalStyleChanges, and Saved
 * then marks everything as stored. The nested validator flags styles that share a Type. Its
 * messages and the group validator's messages are merged by SetErrors into Errors, which raises
 * ErrorsChanged.
 */
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HoleBASESI_CAD.Resources.UI.GeotechnicalStyle;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles
{
  public class GeotechnicalStyleGroupViewModel
    : HBViewModel,
      Telerik.Windows.Data.INotifyDataErrorInfo,
      IDisposable
  {
    private GeotechnicalStyleOptions _options;
    /// <summary>
    /// Built by the private constructor over this same collection instance, so it sees styles as
    /// they are added or removed.
    /// </summary>
    private IGeotechnicalStyleValidation _geotechnicalStyleValidation;
    /// <summary>
    /// Injected from outside and run only when Name changes.
    /// </summary>
    private IGeotechnicalStyleValidation _geotechnicalStyleGroupValidation;
    private GeotechnicalStyleGroup _source;

    public event EventHandler<Telerik.Windows.Data.DataErrorsChangedEventArgs>
      ErrorsChanged;

    public GeotechnicalStyleGroup Source
    {
      get
      {
        return _source;
      }
    }

    /// <summary>
    /// Holds only styles that already have a sysDate, because a style that was never stored is
    /// simply dropped. Saved empties it.
    /// </summary>
    private List<GeotechnicalStyle> _removedStyles = new List<GeotechnicalStyle>();

    public bool Current { get; set; }

    private string _createdBy;
    public string CreatedBy
    {
      get
      {
        return _createdBy;
      }
      set
      {
        if (_createdBy != value)
        {
          _createdBy = value;
          RaisePropertyChanged(() => CreatedBy);
        }
      }
    }

    private DateTime _createdOn;
    public DateTime CreatedOn
    {
      get
      {
        return _createdOn;
      }
      set
      {
        if (_createdOn != value)
        {
          _createdOn = value;
          RaisePropertyChanged(() => CreatedOn);
        }
      }
    }

    private string _modifiedBy;
    public string ModifiedBy
    {
      get
      {
        return _modifiedBy;
      }
      set
      {
        if (_modifiedBy != value)
        {
          _modifiedBy = value;
          RaisePropertyChanged(() => ModifiedBy);
        }
      }
    }

    private DateTime? _modifiedOn;
    /// <summary>
    /// Stays null when the group has no sysDate, or when its sysDate equals CreatedOn.
    /// </summary>
    public DateTime? ModifiedOn
    {
      get
      {
        return _modifiedOn;
      }
      set
      {
        if (_modifiedOn != value)
        {
          _modifiedOn = value;
          RaisePropertyChanged(() => ModifiedOn);
        }
      }
    }

    /// <summary>
    /// Set to true for a brand-new group, and taken from the audit's IsEditable for a stored one.
    /// </summary>
    public bool CanEdit { get; set; }

    /// <summary>
    /// Writes straight through to the source entity, marks the group changed and reruns the
    /// injected group validator.
    /// </summary>
    public string Name
    {
      get
      {
        return _source.Name;
      }
      set
      {
        if (_source.Name != value)
        {
          _source.Name = value;
          _hasChanges = true;
          RaisePropertyChanged(() => Name);
          Validate();
        }
      }
    }

    public bool IsProtected
    {
      get
      {
        return _source.IsProtected;
      }
      set
      {
        if (_source.IsProtected != value)
        {
          _source.IsProtected = value;
          _hasChanges = true;
          RaisePropertyChanged(() => IsProtected);
        }
      }
    }

    private ObservableCollection<GeotechnicalStyleViewModel> _geotechnicalStyles
      = new ObservableCollection<GeotechnicalStyleViewModel>();

    public ObservableCollection<GeotechnicalStyleViewModel> GeotechnicalStyles
    {
      get
      {
        return _geotechnicalStyles;
      }
      set
      {
        if (_geotechnicalStyles != value)
        {
          _geotechnicalStyles = value;
          RaisePropertyChanged(() => GeotechnicalStyles);
        }
      }
    }

    private GeotechnicalStyleViewModel _selectedGeotechnicalStyle;
    /// <summary>
    /// Keeps HasSelection in step, and CanRemoveStyle reads HasSelection.
    /// </summary>
    public GeotechnicalStyleViewModel SelectedGeotechnicalStyle
    {
      get
      {
        return _selectedGeotechnicalStyle;
      }
      set
      {
        if (_selectedGeotechnicalStyle != value)
        {
          _selectedGeotechnicalStyle = value;
          RaisePropertyChanged(() => SelectedGeotechnicalStyle);
          HasSelection = _selectedGeotechnicalStyle != null;
        }
      }
    }

    private bool _hasSelection;
    public bool HasSelection
    {
      get
      {
        return _hasSelection;
      }
      set
      {
        if (_hasSelection != value)
        {
          _hasSelection = value;
          RaisePropertyChanged(() => HasSelection);
        }
      }
    }

    private IEnumerable<string> _styleErrors;
    /// <summary>
    /// The setter compares references, so a fresh list always triggers SetErrors. Assigning
    /// Enumerable.Empty&lt;string&gt;() twice in a row does not, because that is one cached
    /// instance.
    /// </summary>
    public IEnumerable<string> StyleErrors
    {
      get
      {
        return _styleErrors;
      }
      set
      {
        if (_styleErrors != value)
        {
          _styleErrors = value;
          SetErrors();
        }
      }
    }

    private IEnumerable<string> _groupErrors;
    public IEnumerable<string> GroupErrors
    {
      get
      {
        return _groupErrors;
      }
      set
      {
        if (_groupErrors != value)
        {
          _groupErrors = value;
          SetErrors();
        }
      }
    }

    private IEnumerable<string> _errors;
    /// <summary>
    /// HasErrors is recomputed on every set, so the value must not be null; SetErrors always passes
    /// a list.
    /// </summary>
    public IEnumerable<string> Errors
    {
      get
      {
        return _errors;
      }
      set
      {
        _errors = value;
        RaisePropertyChanged(() => Errors);
        HasErrors = value.Any();
      }
    }

    private bool _hasErrors;
    /// <summary>
    /// Every set raises ErrorsChanged, even when the value is unchanged.
    /// </summary>
    public bool HasErrors
    {
      get
      {
        return _hasErrors;
      }
      private set
      {
        _hasErrors = value;
        OnErrorsChanged();
      }
    }

    private bool _hasChanges;
    /// <summary>
    /// Covers only group-level edits and removals. Style edits live in each style's HasChanges.
    /// </summary>
    public bool HasChanges
    {
      get
      {
        return _hasChanges;
      }
    }

    private RelayCommand _addStyleCommand;
    public RelayCommand AddStyleCommand
    {
      get
      {
        return _addStyleCommand
          ?? (_addStyleCommand = new RelayCommand(
            () => { AddStyle(); }));
      }
    }

    private RelayCommand _removeStyleCommand;
    /// <summary>
    /// The can-execute check blocks removal when nothing is selected or when the selection is the
    /// default style.
    /// </summary>
    public RelayCommand RemoveStyleCommand
    {
      get
      {
        return _removeStyleCommand
          ?? (_removeStyleCommand = new RelayCommand(
            () => { RemoveStyle(); },
            () => { return CanRemoveStyle(); }));
      }
    }

    /// <summary>
    /// Shared by both public constructors and runs before _source is assigned. A null createdBy
    /// leaves CreatedBy null.
    /// </summary>
    private GeotechnicalStyleGroupViewModel(GeotechnicalStyleOptions options, IGeotechnicalStyleValidation geotechnicalStyleGroupValidation, AuthUserBasicDetails createdBy)
    {
      _options = options;
      _geotechnicalStyleValidation = new GeotechnicalStyleValidation(_geotechnicalStyles, this);
      _geotechnicalStyleGroupValidation = geotechnicalStyleGroupValidation;

      if (createdBy != null)
        CreatedBy = $"{createdBy.FirstName} {createdBy.Surname}";
    }

    /// <summary>
    /// Creates a new group entity holding a single default style. No validation runs here, since a
    /// single style cannot duplicate a Type.
    /// </summary>
    public GeotechnicalStyleGroupViewModel(string name, GeotechnicalStyleOptions options, IGeotechnicalStyleValidation geotechnicalStyleGroupValidation,
      AuthUserBasicDetails createdBy) :
      this(options, geotechnicalStyleGroupValidation, createdBy)
    {
      CanEdit = true;

      _source = new GeotechnicalStyleGroup()
      {
        Name = name
      };

      // The style is linked to the group through the group's Id, and the group then points at this
      // style as its default.
      var geotechnicalStyle = new GeotechnicalStyle()
      {
        uui_GeotechnicalStyleGroup = _source.Id
      };

      _source.uui_DefaultStyle = geotechnicalStyle.Id;
      GeotechnicalStyles.Add(new GeotechnicalStyleViewModel(geotechnicalStyle, options, _geotechnicalStyleValidation, true));
    }

    /// <summary>
    /// Wraps a stored group. The styleAudit argument must not be null, because the constructor
    /// chain already reads CreatedBy from it.
    /// </summary>
    public GeotechnicalStyleGroupViewModel(GeotechnicalStyleGroup styleGroup, GeotechnicalStyleOptions options, IGeotechnicalStyleValidation geotechnicalStyleGroupValidation,
      GeotechnicalStyleAudit styleAudit, bool isCloned = false) :
      this(options, geotechnicalStyleGroupValidation, styleAudit.CreatedBy)
    {
      _source = styleGroup;
      Current = styleAudit.IsCurrent;
      if (styleGroup.sysDate.HasValue)
      {
        // For example, if sysDate equals CreatedOn the group counts as never modified, and
        // ModifiedOn and ModifiedBy stay unset.
        if (styleGroup.sysDate.Value != styleGroup.CreatedOn)
        {
          ModifiedOn = styleGroup.sysDate.Value;
          if (styleAudit.ModifiedBy != null)
            ModifiedBy = $"{styleAudit.ModifiedBy.FirstName} {styleAudit.ModifiedBy.Surname}";
        }
      }
      CreatedOn = styleGroup.CreatedOn;
      CanEdit = styleAudit.IsEditable;
      
      // The default style is added first, then every entry of Styles, and each one receives the
      // isCloned flag.
      GeotechnicalStyles.Add(new GeotechnicalStyleViewModel(_source.DefaultStyle, options, _geotechnicalStyleValidation, true, isCloned));

      if (_source.Styles != null)
      {
        foreach (var style in _source.Styles)
        {
          GeotechnicalStyles.Add(new GeotechnicalStyleViewModel(style, options, _geotechnicalStyleValidation, isCloned: isCloned));
        }
      }

      // Runs the duplicate-Type check once so that loaded styles show their errors straight away.
      // Only the style validator runs here, not the group validator.
      _geotechnicalStyleValidation.Validate();
    }

    /// <summary>
    /// Checks style-level flags only, so a renamed group or a removed style does not count here,
    /// unlike in GetUpdates.
    /// </summary>
    public bool IsChanged()
    {
      foreach(var style in _geotechnicalStyles)
      {
        if (style.HasChanges)
          return true;
      }

      return false;
    }

    /// <summary>
    /// Errors for the whole object come back for a null, empty or whitespace name, and any named
    /// property gets an empty list. The result is null until errors have been merged once, as for a
    /// new group before any validation.
    /// </summary>
    public IEnumerable GetErrors(string propertyName)
    {
      if (string.IsNullOrWhiteSpace(propertyName))
        return _errors;
      return Enumerable.Empty<string>();
    }

    /// <summary>
    /// Includes every style, the default among them, with no change filter, because none of them is
    /// stored yet.
    /// </summary>
    public GeotechnicalStyleChanges GetNewGroup()
    {
      var styles = new List<GeotechnicalStyle>();
      foreach(var geotechnicalStyle in _geotechnicalStyles)
      {
        styles.Add(geotechnicalStyle.Source);
      }

      return new GeotechnicalStyleChanges(_source)
      {
        NewGeotechnicalStyles = styles
      };
    }

    /// <summary>
    /// Returns null when neither the group nor any style changed. A changed style counts as new
    /// when it has no sysDate and as updated otherwise. For example, if the user adds one style and
    /// edits the stored default, NewGeotechnicalStyles holds the added style and
    /// UpdatedGeotechnicalStyles holds the default. The removed list is passed by reference, so the
    /// Saved call later empties that list inside the returned object too.
    /// </summary>
    public GeotechnicalStyleChanges GetUpdates()
    {
      GeotechnicalStyleChanges updates = null;
      var newStyles = new List<GeotechnicalStyle>();
      var updatedStyles = new List<GeotechnicalStyle>();
      var changeDetected = HasChanges;

      foreach (var geotechnicalStyle in _geotechnicalStyles)
      {
        if (geotechnicalStyle.HasChanges)
        {
          changeDetected = true;

          if (!geotechnicalStyle.Source.sysDate.HasValue)
          {
            newStyles.Add(geotechnicalStyle.Source);
          }
          else
          {
            updatedStyles.Add(geotechnicalStyle.Source);
          }
        }
      }

      if (changeDetected)
      {
        updates = new GeotechnicalStyleChanges(_source)
        {
          NewGeotechnicalStyles = newStyles,
          UpdatedGeotechnicalStyles = updatedStyles,
          RemovedGeotechnicalStyles = _removedStyles
        };
      }

      return updates;
    }

    /// <summary>
    /// The group's changes have been stored: the group and the styles written with it are stored
    /// rows from now on, dated as the database dates them, and nothing is left to save.
    /// </summary>
    internal void Saved()
    {
      // isNew is read before sysDate is stamped. For a new group every style is marked saved,
      // matching GetNewGroup, which sends them all. For an existing group only the changed styles
      // are marked.
      var isNew = !_source.sysDate.HasValue;
      var date = DateTime.Now;
      _source.sysDate = date;
      foreach (var geotechnicalStyle in _geotechnicalStyles.Where(x => isNew || x.HasChanges))
      {
        geotechnicalStyle.Saved(date);
      }
      _removedStyles.Clear();
      _hasChanges = false;
    }

    /// <summary>
    /// The style is appended as non-default. Validation reruns because its Type may match an
    /// existing style.
    /// </summary>
    private void AddStyle()
    {
      var geotechnicalStyle = new GeotechnicalStyle()
      {
        uui_GeotechnicalStyleGroup = _source.Id
      };

      _hasChanges = true;
      GeotechnicalStyles.Add(new GeotechnicalStyleViewModel(geotechnicalStyle, _options, _geotechnicalStyleValidation));
      _geotechnicalStyleValidation.Validate();
    }

    private bool CanRemoveStyle()
    {
      return HasSelection && !_selectedGeotechnicalStyle.IsDefault;
    }

    /// <summary>
    /// The style is disposed before it leaves the collection. Revalidating clears the error from
    /// the remaining style when this removal breaks up a duplicate pair.
    /// </summary>
    private void RemoveStyle()
    {
      if (_selectedGeotechnicalStyle.Source.sysDate.HasValue)
      {
        _removedStyles.Add(_selectedGeotechnicalStyle.Source);
        _hasChanges = true;
      }

      _selectedGeotechnicalStyle.Dispose();
      GeotechnicalStyles.Remove(_selectedGeotechnicalStyle);

      _geotechnicalStyleValidation.Validate();
    }

    /// <summary>
    /// Group messages come first, then style messages. A new list is always assigned, so Errors and
    /// ErrorsChanged fire on every call.
    /// </summary>
    private void SetErrors()
    {
      var errors = new List<string>();

      if (_groupErrors != null && _groupErrors.Count() > 0)
      {
        errors.AddRange(_groupErrors);
      }

      if (_styleErrors != null && _styleErrors.Count() > 0)
      {
        errors.AddRange(_styleErrors);
      }

      this.Errors = errors;
    }

    private class GeotechnicalStyleValidation : IGeotechnicalStyleValidation
    {
      private IEnumerable<GeotechnicalStyleViewModel> _styles;
      private GeotechnicalStyleGroupViewModel _group;

      public GeotechnicalStyleValidation(IEnumerable<GeotechnicalStyleViewModel> styles, GeotechnicalStyleGroupViewModel group)
      {
        _styles = styles;
        _group = group;
      }

      /// <summary>
      /// Validation runs in two passes. The first finds repeated Types, and the second flags every
      /// style with such a Type, not just the later ones. For example, with Types A, B, A the third
      /// Add fails, so knownDuplicates holds A. Both A styles then receive the shared message list,
      /// and the group gets two messages, one for each A style.
      /// </summary>
      public void Validate()
      {
        var groupErrors = new List<string>();
        var errors = new List<string>();
        errors.Add(GeotechnicalStyleView.DuplicateLocationTypeMessage);

        var hashSet = new HashSet<string>();
        var knownDuplicates = new List<string>();
        foreach(var style in _styles)
        {
          if (!hashSet.Add(style.Type))
          {
            knownDuplicates.Add(style.Type);
          }
        }

        foreach (var style in _styles)
        {
          if (knownDuplicates.Contains(style.Type))
          {
            style.Errors = errors;
            groupErrors.Add(string.Format(GeotechnicalStyleView.DuplicateLocationTypeGroupMessage, style.Type));
          }
          else
          {
            style.Errors = Enumerable.Empty<string>();
          }
        }

        _group.StyleErrors = groupErrors.Count > 0 ? groupErrors : Enumerable.Empty<string>();
      }
    }

    private void Validate()
    {
      _geotechnicalStyleGroupValidation.Validate();
    }

    /// <summary>
    /// Walks backwards, disposing each style and nulling its slot in place. The collection keeps
    /// its count but holds only nulls afterwards.
    /// </summary>
    public void Dispose()
    {
      for (var i = _geotechnicalStyles.Count - 1; i >= 0; i--)
      {
        _geotechnicalStyles[i].Dispose();
        _geotechnicalStyles[i] = null;
      }

    }

    /// <summary>
    /// An empty property name signals errors for the whole object, which matches what GetErrors
    /// answers.
    /// </summary>
    protected virtual void OnErrorsChanged()
    {
      var handler = ErrorsChanged;
      if (handler != null)
      {
        handler(this, new Telerik.Windows.Data.DataErrorsChangedEventArgs(string.Empty));
      }
    }
  }
}
