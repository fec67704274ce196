/*
 * Caches settings and style components per document, reading each from the drawing on first access
 * and letting callers drop it with a Reset method so the next access reads it again. Location
 * groups are read as soon as an instance is built, and their filter group is built from them on
 * demand. A style component that throws while loading is replaced by a default object after the
 * error is logged; layer naming settings stay null instead. Reset clears every cached value and
 * the colour counter, which is static and so shared by all instances.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers;
using Cydaria.HoleBASESI_CAD.Manager.Modelling.EditCrossSection;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HoleBASESI_CAD.Resources;


namespace Cydaria.HoleBASESI_CAD.Manager.Document
{
    public class DocumentState
    {
        #region Private variables

        /// <summary>
        /// Static, so every DocumentState shares one counter; -1 means the next GetColour call
        /// returns 0.
        /// </summary>
        private static short _acadColorCounter = -1;
        private Stick3dComponent _stick3dComponent;
        private PlanStrip2dComponent _planStrip2dComponent;
        private PlanPoint2dComponent _planPointComponent;
        /// <summary>
        /// Null means not loaded yet; SetLayerNamingSettings can also fill it directly without
        /// reading the drawing.
        /// </summary>
        private LayerNamingSettings _layerNamingSettings = null;

        #endregion
       
        #region Public properties
        public List<Guid> SelectedLocationGroups
        {
            get { return _selectedLocationGroups; }
        }

        public FilterGroup SelectedLocationGroupsFilter
        {
            get
            {
                // Built only when no cached filter exists and at least one group is selected; with
                // no selected groups the getter returns null.
                if (this._selectedLocationGroupsFilter == null &&
                    _selectedLocationGroups != null && this._selectedLocationGroups.Count > 0)
                {
                    //Build this on the fly.
                    PropertyDefinition metaDataGroupId = ServiceLocator.CPM.Model
                         .GetProperty(
                             "LocationGroup",
                             "Id");

                    // An OR group with one Contains filter per selected group id on the
                    // LocationGroup Id property, so an item in any selected group passes. It stays
                    // cached until ResetLocationGroups clears it.
                    this._selectedLocationGroupsFilter = new FilterGroup();
                    this._selectedLocationGroupsFilter.Or = true;
                    foreach (var selectedLocationGroup in _selectedLocationGroups)
                    {
                        this._selectedLocationGroupsFilter.Filters.Add(new Filter(metaDataGroupId, Operator.Contains, selectedLocationGroup));
                    }
                }

                return this._selectedLocationGroupsFilter;
            }
        }

        public bool? IncludeBottomStrata
        {
            get
            {
                // Only a non-null value stays cached; if GetStrataBaseOption returns null, the
                // drawing is read again on the next access. LockPlanStrips works the same way.
                if (!this._includeBottomStrata.HasValue)
                {
                    this._includeBottomStrata = DocumentManager.GetStrataBaseOption();
                }
                return this._includeBottomStrata;
            }
        }

        public bool? LockPlanStrips
        {
            get
            {
                if (!this._lockPlanStrips.HasValue)
                {
                    this._lockPlanStrips = DocumentManager.GetPlanStripsLock();
                }
                return this._lockPlanStrips;
            }
        }

        /// <summary>
        /// The edit state 
        /// </summary>
        public bool SectionInEditMode
        {
            get { return _sectionInEditMode;  }
            set { _sectionInEditMode = value; }
        }

        /// <summary>
        /// Show/Hide the line weight for profile strips
        /// </summary>
        public bool? LineWeight
        {
            get { return _lineWeight; }
            set { _lineWeight = value; }
        }

        /// <summary>
        /// This is the original view direction of the view under which the section has been drawn.
        /// It is needed so we can scale in the right direction.
        /// </summary>
        public Vector3d? ProfileStripsViewDirection { get; set; }

        /// <summary>
        /// Gets the EditCrossSectionSettings from the Document State. 
        /// If the EdidCrossSectionSettings is not in the Document State then they will be retrieved from the Drawing and cached.
        /// </summary>
        public EditCrossSectionSettings EditCrossSectionSettings
        {
            get
            {
                // A null result from the manager is not kept, so the next access asks again.
                if (_editCrossSectionSettings == null)
                {
                    var settings = new EditCrossSectionSettingsManager().GetEditCrossSectionSettings();
                    _editCrossSectionSettings = settings;
                }
                return _editCrossSectionSettings;
            }

        }

        public double? HatchScalingFactor { 
            get 
            {
                // A drawing with no factor gives 1.0, which is then cached. Unlike
                // IncludeBottomStrata, the drawing is read at most once per reset, and this getter
                // never returns null.
                if (!this._hatchScalingFactor.HasValue)
                {
                    this._hatchScalingFactor = DocumentManager.GetHatchScalingFactor();
                    if (!this._hatchScalingFactor.HasValue)
                    {
                        this._hatchScalingFactor = 1.0;
                    }
                }
                return this._hatchScalingFactor;
            } 
        }

        /// <summary>
        /// Gets the modelling section defaults from the Document State. 
        /// If the modelling section defaults are not in the Document State then they will be retrieved from the Drawing and cached.
        /// </summary>
        public ModellingSectionDefaults ModellingSectionDefaults
        {
            get
            {
                // Same lazy caching as EditCrossSectionSettings: a null result is fetched again on
                // the next access.
                if (_modellingSectionDefaults == null)
                {
                    var settings = new ModellingSectionDefaultsManager().GetModellingSectionDefaults();
                    _modellingSectionDefaults = settings;
                }
                return _modellingSectionDefaults;
            }
        }
        #endregion

        #region Private properties
        private List<Guid> _selectedLocationGroups;        
        private FilterGroup _selectedLocationGroupsFilter;
        private bool? _includeBottomStrata = null;
        private bool? _lockPlanStrips = null;
        private bool _sectionInEditMode = false;
        private bool? _lineWeight = null;
        private EditCrossSectionSettings _editCrossSectionSettings;
        private double? _hatchScalingFactor;
        private ModellingSectionDefaults _modellingSectionDefaults = null;
        #endregion

        #region Constructors

        public DocumentState()
        {            
            // Reads the location groups from the drawing at construction and clears any filter.
            this.ResetLocationGroups();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Steps the shared counter and wraps after 255. Starting from -1, successive calls return
        /// 0, 1, …, 255 and then 0 again.
        /// </summary>
        public short GetColour()
        {
            if (_acadColorCounter != 255)
            {
                _acadColorCounter++;
            }
            else
            {
                _acadColorCounter = 0;
            }
            return _acadColorCounter;
        }

        /// <summary>
        /// Affects every instance because the counter is static.
        /// </summary>
        public void ResetColour()
        {
            _acadColorCounter = -1;
        }

        /// <summary>
        /// EnsureStickStyle also resets the stick colours of an already cached component, so each
        /// call after the first load does that as well.
        /// </summary>
        public Stick3dComponent GetStickComponent()
        {
            EnsureStickStyle();
            return this._stick3dComponent;
        }

        internal PlanPoint2dComponent GetPlanPointComponent()
        {
            this.EnsurePlanPointStyle();
            return this._planPointComponent;
        }

        /// <summary>
        /// Goes through EnsureStickStyle too, so it resets colours on a cached component before
        /// looking up the style for the location type.
        /// </summary>
        public GeotechnicalStickStyle GetStickStyle(string locationType)
        {
            this.EnsureStickStyle();
            return this._stick3dComponent.GetStickStyle(locationType);
        }

        public PlanStrip2dComponent GetPlanStripComponent()
        {
            this.EnsurePlanStripStyle();
            return this._planStrip2dComponent;
        }

        public GeotechnicalPlanStripStyle GetPlanStripStyle(string locationType)
        {
            this.EnsurePlanStripStyle();
            return this._planStrip2dComponent.GetPlanStripStyle(locationType);
        }

        public void ResetStickStyle()
        {
            this._stick3dComponent = null;
        }

        public void ResetPlanStripStyle()
        {
            this._planStrip2dComponent = null;
        }

        public void ResetPlanPointStyle()
        {
            this._planPointComponent = null;
        }

        /// <summary>
        /// Rereads the groups from the drawing right away, unlike the other resets that only clear
        /// a field; the filter is cleared so it is rebuilt from the new list.
        /// </summary>
        public void ResetLocationGroups()
        {
            this._selectedLocationGroups = DocumentManager.GetLocationGroups();
            _selectedLocationGroupsFilter = null;
        }

        public void ResetBottomStrataOption()
        {
            this._includeBottomStrata = null;
        }

        public void ResetLockPlanStrips()
        {
            this._lockPlanStrips = null;
        }

        public void ResetEditCrossSectionSettings()
        {
            _editCrossSectionSettings = null;
        }

        public void ResetHatchScalingFactor()
        {
            this._hatchScalingFactor = null;
        }

        public void ResetLayerNamingSettings()
        {
            this._layerNamingSettings = null;
        }

        public LayerNamingSettings GetLayerNamingSettings()
        {
            this.EnsureLayerNamingSettings();
            return this._layerNamingSettings;
        }
        public void SetLayerNamingSettings(LayerNamingSettings settings)
        {
            this._layerNamingSettings = settings;
        }

        public void ResetModellingSectionDefaults()
        {
            _modellingSectionDefaults = null;
        }

        /// <summary>
        /// These three resets are private and are reached only through Reset.
        /// </summary>
        private void ResetSectionInEditMode()
        {
            _sectionInEditMode = false;
        }

        private void ResetLineWeight()
        {
            _lineWeight = null;
        }

        private void ResetProfileStripsViewDirection()
        {
            ProfileStripsViewDirection = null;
        }

        /// <summary>
        /// After this, each lazy value is loaded again on its next access, and the colour sequence
        /// restarts at 0 for all instances. Location groups are the one value read again
        /// immediately.
        /// </summary>
        public void Reset()
        {
            ResetColour();
            ResetStickStyle();
            ResetPlanStripStyle();
            ResetPlanPointStyle();
            ResetLocationGroups();
            ResetBottomStrataOption();
            ResetLockPlanStrips();
            ResetEditCrossSectionSettings();
            ResetHatchScalingFactor();
            ResetLayerNamingSettings();
            ResetModellingSectionDefaults();
            ResetSectionInEditMode();
            ResetLineWeight();
            ResetProfileStripsViewDirection();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// When loading fails, the error is logged and a component holding only the fallback
        /// default style is cached, so the load is not tried again until ResetPlanStripStyle clears
        /// it.
        /// </summary>
        private void EnsurePlanStripStyle()
        {
            if (this._planStrip2dComponent == null)
            {
                try
                {
                    this._planStrip2dComponent = GeotechnicalStyleDrawingUtilities.GetGeotechnicalPlanStripComponents();
                }
                catch (Exception e)
                {
                    Log.Error("Failed to retrieve geotechnical Plan stick style components. Will use default one.", e);
                    this._planStrip2dComponent = new PlanStrip2dComponent() { DefaultPlanStripStyle = GeotechnicalStyleDrawingUtilities.GetPlanStripFallbackValue() };
                }
            }
        }

        /// <summary>
        /// Same fallback as EnsurePlanStripStyle, but the exception object is not passed to the
        /// log.
        /// </summary>
        private void EnsureStickStyle()
        {
            if (this._stick3dComponent == null)
            {
                try
                {
                    this._stick3dComponent = GeotechnicalStyleDrawingUtilities.GetGeotechnicalStickComponents();
                }
                catch (Exception)
                {
                    Log.Error("Failed to retrieve geotechnical stick style components. Will use default one.");
                    this._stick3dComponent = new Stick3dComponent() { DefaultStickStyle = GeotechnicalStyleDrawingUtilities.GetStickFallbackValue() };
                }
            }
            else
            {
                // An already loaded component has its stick colours reset on every ensure, not
                // only when it is first loaded.
                this._stick3dComponent.ResetStickColours();
            }
        }

        /// <summary>
        /// Loads the plan point component lazily and caches a fallback default on failure.
        /// </summary>
        private void EnsurePlanPointStyle()
        {
            if (this._planPointComponent == null)
            {
                try
                {
                    this._planPointComponent = GeotechnicalStyleDrawingUtilities.GetGeotechnicalPlanPointComponents();
                }
                catch (Exception e)
                {
                    Log.Error("Failed to retrieve geotechnical plan point style components. Will use default one.", e);
                    this._planPointComponent = new PlanPoint2dComponent() { DefaultPointStyle = GeotechnicalStyleDrawingUtilities.GetPlanPointFallbackValue() };
                }
            }
        }

        /// <summary>
        /// On failure this only logs. The field stays null, so GetLayerNamingSettings returns null
        /// and the next call tries to load again.
        /// </summary>
        private void EnsureLayerNamingSettings()
        {
            if(this._layerNamingSettings == null)
            {
                try
                {
                    this._layerNamingSettings = LayerNamingManager.GetGeotechnicalLayerSettings();
                }catch(Exception e)
                {
                    Log.Error("Failed to retrieve geotechnical layer naming convention.", e);
                }
                
            }
        }

        #endregion
    }
}
