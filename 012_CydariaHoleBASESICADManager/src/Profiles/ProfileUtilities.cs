/*
 * Sorts location ids by the strip style that should draw them, and defines the option, exception,
 * overrule and data types used to build geotechnical profile views. Both public GetTypedLocations
 * overloads turn a style component into two maps: style name to the location types it covers, and
 * template document to style names. The private overload then builds one database query per style
 * and runs all the queries in one call. ProfileViewOptions, StripsOptions and
 * StrataProfilesCreationOptions carry the settings for a profile view, its strips and its strata
 * profiles. ProfileViewOverrule passes each drawn profile view to ProfileManager.
 */
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Modelling;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Resources;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    public static class ProfileUtilities
    {
        /// <param name="documentNameToStyles"> Document name against the styles that are in the document<br/>
        /// The default style will always be the first in the dictionary<br/>
        /// The second element in the KeyValuePair is a hash set containing the style names (In case the document has multiple styles)<br/>
        /// </param>
        public static Dictionary<string, List<Guid>> GetTypedLocations(List<Guid> locationIds,
            PlanStrip2dComponent styleComponent, out Dictionary<string, HashSet<string>> documentNameToStyles)
        {
            // The default style's template document is entered first, holding the default style
            // name. When no default style is set, both the name and the template fall back to an
            // empty string.
            documentNameToStyles = new Dictionary<string, HashSet<string>>();
            var templateNameToTypes = new Dictionary<string, List<string>>();
            var defaultStyle = styleComponent.DefaultPlanStripStyle?.Name ?? string.Empty;
            templateNameToTypes.Add(defaultStyle, new List<string>());
            var defaultStyleTemplate = styleComponent.DefaultPlanStripStyle?.TemplateDocumentName ?? string.Empty;
            documentNameToStyles.Add(defaultStyleTemplate, new HashSet<string>());
            documentNameToStyles[defaultStyleTemplate].Add(defaultStyle);
            // Styles with a blank name, or with the default style's name, are skipped. Each other
            // style collects the location types (the dictionary keys) assigned to it, and every
            // such type is also added to the default style's list. For example, style A covering
            // "BH" and style B covering "TP" and "WS" give the default the list ["BH", "TP",
            // "WS"].
            foreach (var kvPair in styleComponent.PlanStripStyles)
            {
                if (!string.IsNullOrWhiteSpace(kvPair.Value.Name) && kvPair.Value.Name != defaultStyle)
                {
                    // Several type keys can share one style name, so the list is created once and
                    // then appended to.
                    if (!templateNameToTypes.TryGetValue(kvPair.Value.Name, out var styles))
                    {
                        templateNameToTypes[kvPair.Value.Name] = styles = new List<string>();
                    }
                    styles.Add(kvPair.Key);
                    templateNameToTypes[defaultStyle].Add(kvPair.Key);
                    // The document could contain multiple styles
                    if (!documentNameToStyles.ContainsKey(kvPair.Value.TemplateDocumentName))
                    {
                        documentNameToStyles[kvPair.Value.TemplateDocumentName] = new HashSet<string>();
                    }
                    // The HashSet keeps each style name only once per document, even when several
                    // types point to the same style.
                    documentNameToStyles[kvPair.Value.TemplateDocumentName].Add(kvPair.Value.Name);
                }
            }
            return GetTypedLocations(templateNameToTypes, defaultStyle, locationIds);
        }

        /// <summary>
        /// Follows the same steps as the PlanStrip2dComponent overload, but reads DefaultStripStyle
        /// and StripStyles instead.
        /// </summary>
        public static Dictionary<string, List<Guid>> GetTypedLocations(List<Guid> locationIds,
            Strip2dComponent styleComponent, out Dictionary<string, HashSet<string>> documentNameToStyles)
        {
            documentNameToStyles = new Dictionary<string, HashSet<string>>();
            var templateNameToTypes = new Dictionary<string, List<string>>();
            var defaultStyle = styleComponent.DefaultStripStyle?.Name ?? string.Empty;
            templateNameToTypes.Add(defaultStyle, new List<string>());
            var defaultStyleTemplate = styleComponent.DefaultStripStyle?.TemplateDocumentName ?? string.Empty;
            documentNameToStyles.Add(defaultStyleTemplate, new HashSet<string>());
            documentNameToStyles[defaultStyleTemplate].Add(defaultStyle);
            foreach (var kvPair in styleComponent.StripStyles)
            {
                if (!string.IsNullOrWhiteSpace(kvPair.Value.Name) && kvPair.Value.Name != defaultStyle)
                {
                    if (!templateNameToTypes.TryGetValue(kvPair.Value.Name, out var styles))
                    {
                        templateNameToTypes[kvPair.Value.Name] = styles = new List<string>();
                    }
                    styles.Add(kvPair.Key);
                    templateNameToTypes[defaultStyle].Add(kvPair.Key);
                    // The document could contain multiple styles
                    if (!documentNameToStyles.ContainsKey(kvPair.Value.TemplateDocumentName))
                    {
                        documentNameToStyles[kvPair.Value.TemplateDocumentName] = new HashSet<string>();
                    }
                    documentNameToStyles[kvPair.Value.TemplateDocumentName].Add(kvPair.Value.Name);
                }
            }
            return GetTypedLocations(templateNameToTypes, defaultStyle, locationIds);
        }

        /// <summary>
        /// Builds one query per entry of templateNameToTypes and returns the location ids each
        /// query finds, keyed by style name.
        /// </summary>
        private static Dictionary<string, List<Guid>> GetTypedLocations(
            Dictionary<string, List<string>> templateNameToTypes, string defaultStyle, List<Guid> locationIds)
        {
            var typeToLocations = new Dictionary<string, List<Guid>>();
            var typeDef = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, ModelNames.Location.TYPE);
            var idDef = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
            // styleNames records the order of the keys, so each result list can be matched back to
            // its style by position.
            var styleNames = new List<string>(templateNameToTypes.Count);
            var sqlCriterias = new List<SQLCriteria>(templateNameToTypes.Count);
            foreach (var kvPair in templateNameToTypes)
            {
                //Build a filter to match up locations to styles (LocationType -> In -> Style Names)
                var searchDefinition = new SearchDefinition(typeDef) { FilterGroup = new FilterGroup() };
                // The default style's list holds every type claimed by another style, so NotIn
                // gives it the locations whose type is not in that list. Every other style uses In
                // over its own types.
                var @operator = kvPair.Key == defaultStyle ? Operator.NotIn : Operator.In;
                searchDefinition.FilterGroup.Filters.Add(new Filter(typeDef, @operator, kvPair.Value));
                // Every query is also limited to the given locationIds, so ids outside that list
                // never appear in any result.
                searchDefinition.FilterGroup.Filters.Add(new Filter(idDef, Operator.In, locationIds));
                var criteria = new Criteria(searchDefinition)
                {
                    TreatPickListAs = TreatPickListAs.Value,
                    IncludeDataCriteria = true,
                    IncludeGroupCount = false,
                    IncludeFilteredCountCriteria = false,
                    IncludeMainEntityId = true,
                    IncludeTotalCountCriteria = false
                };
                var result = ServiceLocator.Manager.Model.Build(criteria);
                // Each query is set to return Guid values, which the loop below casts back to
                // IList<Guid>.
                result.DataCriteria.ReturnType = typeof(Guid);
                sqlCriterias.Add(result.DataCriteria);
                styleNames.Add(kvPair.Key);
            }

            // All the queries are sent in one call. Result i is read as the list for
            // styleNames[i].
            IList locations = ServiceLocator.DirectSQLManager.List(sqlCriterias.ToArray());
            for (var index = 0; index < styleNames.Count; index++)
            {
                var styleName = styleNames[index];
                var resultLocation = (IList<Guid>)locations[index];
                typeToLocations[styleName] = resultLocation.ToList();// Pretty much readonly but allow us to remove locations from the list.
            }
            return typeToLocations;
        }
    }

    /// <summary>
    /// Holds the state of one profile view while it is created or edited: its ids and names, styles
    /// and band sets, the previous, new and selected geotechnical profiles, and the strips options.
    /// Only CheckedGeotechnicalSurfaces starts non-null; the other object members stay null until
    /// assigned.
    /// </summary>
    public class ProfileViewOptions
    {
        private List<CrossSection> _crossSections;
        private List<SurfaceProfile> _surfaceProfiles;
        private GeotechnicalProfiles _previousProfiles;
        private GeotechnicalProfiles _newProfiles;
        private GeotechnicalProfiles _selectedProfiles;

        public bool IsHBSIProfileView { get; set; }

        public bool IsEditable { get; set; }

        public double? Version { get; set; }
        public bool Modifying { get; set; }

        public Autodesk.AutoCAD.DatabaseServices.ObjectId ProfileViewId { get; set; }
        public string ProfileViewName { get; set; }
        public ObjectIdToName Alignment { get; set; }
        public bool HasLockedStrips { get; set; }
        public ObjectIdToName ProfileViewStyle { get; set; }
        public ObjectIdToName ProfileViewBandSet { get; set; }
        public Autodesk.AutoCAD.DatabaseServices.ObjectId PreviousProfileViewBandSet { get; set; }

        private SelectedGeotechnicalProfiles _checkedGeotechnicalSurfaces = new SelectedGeotechnicalProfiles();
        public SelectedGeotechnicalProfiles CheckedGeotechnicalSurfaces
        {
            get => _checkedGeotechnicalSurfaces;
            set => _checkedGeotechnicalSurfaces = value;
        }

        public List<CrossSection> CrossSections
        {
            get => _crossSections;
            set => _crossSections = value;
        }

        public List<SurfaceProfile> SurfaceProfiles
        {
            get => _surfaceProfiles;
            set => _surfaceProfiles = value;
        }
        public GeotechnicalProfiles PreviousProfiles
        {
            get => _previousProfiles;
            set => _previousProfiles = value;
        }

        public GeotechnicalProfiles NewProfiles
        {
            get => _newProfiles;
            set => _newProfiles = value;
        }

        public GeotechnicalProfiles SelectedProfiles
        {
            get => _selectedProfiles;
            set => _selectedProfiles = value;
        }

        public StripsOptions StripsOptions { get; set; }

        /// <summary>
        /// Collects the profile ids of the new ground surface, each stratum's top and base, and
        /// each surface profile. The set drops repeats, so an id shared by two entries appears
        /// once. A null NewProfiles gives an empty set.
        /// </summary>
        public HashSet<Autodesk.AutoCAD.DatabaseServices.ObjectId> GetAllNewProfiles()
        {
            var hashset = new HashSet<Autodesk.AutoCAD.DatabaseServices.ObjectId>();
            if (_newProfiles != null)
            {
                if (_newProfiles.GroundSurface != null)
                {
                    hashset.Add(_newProfiles.GroundSurface.ProfileId);
                }
                if (_newProfiles.StrataProfiles?.Count > 0)
                {
                    foreach (var profile in _newProfiles.StrataProfiles)
                    {
                        hashset.Add(profile.TopProfileId);
                        hashset.Add(profile.BaseProfileId);
                    }
                }
                if (_newProfiles.SurfaceProfiles?.Count > 0)
                {
                    foreach (var profile in _newProfiles.SurfaceProfiles)
                    {
                        hashset.Add(profile.ProfileId);
                    }
                }
            }
            return hashset;
        }
    }
    /// <summary>
    /// Options for creating the strata profiles on the profileview
    /// </summary>
    public class StrataProfilesCreationOptions
    {
        public Autodesk.AutoCAD.DatabaseServices.ObjectId AlignmentId { get; set; }
        public string AlignmentName { get; set; }
        public Autodesk.AutoCAD.DatabaseServices.ObjectId LayerId { get; set; }
        public Autodesk.AutoCAD.DatabaseServices.ObjectId StyleId { get; set; }
        public Autodesk.AutoCAD.DatabaseServices.ObjectId LabelSetId { get; set; }

        public HashSet<string> ExistingProfileNames { get; set; }

        public StrataProfilesCreationOptions() { }

        /// <summary>
        /// Copies each member. ExistingProfileNames is shared by reference, so names added through
        /// the copy are also seen by the source.
        /// </summary>
        public StrataProfilesCreationOptions(StrataProfilesCreationOptions options)
        {
            AlignmentId = options.AlignmentId;
            AlignmentName = options.AlignmentName;
            LayerId = options.LayerId;
            StyleId = options.StyleId;
            LabelSetId = options.LabelSetId;
            ExistingProfileNames = options.ExistingProfileNames;
        }

    }

    public class ProfileViewException : HolebaseSI.Manager.Common.Exceptions.HBBaseException
    {
        private ErrorType _error;
        public ErrorType Error => _error;

        /// <summary>
        /// Every construction writes the error type and message to the log, even if the exception
        /// is never thrown.
        /// </summary>
        public ProfileViewException(ErrorType error, string message)
            : base(message)
        {
            _error = error;
            HolebaseSI.Manager.Common.Logging.Log.Error($"Error: {_error} - {message}");
        }

        public enum ErrorType
        {
            BandSetImport,
        }
    }

    public class StripsOptions
    {
        /// <summary>
        /// Holds the serialised form until SearchDefinition is first read.
        /// </summary>
        private string _serialisedSearchDefinition;
        private Cydaria.HolebaseSI.Model.Common.Searching.SearchDefinition _searchDefinition;

        public HolebaseSI.Model.Common.Searching.SearchDefinition SearchDefinition
        {
            get
            {
                // Deserialises only while no definition is held. Once a definition has been set or
                // cached, a later serialised string is ignored.
                if (_searchDefinition == null && !string.IsNullOrWhiteSpace(_serialisedSearchDefinition))
                {
                    try
                    {
                        _searchDefinition = HoleBASESI_CAD.Manager.Serialisation.DataContractSerialisation
                            .GetObjectFromString<Cydaria.HolebaseSI.Model.Common.Searching.SearchDefinition>(
                                _serialisedSearchDefinition);
                    }
                    catch
                    {
                        HolebaseSI.Manager.Common.Logging.Log.Error(
                            "[ProfileView] Failed to deserialise Search Definition");
                        // Clearing the string after a failure stops later reads from retrying, so
                        // the getter returns null until a definition or a new string is supplied.
                        _serialisedSearchDefinition = null;

                    }
                }

                return _searchDefinition;
            }

            // Assigning replaces the cached definition directly and bypasses the serialised
            // string.
            set => _searchDefinition = value;
        }

        public void SetSerialisedSearchDefinition(string serialisedSearchDefinition)
        {
            _serialisedSearchDefinition = serialisedSearchDefinition;
        }
        
        public Guid? StripsStyle { get; set; }
        public List<Autodesk.AutoCAD.DatabaseServices.ObjectId> OriginalLocations { get; set; }

        public List<Autodesk.AutoCAD.DatabaseServices.ObjectId> StripsComponents { get; set; }
        public bool Dynamic { get; set; }
        public double? Buffer { get; set; }
        public bool ShowBuffer { get; set; }

        /// <summary>
        /// Create a filter for ids
        /// </summary>
        public static Filter GetIdsFilter(HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition propertyDefinition, 
            Guid[] ids)
        {
            // When no ids are given, the filter falls back to an Equals filter on null, which
            // matches no id, instead of an In filter on an empty list.
            if (ids == null || ids.Length == 0)
            {
                return new Filter(propertyDefinition, Operator.Equals, null);
            }
            return new Filter(propertyDefinition, Operator.In, ids);

        }
    }

    public class ProfileViewOverrule : DrawableOverrule
    {
        public ProfileViewOverrule()
        {
            // This filter makes the overrule apply only to objects whose extension dictionary
            // holds this entry.
            SetExtensionDictionaryEntryFilter("CYTEZA_HBSI_ProfileView");
        }

        public override bool IsApplicable(Autodesk.AutoCAD.Runtime.RXObject overruledSubject)
        {
            return base.IsApplicable(overruledSubject);
        }

        public override int SetAttributes(Drawable drawable, DrawableTraits traits)
        {
            return base.SetAttributes(drawable, traits);
        }

        public override bool WorldDraw(Drawable drawable, WorldDraw wd)
        {
            // A drawable is reported only when it has a database id, a document exists and no
            // section is being edited. The drawing itself is always left to the base class.
            if (drawable.Id != Autodesk.AutoCAD.DatabaseServices.ObjectId.Null && Document.DocumentManager.Document != null &&
                !Document.DocumentManager.IsSectionInEditMode)
            {
                ProfileManager.SetProfileViewId(drawable as Autodesk.Civil.DatabaseServices.ProfileView);
            }
            return base.WorldDraw(drawable, wd);
        }
    }

    /// <summary>
    /// Pairs a top profile and a base profile with a shape style name. The values cannot change
    /// after construction.
    /// </summary>
    public class CrossSection
    {
        public Autodesk.AutoCAD.DatabaseServices.ObjectId TopProfile { get; private set; }

        public Autodesk.AutoCAD.DatabaseServices.ObjectId BaseProfile { get; private set; }

        public string ShapeStyle { get; private set; }

        public CrossSection(Autodesk.AutoCAD.DatabaseServices.ObjectId topProfile,
            Autodesk.AutoCAD.DatabaseServices.ObjectId baseProfile,
            string shapeStyle)
        {
            TopProfile = topProfile;
            BaseProfile = baseProfile;
            ShapeStyle = shapeStyle;
        }
    }
}
