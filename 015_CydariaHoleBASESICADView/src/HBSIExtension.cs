/*
 * Runs the plugin's command layer inside AutoCAD. Many command methods follow the same pattern:
 * leave any active section edit mode, use IsConnected to make sure the drawing is tied to an open
 * project, show a modal Telerik window or palette, then pass the result to a manager class. The
 * constructor resolves the connection type, initialises constants, theme, settings and overrules,
 * and subscribes to document activation so palettes refresh and edit mode ends when drawings
 * switch. Five palette sets are built lazily and afterwards only shown or hidden. Shared state is
 * the live project connection, mirrored into DocumentManager, and the single section profile in
 * edit mode. Connecting also runs the drawing upgrades chosen from the version stamped in the
 * drawing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Help;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HoleBASESI_CAD.Manager;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Fences;
using Cydaria.HoleBASESI_CAD.Manager.Legend;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Manager.Modelling;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Security;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Manager.Upgrade;
using Cydaria.HoleBASESI_CAD.Model.DBConnection;
using Cydaria.HoleBASESI_CAD.Model.Strata;
using Cydaria.HoleBASESI_CAD.View.AutodeskLicensing;
using Cydaria.HoleBASESI_CAD.View.Common;
using Cydaria.HoleBASESI_CAD.View.GeotechnicalStyle;
using Cydaria.HoleBASESI_CAD.View.Help;
using Cydaria.HoleBASESI_CAD.View.Import.Wizard;
using Cydaria.HoleBASESI_CAD.View.Locations;
using Cydaria.HoleBASESI_CAD.View.Modelling;
using Cydaria.HoleBASESI_CAD.View.Profile.Update;
using Cydaria.HoleBASESI_CAD.View.Profile.Wizard;
using Cydaria.HoleBASESI_CAD.View.Project;
using Cydaria.HoleBASESI_CAD.View.Project.Wizard;
using Cydaria.HoleBASESI_CAD.View.Strata;
using Cydaria.HoleBASESI_CAD.View.UIUtilities;
using Cydaria.HoleBASESI_CAD.View.Update;
using Cydaria.HoleBASESI_CAD.View.XYZ.Wizard;
using Cydaria.HoleBASESI_CAD.ViewModel;
using Cydaria.HoleBASESI_CAD.ViewModel.AcadCommon;
using Cydaria.HoleBASESI_CAD.ViewModel.BGS;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
using Cydaria.HoleBASESI_CAD.ViewModel.Export;
using Cydaria.HoleBASESI_CAD.ViewModel.Fences;
using Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalHatches;
using Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles;
using Cydaria.HoleBASESI_CAD.ViewModel.Import;
using Cydaria.HoleBASESI_CAD.ViewModel.LayerManagement;
using Cydaria.HoleBASESI_CAD.ViewModel.Legend;
using Cydaria.HoleBASESI_CAD.ViewModel.Locations;
using Cydaria.HoleBASESI_CAD.ViewModel.Modelling;
using Cydaria.HoleBASESI_CAD.ViewModel.Profile.Update;
using Cydaria.HoleBASESI_CAD.ViewModel.Profile.Wizard;
using Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces;
using Cydaria.HoleBASESI_CAD.ViewModel.Strata;
using Cydaria.HoleBASESI_CAD.ViewModel.Update;

namespace Cydaria.HoleBASESI_CAD.View
{
    /// <summary>
    /// Each palette view model is constructed with this instance passed twice. The same object
    /// therefore serves as the notification source, through the events below raised by
    /// RefreshPalettes and the Notify methods, and as the palette manager that opens, shows and
    /// reports on the palettes.
    /// </summary>
    public class HBSIExtension : INotifications, ILocationsPaletteManager, IStrataPaletteManager, IStratumLocationsPaletteManager, IProfileViewModellingPaletteManager
    {
        /// <summary>
        /// Set once in the constructor. It is true only when the resolved connection type is
        /// LocalDBGeomod. It controls licence acquisition at start-up, the licence check in
        /// IsLicensed and the licence release in ShutDown.
        /// </summary>
        private readonly bool _geotechnicalLicenseCheckRequiried;

        /// <summary>
        /// Generic error text read after Constants.Initialise has run. The command methods show it
        /// from their catch blocks. Every RadWindowOptions also carries it, so ShowRadWindow can
        /// display it when a dialog throws.
        /// </summary>
        private readonly string PREVIEW_ERROR;

        #region Local Properties

        /// <summary>
        /// True only for the LocalDBGeomod connection type. It chooses the help page, is passed to
        /// both about windows, and decides whether LocalDB is created before the log-in window.
        /// </summary>
        private bool _isGeotechnicalModule;
        private string _moduleTitle;
        /// <summary>
        /// Read only by HasValidConnection. While it is true, data queries from the palettes behave
        /// as if no connection exists.
        /// </summary>
        private bool _clearingPalettes = false;

        #region Locations Palette

        /// <summary>
        /// Created on the first ToggleLocationManager call and reused afterwards; later calls only
        /// flip Visible. The view model is kept so LocationsPaletteSet_StateChanged can pass
        /// visibility to it.
        /// </summary>
        private PaletteSet _locationsPaletteSet;
        private LocationsManagerViewModel _locationsManagerViewModel;

        #endregion

        #region Strata Palette

        /// <summary>
        /// Created by ToggleStrataManager. Its view model is the only place the stratum-locations
        /// load and reload requests are wired, so the stratum locations palette can appear only
        /// after this palette has been opened once.
        /// </summary>
        private PaletteSet _strataPaletteSet = null;
        private StrataManagerViewModel _strataManagerViewModel;


        /// <summary>
        /// No command toggles this palette. It is created on the first stratum-locations load
        /// request from the strata view model and is afterwards only made visible again.
        /// </summary>
        private PaletteSet _stratumLocationsPaletteSet;
        private StratumLocationsManagerViewModel _stratumLocationsManagerViewModel;

        #endregion

        #region Modelling Palette

        /// <summary>
        /// The one section profile currently in edit mode, shared across all open drawings. Its
        /// ProfileViewId can belong to a drawing other than the active one, so ExitSectionEditMode
        /// and GetSectionProfileModel compare that id's database before using it.
        /// </summary>
        private ISectionProfileModel _profileSection;
        /// <summary>
        /// The two modelling palettes are independent. Each has its own GUID, view model and
        /// StateChanged handler, and ExitSectionEditMode updates both view models when they exist.
        /// </summary>
        private PaletteSet _modellingPaletteSet;
        private ProfileViewModellingViewModel _modellingManagerViewModel;
        private PaletteSet _modellingPaletteSet2;
        private ProfileViewModelling2ViewModel _modellingManager2ViewModel;
        /// <summary>
        /// Exists only between CopyModellingSection queuing the COPY command and
        /// CurrentDocument_CommandEnded handling the end of that command, when it is used once and
        /// cleared.
        /// </summary>
        private CopyAlignment _copyAlignment;
        #endregion

        /// <summary>
        /// Backing field for LiveConnection. Writes go through the property so DocumentManager
        /// stays in step; ConnectToHBSI reads the field directly to build the disconnect message.
        /// </summary>
        private ProjectConnection _liveConnection;
        #endregion

        #region Locations

        /// <summary>
        /// This event and the other change events below are raised with a null sender and empty
        /// arguments by the private On methods. RefreshPalettes raises all four change events
        /// whenever a drawing is activated or the connection changes.
        /// </summary>
        public event EventHandler LocationsChanged;

        #endregion

        #region Strata

        public event EventHandler StrataChanged;

        #endregion

        #region StratumLocations

        public event EventHandler StratumLocationsChanged;

        /// <summary>
        /// Unlike the change events, this one carries a StratumLocationsEventArgs payload. It is
        /// raised only after the stratum locations palette and its view model exist, or for a
        /// reload that matches their geology type.
        /// </summary>
        public event EventHandler<StratumLocationsEventArgs> StratumLocationsLoad;

        #endregion

        #region Modelling

        public event EventHandler ModellingChanged;

        #endregion

        #region Connection

        /// <summary>
        /// Connect, Disconnect and the project-list paths all assign through this property rather
        /// than the field. The setter copies the value into DocumentManager.LiveConnection, which
        /// keeps this class and the manager layer agreeing on the current project.
        /// </summary>
        public ProjectConnection LiveConnection
        {
            get
            {
                return _liveConnection;
            }
            set
            {
                _liveConnection = value;
                DocumentManager.LiveConnection = _liveConnection;
            }
        }

        #endregion

        /// <summary>
        /// Each palette set is constructed with its own fixed GUID. AutoCAD keys a palette set's
        /// saved position and size on that GUID, so the same palette reopens where it was left. The
        /// two modelling GUIDs below serve the same purpose.
        /// </summary>
        private readonly Guid _locationsPaletteId = new Guid("A2889586-5095-4BB6-A7B8-3979D89D3D65");
        private readonly Guid _strataPaletteId = new Guid("FE4EAB57-FDC0-4210-8383-98522906A37F");
        private readonly Guid _stratumLocationsPaletteId = new Guid("B1738C9C-8ECF-4909-81E9-5A0BC624D03F");

        /// <summary>
        /// Starts true and is flipped by SectionEditModeAutoExitToggle. It is read only when
        /// SectionEditMode enters edit mode, to decide whether to register ExitSectionEditMode as
        /// ProfileManager.ExitEditModeAction.
        /// </summary>
        private bool _exitSectionEditModeActionEnabled = true;

        private readonly Guid _modellingPaletteId = new Guid("ABC73960-9FEC-4E49-99FD-FE65E4F2645C");
        private readonly Guid _modellingPalette2Id = new Guid("0F73A36A-5A3D-44EE-9F19-F119D8FCABA8");

        #region Constructor

        /// <summary>
        /// The order of steps matters here. Constants.Initialise must run before Title,
        /// GenericErrorMessage and ThemeColour are read, and the Telerik assemblies are loaded
        /// before any Telerik palette or animation setting is touched. For example, (false, true)
        /// resolves to Cloud, so there is no licence request, while (true, any) resolves to
        /// LocalDBGeomod and requests a licence.
        /// </summary>
        public HBSIExtension(bool isGeotechnicalModule, bool isCloud=false)
        {
            ConnectionType connectionType= GetConnectionType(isGeotechnicalModule, isCloud);
            // Derived from the resolved type rather than copied from the argument. The result is
            // the same, because GetConnectionType maps a true isGeotechnicalModule to
            // LocalDBGeomod and nothing else does.
            _isGeotechnicalModule = (connectionType==ConnectionType.LocalDBGeomod);
            _geotechnicalLicenseCheckRequiried = _isGeotechnicalModule;

            Constants.Initialise(connectionType);
            _moduleTitle = Constants.Title;
            PREVIEW_ERROR = Constants.GenericErrorMessage;

            // Taken from the file version of this assembly on disk. Here it is used only in the
            // two start-up log lines; the upgrade code reads the same value again when stamping
            // drawings.
            string version = FileVersionInfo.GetVersionInfo(GetType().Assembly.Location).FileVersion;
            Log.Information("Initialising {0}... (1/2) ({1}) {2}", _moduleTitle, version, new AutoCADCivil3D().GetACADVersion());

            // Loads every Telerik.*.dll found next to this assembly so that the Telerik types
            // referenced in the next lines, and by every window, resolve from the plugin folder.
            LoadTelerikDlls();
            ThemeHack.AccentColour = Constants.ThemeColour;
            Telerik.Windows.Controls.Windows8Palette.Palette.AccentColor = ThemeHack.AccentColour;
            // Turns off Telerik control animations for all windows and palettes the plugin shows.
            Telerik.Windows.Controls.Animation.AnimationManager.IsGlobalAnimationEnabled = false;

            new WPFInteractions().Register();
            SettingsManager.RestoreSettings();
            InitialiseDocument();
            ProfileManager.InitialiseOverrule();
            // A licence is requested at start-up only in geotechnical mode. The boolean result of
            // GetLicense is not kept: on failure a message is shown and construction still
            // completes, and later checks go through IsLicensed.
            if (_geotechnicalLicenseCheckRequiried)
            {
                GetLicense();
            }

            Log.Information("{0} initialised (2/2) ({1})", _moduleTitle, version);
        }

        /// <summary>
        /// isGeotechnicalModule takes precedence over isCloud. (true, true) and (true, false) give
        /// LocalDBGeomod, (false, true) gives Cloud, and (false, false) gives LocalDBCivil3D.
        /// </summary>
        private ConnectionType GetConnectionType(bool isGeotechnicalModule, bool isCloud)
        {
            ConnectionType result = ConnectionType.LocalDBCivil3D;
            if (isGeotechnicalModule)
            {
                result = ConnectionType.LocalDBGeomod;
            }
            else
            {
                if (isCloud)
                {
                    result = ConnectionType.Cloud;
                }
                else
                {
                    result = ConnectionType.LocalDBCivil3D;
                }
            }
            return result;
        }

        /// <summary>
        /// Handles the strata view model's load request. The first request creates the stratum
        /// locations view model and its palette. Later requests only make the existing palette
        /// visible. In both cases the arguments are forwarded through StratumLocationsLoad only
        /// after the palette exists.
        /// </summary>
        private void Notifications_StratumLocationsLoad(object sender, StratumLocationsEventArgs e)
        {
            if (_stratumLocationsManagerViewModel == null)
            {
                _stratumLocationsManagerViewModel = new StratumLocationsManagerViewModel(this, this);
                ShowStratumLocationsPalette(_stratumLocationsManagerViewModel);
            }
            else
            {
                EnsureStratumLocationsVisible();
            }

            NotifyStratumLocationsLoad(e);
        }

        /// <summary>
        /// Uses the preselected profile view, or prompts the user to pick one, and passes that id
        /// to ProfileManager. No connection check or edit-mode exit is done here.
        /// </summary>
        internal void SetMaxProfileElevation()
        {
            ProfileManager.SetMaxProfileElevation(Selector.GetSelectedOrPromptToSelectProfileView());
        }

        /// <summary>
        /// A reload is forwarded only when the stratum locations view model exists and shows the
        /// same geology type as the request. A reload therefore never creates or shows the palette;
        /// mismatched or early requests are dropped.
        /// </summary>
        private void Notifications_StratumLocationsReload(object sender, StratumLocationsEventArgs e)
        {
            if (_stratumLocationsManagerViewModel != null && _stratumLocationsManagerViewModel.GeologyType == e.Options.GeologyType)
            {
                NotifyStratumLocationsLoad(e);
            }
        }
        #endregion

        /// <summary>
        /// On activation, settings are restored and the palettes refreshed for the incoming
        /// drawing. Before deactivation, section edit mode is left so the edit session does not
        /// remain tied to a drawing that is losing focus.
        /// </summary>
        private void InitialiseDocument()
        {
            Application.DocumentManager.DocumentActivated += DocumentActivated;
            Application.DocumentManager.DocumentToBeDeactivated += DocumentToBeDeActivated;
        }

        /// <summary>
        /// Hooked only while UpdateBinaryModelsToDataContracts converts stored data. The requested
        /// full name is split at commas and only its first part, the simple name, is compared, so a
        /// request for that model assembly with any version, culture or key returns the copy
        /// already loaded. Every other name returns null.
        /// </summary>
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string[] parts = args.Name.Split(new char[] { ',' });
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                string savedName = assembly.GetName().Name;
                if (string.Equals(parts[0], savedName, StringComparison.InvariantCultureIgnoreCase) && string.Equals(savedName, "Cydaria.HoleBASESI_CAD.Model", StringComparison.InvariantCultureIgnoreCase))
                {
                    return assembly;
                }
            }

            return null;
        }

        /// <summary>
        /// Order on activation: restore the incoming drawing's settings, refresh all palettes, end
        /// any section edit mode, then clear ProfileManager's list of modified profile views. The
        /// null-conditional call covers the case where that list has never been created.
        /// </summary>
        private void DocumentActivated(object sender, DocumentCollectionEventArgs e)
        {
            SettingsManager.RestoreSettings();
            RefreshPalettes();
            ExitSectionEditMode();
            ProfileManager.ModifiedProfileViews?.Clear();
        }

        private void DocumentToBeDeActivated(object sender, DocumentCollectionEventArgs e)
        { 
            ExitSectionEditMode();
        }

        /// <summary>
        /// Raises the four change notifications in a fixed order (locations, strata, stratum
        /// locations, modelling). It is called on activation, after connecting and from IsConnected
        /// or IsLoggedIn when a connection changed.
        /// </summary>
        private void RefreshPalettes()
        {
            NotifyLocationsChanged();
            NotifyStrataChanged();
            NotifyStratumLocationsChanged();
            NotifyModellingChanged();
        }

        /// <summary>
        /// Answers the palettes' data queries. It reports false while _clearingPalettes is set and
        /// otherwise defers to DocumentManager.HasConnection. Unlike IsConnected, it runs no log-in
        /// or project-list steps itself.
        /// </summary>
        private bool HasValidConnection()
        {
            bool result = false;
            if (!_clearingPalettes)
            {
                result = DocumentManager.HasConnection();
            }
            return result;
        }

        #region Connection
        private void ClosePalettes(object sender, DocumentCollectionEventArgs e)
        {
        }
        #endregion

        #region Boundaries
        /// <summary>
        /// Needs a valid site extent. If none is set and the user agrees, the modal extent manager
        /// is shown, and the boundary and ground surface are read again once it closes. If the
        /// extent is still null or invalid after that, the method returns without a further
        /// message.
        /// </summary>
        internal void BGSImport()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    var boundary = DocumentManager.GetCurrentSiteExtent();
                    var groundSurface = DocumentManager.GetGroundSurface();

                    if (!boundary.IsNull && boundary.IsValid)
                    {
                        var model = new BGSDownloadViewModel(boundary, groundSurface);
                        Interactions.ShowMessage(null, model, MessageType.Custom);
                    }
                    else if (Interactions.ShowMessage(_moduleTitle, Resources.UI.BGS.BGSView.BoundaryNotSet, MessageType.Question) == MessageResult.OK)
                    {
                        this.ShowExtentManager();

                        boundary = DocumentManager.GetCurrentSiteExtent();
                        groundSurface = DocumentManager.GetGroundSurface();

                        if (!boundary.IsNull && boundary.IsValid)
                        {
                            var model = new BGSDownloadViewModel(boundary, groundSurface);
                            Interactions.ShowMessage(null, model, MessageType.Custom);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("BGS Download crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }
        #endregion

        #region Modelling
        /// <summary>
        /// Affects only later SectionEditMode calls. An ExitEditModeAction already registered for
        /// the current edit session is left in place until that session ends.
        /// </summary>
        public void SectionEditModeAutoExitToggle()
        {
            _exitSectionEditModeActionEnabled = !_exitSectionEditModeActionEnabled;
            DocumentManager.Editor.WriteMessage($"Auto section edit mode on change of profile view is {(_exitSectionEditModeActionEnabled?"on":"off")}");
        }

        /// <summary>
        /// Works as a toggle per profile view. If a section is already in edit mode and the user
        /// picks the same profile view, isModelEdit is true: the old section is disposed and edit
        /// mode is not re-entered, so edit mode turns off. Picking a different view disposes the
        /// old section and enters edit on the new one. Only views for which
        /// ProfileManager.IsHBSIProfileView returns true can enter edit mode. A regen runs in every
        /// case once a view was picked.
        /// </summary>
        public void SectionEditMode(ISectionProfileModel profileSection)
        {
            try
            {
                if (this.IsConnected())
                {
                    var profileViewId = Selector.GetSelectedOrPromptToSelectProfileView();
                    if (profileViewId != ObjectId.Null)
                    {
                        bool isModelEdit = false;
                        if (_profileSection != null)
                        {
                            isModelEdit = profileViewId == _profileSection.ProfileViewId;
                            // The previous section is disposed only when its profile view lives in
                            // the active drawing. ExitEditModeAction is cleared either way, so no
                            // stale callback survives the change.
                            if (DocumentManager.IsObjectFromThisDatabase(_profileSection.ProfileViewId))
                            {
                                _profileSection.Dispose();
                                _profileSection = null;
                            }
                            ProfileManager.ExitEditModeAction = null;
                        }

                        if (!isModelEdit)
                        {
                            bool isHBSIProfileView;
                            // The read and the Edit call are wrapped in document locks. AutoCAD
                            // requires a document lock when the drawing is accessed outside a
                            // command's own context, such as from a palette.
                            using (var lockDoc = DocumentManager.Document.LockDocument())
                            {
                                isHBSIProfileView = ProfileManager.IsHBSIProfileView(profileViewId);
                            }
                            if (isHBSIProfileView)
                            {
                                // The model passed in becomes the shared active section. Its
                                // ProfileViewId is set before Edit so that ExitSectionEditMode and
                                // GetSectionProfileModel can later locate its drawing.
                                _profileSection = profileSection;
                                _profileSection.ProfileViewId = profileViewId;

                                using (var lockDoc = DocumentManager.Document.LockDocument())
                                {
                                    _profileSection.Edit(profileViewId);
                                }

                                // When auto exit is on, ProfileManager is given
                                // ExitSectionEditMode as a callback, which the toggle message
                                // describes as leaving edit mode when the profile view changes.
                                if (_exitSectionEditModeActionEnabled)
                                {
                                    ProfileManager.ExitEditModeAction = this.ExitSectionEditMode;
                                }
                            }
                        }

                        Utilities.RegenBySendStringToExecute();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("Section Edit Mode crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// Three cases decide what happens. If the profile view was erased, the reference is
        /// dropped and both view models lose their SectionProfileModel without a Dispose call. If
        /// there is no working database, the reference is dropped only when no open document owns
        /// the view's database. If the view is in the active drawing, the section is disposed under
        /// a lock, the view models exit edit mode and a regen runs. A section in another still-open
        /// drawing is left as it is.
        /// </summary>
        public void ExitSectionEditMode()
        {
            if (_profileSection != null)
            {
                if (_profileSection.ProfileViewId != ObjectId.Null)
                {
                    if (_profileSection.ProfileViewId.IsEffectivelyErased)
                    {
                        _profileSection = null;
                        if (_modellingManagerViewModel != null)
                        {
                            _modellingManagerViewModel.SectionProfileModel = null;
                        }
                        if (_modellingManager2ViewModel != null)
                        {
                            _modellingManager2ViewModel.SectionProfileModel = null;
                        }
                    }
                    else if (HostApplicationServices.WorkingDatabase == null)
                    {
                        bool foundDocument = false;
                        foreach (Document document in Application.DocumentManager)
                        {
                            if (_profileSection.ProfileViewId.Database == document.Database)
                            {
                                foundDocument = true;
                                break;
                            }
                        }
                        if (!foundDocument)
                        {
                            _profileSection = null;
                            if (_modellingManagerViewModel != null)
                            {
                                _modellingManagerViewModel.SectionProfileModel = null;
                            }
                            if (_modellingManager2ViewModel != null)
                            {
                                _modellingManager2ViewModel.SectionProfileModel = null;
                            }
                            return;
                        }
                    }
                    else if (DocumentManager.IsObjectFromThisDatabase(_profileSection.ProfileViewId))
                    {
                        // If Dispose throws, _profileSection stays set and the view models are not
                        // told to exit edit mode; the failure is only logged and no message is
                        // shown to the user.
                        using (DocumentManager.Document.LockDocument())
                        {
                            try
                            {
                                _profileSection.Dispose();
                                _profileSection = null;
                                if (_modellingManagerViewModel != null)
                                {
                                    _modellingManagerViewModel.ExitEditMode();
                                }
                                if (_modellingManager2ViewModel != null)
                                {
                                    _modellingManager2ViewModel.ExitEditMode();
                                }
                                Utilities.RegenBySendStringToExecute();
                            }
                            catch (Exception ex)
                            {
                                Log.Error("Failed to exit section edit mode: ", ex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The dialog supplies an alignment. The current layer must then be unlockable, with the
        /// user asked by a message naming that layer, before a profile view is created. If the user
        /// declines, or no alignment with a non-null id was chosen, nothing is drawn.
        /// </summary>
        public void CreateModellingSection()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    var model = new InterpretedDataCreateSectionViewModel();
                    Interactions.ShowMessage(null, model, MessageType.Custom);
                    if (model.Finished && model.SelectedAlignment != null)
                    {
                        if (model.SelectedAlignment.Id != ObjectId.Null)
                        {
                            bool canCreateProfileViewOnCurrentLayer = false;
                            // The nested transaction covers only reading the layer name and
                            // unlocking the layer. It is disposed before the profile view is
                            // built, so profile creation does not run inside it.
                            using (var transaction = new NestedAcadTransaction())
                            {
                                var layerName = Layer.GetLayerName(HostApplicationServices.WorkingDatabase.Clayer, transaction);
                                string message = string.Format(Resources.UI.Profile.ProfileView.LayerIsLockedMessage, layerName);
                                canCreateProfileViewOnCurrentLayer = LayerInteractions.UnlockLayer(HostApplicationServices.WorkingDatabase.Clayer, message, transaction);
                            }
                            if (canCreateProfileViewOnCurrentLayer)
                            {
                                // The options start empty and are read back after
                                // CreateQuickProfileView, so any strip options come from that
                                // call. A null StripsOptions, a missing Buffer or ShowBuffer being
                                // false each skip the buffer display.
                                var profileOptions = new ProfileViewOptions();
                                ProfileManager.CreateQuickProfileView(model.SelectedAlignment.Id, model.SelectedAlignment.Name, profileOptions);
                                if (profileOptions.StripsOptions != null)
                                {
                                    if (profileOptions.StripsOptions.Buffer.HasValue && profileOptions.StripsOptions.ShowBuffer)
                                    {
                                        ProfileManager.ShowBuffer(profileOptions.Alignment.Id, profileOptions.StripsOptions.Buffer.Value);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Modelling Section crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }
        #region Quick Modelling
        /// <summary>
        /// Uses a preselected curve, or prompts for one, and turns it into a new alignment.
        /// GetNewName chooses the alignment's name from the "Quick Section" base and the existing
        /// alignment names. That same name is passed to the profile view, which is then drawn with
        /// default options and the same buffer handling as CreateModellingSection.
        /// </summary>
        public void CreateQuickModellingSection()
        {
            try
            {
                if (IsConnected())
                {
                    ObjectId objectId = ObjectId.Null;
                    objectId = Selector.GetSelectedId<Curve>();

                    if (objectId == ObjectId.Null)
                    {
                        objectId = Selector.SelectCurve(Resources.UI.Profile.ProfileView.SelectPolylineCommandLineMessage);
                    }
                    if (objectId != ObjectId.Null)
                    {
                        bool canCreateProfileViewOnCurrentLayer = false;
                        using (var transaction = new NestedAcadTransaction())
                        {
                            var layerName = Layer.GetLayerName(HostApplicationServices.WorkingDatabase.Clayer, transaction);
                            string message = string.Format(Resources.UI.Profile.ProfileView.LayerIsLockedMessage, layerName);
                            canCreateProfileViewOnCurrentLayer = LayerInteractions.UnlockLayer(HostApplicationServices.WorkingDatabase.Clayer, message, transaction);
                        }
                        if (canCreateProfileViewOnCurrentLayer)
                        {
                            var alignmentNames = ProfileManager.GetAllAlignmentNames();
                            var alignmentName = Utilities.GetNewName("Quick Section", alignmentNames);
                            var alignmentId = ProfileManager.CreateAlignment(objectId, alignmentName, false);

                            var profileOptions = new ProfileViewOptions();
                            ProfileManager.CreateQuickProfileView(alignmentId, alignmentName, profileOptions);


                            if (profileOptions.StripsOptions != null)
                            {
                                if (profileOptions.StripsOptions.Buffer.HasValue && profileOptions.StripsOptions.ShowBuffer)
                                {
                                    ProfileManager.ShowBuffer(profileOptions.Alignment.Id, profileOptions.StripsOptions.Buffer.Value);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Quick Modelling Section crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }
        #endregion

        /// <summary>
        /// SendStringToExecute queues _COPY to run after this method returns, with the alignment as
        /// the implied selection. The follow-up work therefore happens in
        /// CurrentDocument_CommandEnded, which is subscribed to the ended, failed and cancelled
        /// events so it runs however the copy finishes.
        /// </summary>
        public void CopyModellingSection()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    var alignmentId = Selector.GetSelectedOrPromptToSelectAlignment();
                    if (alignmentId.IsValid)
                    {
                        _copyAlignment = new CopyAlignment();
                        Application.DocumentManager.CurrentDocument.Editor.SetImpliedSelection(new ObjectId[] { alignmentId });
                        Application.DocumentManager.MdiActiveDocument.SendStringToExecute("_COPY ", true, false, false);
                        Application.DocumentManager.CurrentDocument.CommandEnded += CurrentDocument_CommandEnded;
                        Application.DocumentManager.CurrentDocument.CommandFailed += CurrentDocument_CommandEnded;
                        Application.DocumentManager.CurrentDocument.CommandCancelled += CurrentDocument_CommandEnded;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Copy Modelling Section crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// Any command other than COPY that ends meanwhile is ignored and the handlers stay
        /// attached. When COPY ends, fails or is cancelled, all three subscriptions are removed
        /// first, so this runs once per copy. The pending CopyAlignment then refreshes the new
        /// profile views and is released.
        /// </summary>
        private void CurrentDocument_CommandEnded(object sender, CommandEventArgs e)
        {
            if (e.GlobalCommandName == "COPY")
            {
                Application.DocumentManager.CurrentDocument.CommandEnded -= CurrentDocument_CommandEnded;
                Application.DocumentManager.CurrentDocument.CommandFailed -= CurrentDocument_CommandEnded;
                Application.DocumentManager.CurrentDocument.CommandCancelled -= CurrentDocument_CommandEnded;
                if (_copyAlignment != null)
                {
                    _copyAlignment.RefreshNewProfileViews();
                    _copyAlignment = null;
                }
            }
        }

        /// <summary>
        /// ShowRadWindow blocks until the window closes. This is why BGSImport can read the site
        /// extent again straight after calling this method.
        /// </summary>
        public void ShowExtentManager()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    var model = new BoundaryManagerViewModelOld();
                    var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "Boundary Manager");
                    var window = new Modelling.BoundariesViewOld
                    {
                        Header = _moduleTitle,
                        DataContext = model
                    };
                    ShowRadWindow(window, options);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Boundaries Manager crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// The defaults view model is shown through Interactions as a custom message, so the call
        /// returns only after the user closes it; no result is read here.
        /// </summary>
        public void ShowModellingOptions()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    var model = new ModellingDefaultsViewModel();
                    Interactions.ShowMessage(null, model, MessageType.Custom);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Modelling Options crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        #region Boundaries

        /// <summary>
        /// Uses the newer BoundaryManagerViewModel through Interactions. ShowExtentManager instead
        /// uses the older view model in a RadWindow.
        /// </summary>
        public void CreateBoundary()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    var model = new BoundaryManagerViewModel();
                    Interactions.ShowMessage(null, model, MessageType.Custom);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Boundary manager crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }
        #endregion 
        #region Modelling Editor

        /// <summary>
        /// The first call builds the view, the view model and the palette set, and attaches
        /// StateChanged. Later calls only flip Visible. TogglePaletteSet is reached only when the
        /// palette set is null, so it always takes its creation path here.
        /// </summary>
        public void ToggleModellingManager()
        {
            try
            {
                if (IsConnected())
                {
                    if (_modellingPaletteSet == null)
                    {
                        var control = new ProfileViewModellingView();
                        _modellingManagerViewModel = new ProfileViewModellingViewModel(this, this);
                        TogglePaletteSet(ref _modellingPaletteSet, _modellingPaletteId,
                           Resources.UI.Modelling.ProfileModellingView.ModellingManager, control, _modellingManagerViewModel);
                        _modellingPaletteSet.StateChanged += ModellingPaletteSet_StateChanged;
                    }
                    else
                    {
                        _modellingPaletteSet.Visible = !_modellingPaletteSet.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("ToggleModellingManager crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// Mirrors ToggleModellingManager for the second modelling palette, with its own GUID,
        /// title, view model and StateChanged handler.
        /// </summary>
        public void ToggleModellingManager2()
        {
            try
            {
                if (IsConnected())
                {
                    if (_modellingPaletteSet2 == null)
                    {
                        var control = new ProfileViewModelling2View();
                        _modellingManager2ViewModel = new ProfileViewModelling2ViewModel(this, this);
                        TogglePaletteSet(ref _modellingPaletteSet2, _modellingPalette2Id,
                           Resources.UI.Modelling.ProfileModellingView.ModellingManager2, control, _modellingManager2ViewModel);
                        _modellingPaletteSet2.StateChanged += ModellingPaletteSet2_StateChanged;
                    }
                    else
                    {
                        _modellingPaletteSet2.Visible = !_modellingPaletteSet2.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("ToggleModellingManager2 crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// Asks for three channel values at the command line and sets the Telerik accent colour
        /// from them. ThemeHack.AccentColour is not changed, so code that later takes the colour
        /// from ThemeHack still uses the start-up value.
        /// </summary>
        public void ChangeColour()
        {
            var red = GetColour("Enter red: ");
            var green = GetColour("Enter green: ");
            var blue = GetColour("Enter blue: ");
            Telerik.Windows.Controls.Windows8Palette.Palette.AccentColor = System.Windows.Media.Color.FromRgb(red, green, blue);
        }

        /// <summary>
        /// The lower and upper limits make the editor reject anything outside 0..255 before
        /// Convert.ToByte runs, so the conversion cannot overflow for an accepted value.
        /// </summary>
        private byte GetColour(string message)
        {
            var promptOptions = new PromptIntegerOptions("\n" + message);
            promptOptions.LowerLimit = 0;
            promptOptions.UpperLimit = 255;
            return Convert.ToByte((Application.DocumentManager.MdiActiveDocument.Editor.GetInteger(promptOptions)).Value);
        }
        #endregion
        #endregion

        #region Strata
        /// <summary>
        /// Creation also subscribes the load and reload requests from the strata view model. This
        /// is the only place that links the strata palette to the stratum locations palette, and it
        /// happens once, with the first toggle.
        /// </summary>
        public void ToggleStrataManager()
        {
            try
            {
                if (IsConnected())
                {
                    if (_strataPaletteSet == null)
                    {
                        var control = new StrataManagerView();
                        _strataManagerViewModel = new StrataManagerViewModel(this, this);
                        TogglePaletteSet(ref _strataPaletteSet, _strataPaletteId,
                            Resources.UI.Strata.StrataView.StrataManager, control, _strataManagerViewModel);
                        _strataManagerViewModel.StratumLocationsLoadRequested += Notifications_StratumLocationsLoad;
                        _strataManagerViewModel.StratumLocationsReloadRequested += Notifications_StratumLocationsReload;
                        _strataPaletteSet.StateChanged += StrataPaletteSet_StateChanged;
                    }
                    else
                    {
                        _strataPaletteSet.Visible = !_strataPaletteSet.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("ToggleStrataManager crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// ShowRadWindow returns only after the user closes the window, so the view model is
        /// disposed at the end of the using block once the dialog is gone, never while it is still
        /// open.
        /// </summary>
        public void ShowLensManager()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    using (var model = new LensesViewModel())
                    {
                        var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "Lens Manager");
                        var window = new LensesView
                        {
                            Header = _moduleTitle,
                            DataContext = model
                        };
                        ShowRadWindow(window, options);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Lenses Manager crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }
        #endregion

        #region SurfaceInterpretation

        /// <summary>
        /// Runs a loop. The save dialog shows statistics for the cross sections, and if the user
        /// chooses select mode, the user picks in the drawing, the statistics are rebuilt for the
        /// picked alignments and the dialog opens again. The loop ends when the dialog returns with
        /// SelectMode false. The try block also covers the awaited picking, which matters because
        /// an exception escaping an async void method cannot be caught by its caller.
        /// </summary>
        internal async void SaveSurfaceInterpretation()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    var preselectedCrossSectionsStatistics = InterpretedDataManager.GetModelledAlignments();

                    CrossSectionStats resultsToProcess = preselectedCrossSectionsStatistics;
                    bool selecting = true;

                    while (selecting)
                    { 
                        var model = new InterpretedDataSaveViewModel(resultsToProcess);

                        Interactions.ShowMessage(null, model, MessageType.Custom);
                        selecting = model.SelectMode;


                        if (selecting)
                        {
                            using (var lockDoc = DocumentManager.Document.LockDocument())
                            {
                                PickFirstSelector selector = new PickFirstSelector();
                                // The candidates are the union of new and updated cross sections,
                                // so an id listed in both appears once.
                                var items = resultsToProcess.NewCrossSections.Union(resultsToProcess.UpdatedCrossSections).ToList();
                                items = await selector.PickFirst(items);
                                // A null pick result, for example when nothing was picked, becomes
                                // an empty list. The next round then shows statistics for no
                                // alignments rather than keeping the previous ones.
                                if (items == null)
                                {
                                    items = new List<ObjectId>();
                                }
                                else
                                {
                                    using (var transaction = new NestedAcadTransaction())
                                    {
                                        // The loop walks backwards so RemoveAt does not shift
                                        // entries that have not been checked yet. Given the ids
                                        // [a, b, c] where b is not an alignment, index 1 is
                                        // removed and a and c are still both tested.
                                        for (int i = items.Count - 1; i >= 0; i--)
                                        {
                                            if (!InterpretedDataManager.IsAlignment(items[i], transaction))
                                            {
                                                items.RemoveAt(i);
                                            }
                                        }
                                    }

                                }
                                // The statistics are always derived from the original
                                // preselection, not from the previous round. Each pick therefore
                                // selects from the full modelled set.
                                resultsToProcess = preselectedCrossSectionsStatistics.GetNewStatistics(items);

                            }
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Log.Error("Save Surface Interpretation crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// Only wraps the surface operation load in a document lock. There is no connection check
        /// and no edit-mode exit here.
        /// </summary>
        internal void LoadSurface()
        {
            using (var lockDoc = DocumentManager.Document.LockDocument())
            {
                InterpretedDataManager.LoadSurfaceOperations();
            }
        }

        /// <summary>
        /// Asks for confirmation first. Once confirmed, the cross sections are loaded before the
        /// surface operations are reloaded, both under one document lock.
        /// </summary>
        internal void ReloadSurfaceOperations()
        {
            if (Interactions.ShowMessage(_moduleTitle, Resources.UI.InterpretedData.InterpretedDataView.ReloadIntrepretationMessage, MessageType.Question) == MessageResult.OK)
            {
                using (var lockDoc = DocumentManager.Document.LockDocument())
                {
                    InterpretedDataManager.LoadGeotechnicalCrossSections();
                    InterpretedDataManager.ReloadSurfaceOperations();
                }
            }
        }
        /// <summary>
        /// A null or empty selection saves nothing; otherwise every selected alignment id is handed
        /// to the manager in one call.
        /// </summary>
        internal void SaveAlignments()
        {
            List<ObjectId> alignmentIds = Selector.SelectAlignments();
            if (alignmentIds!=null && alignmentIds.Count > 0)
            {
                InterpretedDataManager.SaveGeotechnicalCrossSections(alignmentIds);
            }
        }

        internal void LoadAlignments()
        {
            InterpretedDataManager.LoadGeotechnicalCrossSections();
        }

        /// <summary>
        /// The selected alignment is passed straight to the manager, including whatever value
        /// Selector returns when nothing is picked.
        /// </summary>
        internal void DeleteAlignments()
        {
            InterpretedDataManager.DeleteGeotechnicalCrossSectionAlignment(Selector.SelectAlignment());
        }

        /// <summary>
        /// The confirmation text adapts to the count. One alignment gives the "the selected" text
        /// with the singular noun, three give "3" with the plural, and zero gives "0" with the
        /// singular, after which the delete loop does nothing.
        /// </summary>
        internal void DeleteInterpretedSection()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    var alignmentIds = Selector.SelectAlignments();
                    if (alignmentIds != null)
                    {
                        var message = string.Format(Resources.UI.InterpretedData.InterpretedDataView.DeleteCrossSectionMessage,
                            (alignmentIds.Count == 1 ? Resources.UI.InterpretedData.InterpretedDataView.TheSelectedText : alignmentIds.Count.ToString()),
                            (alignmentIds.Count > 1 ? Resources.UI.InterpretedData.InterpretedDataView.PluralCrossSectionText : Resources.UI.InterpretedData.InterpretedDataView.SingularCrossSectionText));

                        if (Interactions.ShowMessage(null, message, MessageType.Question) == MessageResult.OK)
                        {
                            if (alignmentIds != null)
                            {
                                if (alignmentIds.Count > 0)
                                {
                                    foreach (var alignmentId in alignmentIds)
                                    {
                                        InterpretedDataManager.DeleteGeotechnicalCrossSectionFromDrawing(alignmentId);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Delete interpreted section crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }
        #endregion

        #region StrataExport
        /// <summary>
        /// All three export kinds start switched on and the dialog edits the same options object in
        /// place. The export runs only when the dialog finished with a non-blank path. On failure
        /// the message names just the file part of that path.
        /// </summary>
        public void StrataExport()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    var options = new StrataExportOptions() { PlanBoreholes = true, ModelBoreholes = true, FenceDiagrams = true };
                    var exportModel = new StrataExportViewModel(options);
                    Interactions.ShowMessage(null, exportModel, MessageType.Custom);
                    if (exportModel.Finished)
                    {
                        if (!string.IsNullOrWhiteSpace(options.Path))
                        {
                            Log.Information("[Strata Export] Creating new drawing '{0}' 1/2", options.Path);
                            if (StrataExportManager.Export(options))
                            {
                                Log.Information("[Strata Export] New drawing has been created 2/2");
                            }
                            else
                            {
                                string message = string.Format(Resources.UI.Export.StrataExport.ErrorSavingFile, Path.GetFileName(options.Path));
                                Interactions.ShowMessage(null, message);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Strata Export crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }
        #endregion

        /// <summary>
        /// Requires the layer manager role. Users without it receive the missing-rights message and
        /// the dialog is not opened.
        /// </summary>
        public void ShowGeotechnicalLayersNamingSettings()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    if (SecurityRoles.HasLayerManagerRole())
                    {
                        LayerNamingViewModel viewModel = new LayerNamingViewModel();
                        Interactions.ShowMessage(null, viewModel, MessageType.Custom);
                        viewModel = null;
                    }
                    else
                    {
                        Interactions.ShowMessage(_moduleTitle, Resources.UI.Security.Security.MissingLayerManagerUserRight);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Layer Naming Manager crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// Gated by the same layer manager role as the layer naming settings. The term manager view
        /// model is constructed with true.
        /// </summary>
        public void ShowGeotechnicalTermsManager()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    if (SecurityRoles.HasLayerManagerRole())
                    {
                        TermManagerViewModel viewModel = new TermManagerViewModel(true);
                        Interactions.ShowMessage(null, viewModel, MessageType.Custom);
                        viewModel = null;
                    }
                    else
                    {
                        Interactions.ShowMessage(_moduleTitle, Resources.UI.Security.Security.MissingLayerManagerUserRight);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Layer Term Manager crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        #region Fences

        /// <summary>
        /// The options are copied out before the view model is disposed. A lofted surface is built
        /// for each alignment, all sharing one error collector. Existing fence diagrams that the
        /// dialog reported are deleted only after the new ones are built. A message is shown only
        /// when the collector formats a non-null error text.
        /// </summary>
        public void CreateFenceDiagrams()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    FenceDiagramOptions options = null;
                    List<FenceComponentOptions> existingFenceDiagramOptions = null;

                    using (var viewModel = new CreateFencesViewModel())
                    {
                        Interactions.ShowMessage(null, viewModel, MessageType.Custom);

                        if (viewModel.Finished)
                        {
                            options = viewModel.Options;
                            existingFenceDiagramOptions = viewModel.ExistingFenceDiagramOptions;
                        }
                    }


                    if (options != null && options.AlignmentIds!=null)
                    {
                        FenceCreationErrors errors = new FenceCreationErrors();

                        FenceDiagramManager fenceDiagramManager = new FenceDiagramManager();

                        foreach(var alignmentId in options.AlignmentIds)
                        {
                            fenceDiagramManager.CreateLoftedSurface(options, alignmentId, errors);
                        }

                        DocumentManager.Editor.WriteMessage("\nCreate 3D fence diagrams finished");

                        if (existingFenceDiagramOptions != null)
                        {
                            fenceDiagramManager.DeleteFenceDiagrams(existingFenceDiagramOptions);
                        }

                        string errorMessage = errors.GetFormattedErrorMessage();
                        if (errorMessage != null)
                        {
                            Interactions.ShowMessage(null, errorMessage);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Create 3D Fence Diagrams crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// Only the fences the dialog returns in RebuildFences are rebuilt, each with the shared
        /// error collector. A null or empty list skips the rebuild and its completion message.
        /// </summary>
        public void ManageFenceDiagrams()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    List<FenceComponentOptions> rebuildFences = null;
                    using (var viewModel = new FenceUpdateManagerViewModel())
                    {
                        Interactions.ShowMessage(null, viewModel, MessageType.Custom);
                        rebuildFences = viewModel.RebuildFences;
                    }

                    if (rebuildFences != null && rebuildFences.Count > 0)
                    {
                        FenceCreationErrors errors = new FenceCreationErrors();

                        FenceDiagramManager fenceDiagramManager = new FenceDiagramManager();

                        foreach(var options in rebuildFences)
                        {
                            fenceDiagramManager.Rebuild(options, errors);
                        }

                        DocumentManager.Editor.WriteMessage(string.Format("\nRebuilding 3D fence diagrams finished"));

                        string errorMessage = errors.GetFormattedErrorMessage();
                        if (errorMessage != null)
                        {
                            Interactions.ShowMessage(null, errorMessage);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Manage 3D Fence Diagrams crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }
        #endregion
        /// <summary>
        /// After the dialog closes, the search definitions and a forced full update run only if the
        /// view model reported a change.
        /// </summary>
        public void ShowLocationGroupsManager()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    bool locationGroupsUpdated = false;

                    using (var model = new LocationGroupManagerViewModel())
                    {
                        var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "Location Group Manager");
                        var locationsView = new LocationGroupsView
                        {
                            Header = _moduleTitle,
                            DataContext = model
                        };

                        ShowRadWindow(locationsView, options);

                        locationGroupsUpdated = model.Updated;
                    }

                    // Locations viewmodel instantiated on background thread and synchronization context not set.
                    if (locationGroupsUpdated)
                    {
                        Log.Information("[LocationGroupsUpdated|UpdateViewModel] Resetting Synchronisation Context for StrataManagerViewModel (1 of 2)");
                        SynchronizationContext.SetSynchronizationContext(new System.Windows.Threading.DispatcherSynchronizationContext());
                        Log.Information("[LocationGroupsUpdated|UpdateViewModel] Synchronisation Context for StrataManagerViewModel successfully SET (2 of 2)");

                        // The search definitions are updated before UpdateViewModel runs, so the
                        // forced full check sees the new location groups. Refresh runs before
                        // Update.
                        COGOPointsManager.UpdateSearchDefinitionWithLocationGroups();

                        var viewModel = new UpdateViewModel(this) { ForceFullCheck = true };
                        viewModel.Refresh();
                        viewModel.Update();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("Location Group Manager crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        #region Locations

        /// <summary>
        /// Same lazy pattern as the other palettes. The first call builds the locations view and
        /// palette, and later calls only flip Visible.
        /// </summary>
        public void ToggleLocationManager()
        {
            try
            {
                if (IsConnected())
                {
                    if (_locationsPaletteSet == null)
                    {
                        var control = new LocationsView();
                        _locationsManagerViewModel = new LocationsManagerViewModel(this, this);
                        TogglePaletteSet(ref _locationsPaletteSet, _locationsPaletteId,
                            Resources.UI.Boreholes.BoreholesView.BoreholeManager, control, _locationsManagerViewModel);
                        _locationsPaletteSet.StateChanged += LocationsPaletteSet_StateChanged;
                    }
                    else
                    {
                        _locationsPaletteSet.Visible = !_locationsPaletteSet.Visible;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("ToggleLocationManager crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// Any new state other than Hide counts as visible. A Show state sets IsVisible to true and
        /// Hide sets it to false. This and the four handlers below assume their view model was
        /// created together with the palette that raises the event.
        /// </summary>
        private void ModellingPaletteSet_StateChanged(object sender, PaletteSetStateEventArgs e)
        {
            _modellingManagerViewModel.IsVisible = e.NewState != StateEventIndex.Hide;
        }

        private void ModellingPaletteSet2_StateChanged(object sender, PaletteSetStateEventArgs e)
        {
            _modellingManager2ViewModel.IsVisible = e.NewState != StateEventIndex.Hide;
        }

        private void LocationsPaletteSet_StateChanged(object sender, PaletteSetStateEventArgs e)
        {
            _locationsManagerViewModel.IsVisible = e.NewState != StateEventIndex.Hide;
        }

        private void StrataPaletteSet_StateChanged(object sender, PaletteSetStateEventArgs e)
        {
            _strataManagerViewModel.IsVisible = e.NewState != StateEventIndex.Hide;
        }

        private void StratumLocationsPaletteSet_StateChanged(object sender, PaletteSetStateEventArgs e)
        {
            _stratumLocationsManagerViewModel.IsVisible = e.NewState != StateEventIndex.Hide;
        }
        #endregion

        #region XYZ Surfaces
        
        /// <summary>
        /// The current layer must be unlockable before the wizard opens. The locked-layer message
        /// here is the surface one, not the profile one.
        /// </summary>
        public void ShowSurfaceCreationWizard()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    bool canCreateSurfaceOnCurrentLayer = false;
                    using (var transaction = new NestedAcadTransaction())
                    {
                        var layerName = Layer.GetLayerName(HostApplicationServices.WorkingDatabase.Clayer, transaction);
                        string message = string.Format(Resources.UI.XYZ.XYZView.SurfaceLayerIsLockedMessage, layerName);
                        canCreateSurfaceOnCurrentLayer = LayerInteractions.UnlockLayer(HostApplicationServices.WorkingDatabase.Clayer, message, transaction);
                    }
                    if (canCreateSurfaceOnCurrentLayer)
                    {
                        var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "Create Surface Wizard");
                        var window = new XYZWizard(false)
                        {
                            Header = _moduleTitle
                        };
                        ShowRadWindow(window, options);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("Create Surface Wizard crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// Same layer gate as the surface wizard, using the point group message; the point group
        /// wizard is constructed with true.
        /// </summary>
        public void ShowPointGroupCreationWizard()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    bool canCreatePointGroupOnCurrentLayer = false;
                    using (var transaction = new NestedAcadTransaction())
                    {
                        var layerName = Layer.GetLayerName(HostApplicationServices.WorkingDatabase.Clayer, transaction);
                        string message = string.Format(Resources.UI.XYZ.XYZView.PointGroupLayerIsLockedMessage, layerName);
                        canCreatePointGroupOnCurrentLayer = LayerInteractions.UnlockLayer(HostApplicationServices.WorkingDatabase.Clayer, message, transaction);
                    }
                    if (canCreatePointGroupOnCurrentLayer)
                    {
                        var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "Point Group Wizard");
                        var window = new XYZPointGroupWizard(true)
                        {
                            Header = _moduleTitle
                        };
                        ShowRadWindow(window, options);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Point Group Wizard crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }
        #endregion
        /// <summary>
        /// No connection is needed. The window type follows Constants.IsGeotechnicalModule, and
        /// both windows receive _isGeotechnicalModule rather than the isGeotechnical parameter.
        /// </summary>
        public void ShowAbout(bool isGeotechnical)
        {
            try
            {
                ThemeHack.SetTheme();
                var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "Show About");

                if (Constants.IsGeotechnicalModule)
                {
                    var window = new GeoModAboutView(_isGeotechnicalModule)
                    {
                        Header = _moduleTitle,
                    };
                    ShowRadWindow(window, options);
                }
                else
                {
                    var window = new AboutView(_isGeotechnicalModule)
                    {
                        Header = _moduleTitle,
                    };
                    ShowRadWindow(window, options);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Show About crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// Logs the request first, then switches debug logging on the shared logger.
        /// </summary>
        public void ToggleDebug(bool activate)
        {
            Log.Debug($"[Debug] Toggle on: {activate}");
            ServiceLocator.GlobalLogger.SetDebugLogging(activate);
        }

        /// <summary>
        /// Acts as connect or disconnect. If the services are not initialised, the log-in window is
        /// shown, subject to the licence check when IsSteamPowered is set. Then a drawing with no
        /// stored connection leads to the project list, a drawing whose stored connection equals
        /// the live one offers to disconnect, and any other stored connection is passed to Connect.
        /// The palettes are refreshed at the end whatever the outcome.
        /// </summary>
        public void ConnectToHBSI()
        {
            this.ExitSectionEditMode();
            try
            {
                if (!ServiceLocator.IsInitalised)
                {
                    if (!ServiceLocator.IsSteamPowered || IsLicensed())
                    {
                        ShowLogInWindow("Connect");
                    }
                }
                if (ServiceLocator.IsInitalised)
                {
                    bool logInWindowShown = false;
                    var connection = DocumentManager.GetHBSIConnection();
                    if (connection == null)
                    {
                        logInWindowShown = true;
                    }
                    else if (connection.Equals(this.LiveConnection))
                    {
                        var message = string.Format(Resources.UI.Main.MainResource.DisconnectMessage, _liveConnection.Project.Title);
                        if (Interactions.ShowMessage(_moduleTitle, message, MessageType.Question) == MessageResult.OK)
                        {
                            Disconnect();
                        }
                    }
                    else
                    {
                        this.Connect(connection, ref logInWindowShown);
                    }


                    if (logInWindowShown)
                    {
                        ShowProjectList();
                        this.LiveConnection = DocumentManager.GetHBSIConnection();
                    }
                    RefreshPalettes();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Connect to HBSI crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// Closes any open project, marks the services uninitialised and clears the live
        /// connection. The next command that needs a connection therefore starts again from the
        /// log-in window.
        /// </summary>
        private void Disconnect()
        {
            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {
                ServiceLocator.Manager.Project.CloseProject();
            }
            ServiceLocator.IsInitalised = false;
            this.LiveConnection = null;
        }

        /// <summary>
        /// The update view model receives this instance for notifications.
        /// </summary>
        public void CheckSIUpdates()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "Check for Updates");
                    var window = new UpdateView
                    {
                        Header = _moduleTitle,
                        DataContext = new UpdateViewModel(this)
                    };
                    ShowRadWindow(window, options);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Check for Updates crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        #region Formats

        /// <summary>
        /// Collects distinct geology types from the strata palette's current strata, with the
        /// HashSet removing repeats. If that palette was never opened, or has no strata, the hatch
        /// manager receives an empty set.
        /// </summary>
        internal void ShowHatchManager()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    var locationTypes = new HashSet<string>();
                    if (_strataManagerViewModel != null && _strataManagerViewModel.Strata != null)
                    {
                        foreach (var stratum in _strataManagerViewModel.Strata)
                        {
                            locationTypes.Add(stratum.Geology.Type);
                        }
                    }
                    var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "Hatch Manager");
                    var window = new GeotechnicalHatchView
                    {
                        Header = _moduleTitle,
                        DataContext = new GeotechnicalHatchManagerViewModel(this, locationTypes)
                    };
                    ShowRadWindow(window, options);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Hatch Manager crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        #endregion Formatting

        #region Profile Views
        /// <summary>
        /// profileOptions is never null here, so whether a profile view is created depends only on
        /// the wizard having set StripsOptions and its SearchDefinition. The buffer is drawn
        /// afterwards only if requested.
        /// </summary>
        internal void CreateProfile()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    bool canCreateProfileViewOnCurrentLayer = false;
                    using (var transaction = new NestedAcadTransaction())
                    {
                        var layerName = Layer.GetLayerName(HostApplicationServices.WorkingDatabase.Clayer, transaction);
                        string message = string.Format(Resources.UI.Profile.ProfileView.LayerIsLockedMessage, layerName);
                        canCreateProfileViewOnCurrentLayer = LayerInteractions.UnlockLayer(HostApplicationServices.WorkingDatabase.Clayer, message, transaction);
                    }
                    if (canCreateProfileViewOnCurrentLayer)
                    {
                        Block.CreateDefaultStripSymbols();
                        var profileOptions = new ProfileViewOptions();
                        using (var profileViewWizardViewModel = new ProfileViewWizardViewModel(profileOptions))
                        {
                            var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "Profile Creation Wizard");
                            var window = new ProfileViewWizard(profileViewWizardViewModel)
                            {
                                Header = _moduleTitle
                            };
                            ShowRadWindow(window, options);
                        }

                        if (profileOptions != null)
                        {
                            if (profileOptions.StripsOptions != null)
                            {
                                if (profileOptions.StripsOptions.SearchDefinition != null)
                                {
                                    ProfileManager.CreateProfileView(profileOptions);
                                    if (profileOptions.StripsOptions != null)
                                    {
                                        if (profileOptions.StripsOptions.Buffer.HasValue && profileOptions.StripsOptions.ShowBuffer)
                                        {
                                            ProfileManager.ShowBuffer(profileOptions.Alignment.Id, profileOptions.StripsOptions.Buffer.Value);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Profile creation wizard crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// The selected profile view must be one for which the plugin reports IsHBSIProfileView and
        /// IsEditable; each failed check shows its own message. An unfinished wizard sets the
        /// options to null so nothing changes. Otherwise the view is updated, its strips are
        /// rebuilt and the buffer is shown if requested.
        /// </summary>
        internal void EditProfile()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    bool canCreateProfileViewOnCurrentLayer = false;
                    using (var transaction = new NestedAcadTransaction())
                    {
                        var layerName = Layer.GetLayerName(HostApplicationServices.WorkingDatabase.Clayer, transaction);
                        string message = string.Format(Resources.UI.Profile.ProfileView.LayerIsLockedMessage, layerName);
                        canCreateProfileViewOnCurrentLayer = LayerInteractions.UnlockLayer(HostApplicationServices.WorkingDatabase.Clayer, message, transaction);
                    }
                    if (canCreateProfileViewOnCurrentLayer)
                    {
                        Block.CreateDefaultStripSymbols();
                        var profileViewId = Selector.GetSelectedOrPromptToSelectProfileView();
                        if (profileViewId != ObjectId.Null)
                        {
                            ProfileViewOptions profileOptions = ProfileManager.GetExistingProfileViewOptions(profileViewId);
                            if (profileOptions.IsHBSIProfileView)
                            {
                                if (profileOptions.IsEditable)
                                {
                                    using (var profileViewWizardViewModel = new ProfileViewWizardViewModel(profileOptions))
                                    {
                                        var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "Profile Creation Wizard");
                                        var window = new ProfileViewWizard(profileViewWizardViewModel)
                                        {
                                            Header = _moduleTitle
                                        };
                                        ShowRadWindow(window, options);
                                        if (!profileViewWizardViewModel.IsFinished)
                                        {
                                            profileOptions = null;
                                        }
                                    }

                                    if (profileOptions != null)
                                    {
                                        if (profileOptions.StripsOptions != null)
                                        {
                                            if (profileOptions.StripsOptions.SearchDefinition != null)
                                            {
                                                ProfileManager.UpdateProfileView(profileOptions);
                                                ProfileManager.ForceRebuildStrips(profileOptions.ProfileViewId);
                                                if (profileOptions.StripsOptions != null)
                                                {
                                                    if (profileOptions.StripsOptions.Buffer.HasValue && profileOptions.StripsOptions.ShowBuffer)
                                                    {
                                                        ProfileManager.ShowBuffer(profileOptions.Alignment.Id, profileOptions.StripsOptions.Buffer.Value);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    Interactions.ShowMessage(_moduleTitle, string.Format(Resources.UI.Profile.ProfileView.UnableToEditProfileView, _moduleTitle));
                                }
                            }
                            else
                            {
                                Interactions.ShowMessage(_moduleTitle, string.Format(Resources.UI.Profile.ProfileView.UnableToEditAnyProfileView, _moduleTitle));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Profile edit wizard crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// The default strip symbols are created before the layer check here, the reverse of
        /// CreateProfile and EditProfile. They exist even if the user then refuses to unlock the
        /// layer.
        /// </summary>
        internal void ShowProfileManager()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    Block.CreateDefaultStripSymbols();
                    bool canCreateProfileViewOnCurrentLayer = false;
                    using (var transaction = new NestedAcadTransaction())
                    {
                        var layerName = Layer.GetLayerName(HostApplicationServices.WorkingDatabase.Clayer, transaction);
                        string message = string.Format(Resources.UI.Profile.ProfileView.LayerIsLockedMessage, layerName);
                        canCreateProfileViewOnCurrentLayer = LayerInteractions.UnlockLayer(HostApplicationServices.WorkingDatabase.Clayer, message, transaction);
                    }
                    if (canCreateProfileViewOnCurrentLayer)
                    {
                        var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "Profile Manager");
                        var window = new ProfileViewUpdateManagerView
                        {
                            Header = _moduleTitle,
                            DataContext = new ProfileViewUpdateManagerViewModel()
                        };
                        ShowRadWindow(window, options);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Profile manager crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        #endregion
        internal void ShowHelp()
        {
            try
            {
                ThemeHack.SetTheme();
                var url = _isGeotechnicalModule ? "http://help.example/Content/Pages/GeoTechModule.htm" : "http://help.example/Content/Pages/Civils.htm";
                // Once the services are initialised, the manual address comes from the help
                // manager instead of the built-in default, when it has one for this product.
                if (ServiceLocator.IsInitalised)
                {
                    // The null-coalescing fallback keeps the built-in address when the help
                    // manager returns null.
                    url = HelpManager.GetUserManualUrl() ?? url;
                }
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Log.Error("Show Help crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        #region Create Legend

        /// <summary>
        /// The legend dialog is filled from the geology pick lists. The legend table is drawn only
        /// when the dialog finished and its options were captured before the view model was
        /// disposed.
        /// </summary>
        internal void CreateLegend()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    LegendOptions options = null;


                    LegendManager manager = new LegendManager();
                    using (var createLegendModel = new LegendViewModel(this.GetGeologyPickLists().ToList()))
                    {

                        Interactions.ShowMessage(null, createLegendModel, MessageType.Custom);

                        if (createLegendModel.Finished)
                        {
                            options = createLegendModel.Options;
                        }
                    }
                    if (options != null)
                    {
                        manager.CreateLegendTable(options);
                    }

                }
            }
            catch (Exception ex)
            {
                Log.Error("Create Legend crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }
        #endregion

        #region Style Manager

        /// <summary>
        /// The style manager view model is disposed once the modal window closes.
        /// </summary>
        internal void ShowStyleManager()
        {
            this.ExitSectionEditMode();
            try
            {
                if (IsConnected())
                {
                    using (var model = new GeotechnicalStyleManagerViewModel())
                    {
                        var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "StyleManager");
                        var styleManagerView = new GeotechnicalStyleView
                        {
                            Header = _moduleTitle,
                            DataContext = model
                        };

                        ShowRadWindow(styleManagerView, options);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Style manager crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }
        #endregion

        internal void CreateProject()
        {
            try
            {
                ThemeHack.SetTheme();
                var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "Create Project");
            }
            catch (Exception ex)
            {
                Log.Error("Create Project crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// Only available for LocalDB connections; other types get a message instead. The Locations
        /// master point count is read before and after the import. The view zooms to extents and
        /// regenerates only when the drawing went from none to some, for example 0 before and 25
        /// after. With 10 before, the view is left as it was.
        /// </summary>
        internal void Import()
        {
            try
            {
                if (IsConnected())
                {
                    if (Constants.IsLocalDB)
                    {
                        bool pointsExisted = false;
                        using (var transaction = DocumentManager.Database.TransactionManager.StartOpenCloseTransaction())
                        {
                            pointsExisted = COGOPointsManager.GetMasterPointCount(MasterGroupType.Locations, transaction) > 0;
                            transaction.Commit();
                        }

                        var importModel = new ImportWizardViewModel();
                        var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "Data Import");
                        var window = new ImportWizard(importModel)
                        {
                            Header = _moduleTitle
                        };

                        ShowRadWindow(window, options);

                        if (importModel.IsFinalStep)
                        {
                            // After a completed import the drawing is brought in line with the
                            // data through Refresh then Update. This happens before the point
                            // count is read again, so the second count reflects the updated
                            // drawing.
                            var viewModel = new UpdateViewModel(this);
                            viewModel.Refresh();
                            viewModel.Update();

                            bool pointsExistedPostImport = false;
                            using (var transaction = DocumentManager.Database.TransactionManager.StartOpenCloseTransaction())
                            {
                                pointsExistedPostImport = COGOPointsManager.GetMasterPointCount(MasterGroupType.Locations, transaction) > 0;
                                transaction.Commit();
                            }



                            if (!pointsExisted && pointsExistedPostImport)
                            {
                                DocumentManager.ZoomToExtents();
                                DocumentManager.Editor.Regen();
                            }
                        }
                    }
                    else
                    {
                        Interactions.ShowMessage(_moduleTitle, Resources.SystemResources.DataImportNotAvailableMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Data import crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        /// <summary>
        /// Releases the licence only in geotechnical mode. Any exception from the release is
        /// discarded so shutdown continues.
        /// </summary>
        public void ShutDown()
        {
            try
            {
                if (_geotechnicalLicenseCheckRequiried)
                {
                    ACADLicensing.ShutDownLicense();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// These public Notify methods satisfy the notification interface and only forward to the
        /// private raisers. Code outside this class uses them to make the palettes reload.
        /// </summary>
        public void NotifyLocationsChanged()
        {
            this.OnLocationsChanged();
        }

        public void NotifyStrataChanged()
        {
            this.OnStrataChanged();
        }

        public void NotifyStratumLocationsChanged()
        {
            this.OnStratumLocationsChanged();
        }

        public void NotifyStratumLocationsLoad(StratumLocationsEventArgs args)
        {
            this.OnStratumLocationsLoad(args);
        }

        public void NotifyModellingChanged()
        {
            this.OnModellingChanged();
        }

        /// <summary>
        /// Returns an empty list, never null, when HasValidConnection is false, so callers can
        /// enumerate the result directly.
        /// </summary>
        public List<ACADLocation> GetACADLocationsFromTheDrawing()
        {
            List<ACADLocation> points = null;
            if (HasValidConnection())
            {
                points = COGOPointsManager.GetLocationsAndMasterPointsFromTheDrawing();
            }
            else
            {
                points = new List<ACADLocation>();
            }

            return points;
        }
        #region HolebaseSI Pick Lists
        /// <summary>
        /// Unlike GetACADLocationsFromTheDrawing, this returns null rather than an empty sequence
        /// when HasValidConnection is false.
        /// </summary>
        public IEnumerable<PropertyDefinition> GetGeologyPickLists()
        {
            IEnumerable<PropertyDefinition> geologyTypes = null;
            if (HasValidConnection())
            {
                geologyTypes = StrataManager.GetGeologyPicklists();
            }
            return geologyTypes;
        }
        #endregion
        #region UI Utilities

        /// <summary>
        /// Shows a Telerik window modally over AutoCAD. A HostWindow, either passed in or created,
        /// is owned by the AutoCAD main window. Its Loaded handler opens the RadWindow as a dialog,
        /// clears its DataContext and closes the host, so ShowModalWindow returns only after the
        /// user closes the RadWindow. Exceptions raised inside the dialog are logged with
        /// options.Area and shown using options.Title and options.Message, so they never reach the
        /// caller's catch block.
        /// </summary>
        public static void ShowRadWindow(Telerik.Windows.Controls.RadWindow radWindow, RadWindowOptions options, HostWindow hostWindow = null)
        {
            radWindow.Resources.MergedDictionaries.Add(RadWindowStyleHelperClass.GetMasterResources());
            radWindow.Style = RadWindowStyleHelperClass.GetWindowStyle(radWindow.GetType());

            hostWindow = hostWindow ?? new HostWindow();
            var owner = new WindowInteropHelper(hostWindow);
            owner.Owner = Application.MainWindow.Handle;
            hostWindow.Loaded += new System.Windows.RoutedEventHandler((sender, e) =>
            {
                radWindow.Owner = hostWindow;
                try
                {
                    radWindow.ShowDialog();
                    radWindow.DataContext = null;
                }
                catch (Exception ex)
                {
                    Log.Fatal($"{options.Area} crashed with exception: ", ex);
                    Interactions.ShowMessage(options.Title, options.Message);
                }
                finally
                {
                    radWindow = null;
                }
                hostWindow.Close();
            });
            // The last argument stops AutoCAD from saving and restoring the host window's size and
            // position.
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalWindow(Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Handle, hostWindow, false);
        }

        /// <summary>
        /// When ServiceLocator.IsSteamPowered is set, the local log-in window is shown; otherwise
        /// the cloud one is. In geotechnical mode LocalDB is created first. If that fails with a
        /// non-blank message, the message is shown and the log-in window is skipped. A failure with
        /// a blank message still leads to log-in.
        /// </summary>
        private void ShowLogInWindow(string area)
        {
            if (ServiceLocator.IsSteamPowered)
            {
                bool showLogInWindow = true;
                if (_isGeotechnicalModule)
                {
                    //Install LocalDB if it has not been already installed
                    var model = new ViewModel.LocalDB(_moduleTitle);

                    string message = null;
                    if (!model.CreateLocalDB2020(out message))
                    {
                        if (!string.IsNullOrWhiteSpace(message))
                        {
                            Interactions.ShowMessage(_moduleTitle, message);
                            showLogInWindow = false;
                        }
                    }
                }

                if (showLogInWindow)
                {
                    RadWindowOptions options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, area);
                    ShowRadWindow(new Login.LoginWindow(), options);
                }
            }
            else
            {
                RadWindowOptions options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, area);
                ShowRadWindow(new Login.LoginWindowCloud(), options);
            }
        }

        /// <summary>
        /// Returns true in three cases: the drawing stores no connection, its stored connection
        /// equals the live one while a project is open, or Connect succeeds. The palettes are
        /// refreshed when the drawing stores no connection or Connect was attempted, but not when
        /// the live project was already in place.
        /// </summary>
        private bool IsLoggedIn()
        {
            bool logInWindowShown=false;
            bool isLoggedIn = false;
            if (!ServiceLocator.IsInitalised)
            {
                if (!ServiceLocator.IsSteamPowered || IsLicensed())
                {
                    ShowLogInWindow("Is Logged In");
                }
            }

            if (ServiceLocator.IsInitalised)
            {
                if (!ServiceLocator.IsSteamPowered || IsLicensed())
                {
                    var connection = DocumentManager.GetHBSIConnection();
                    if (connection==null)
                    {
                        logInWindowShown = true;
                        isLoggedIn = true;
                    }
                    else if (ServiceLocator.Manager.Project.HasCurrentProject && connection.Equals(this.LiveConnection))
                    {
                        isLoggedIn = true; 
                    }
                    else
                    { 

                        isLoggedIn = Connect(connection, ref logInWindowShown);
                        logInWindowShown = true;
                    }
                }
            }

            if (logInWindowShown)
            {
                RefreshPalettes();
            }
            return isLoggedIn;
        }

        /// <summary>
        /// The gate used by the commands; a true result means the command may proceed. Cases: a
        /// stored connection equal to the live one with an open project gives true without a
        /// refresh. A different stored connection gives Connect's result, with a refresh on
        /// success. No stored connection shows the project list and reads the connection again,
        /// giving true and a refresh only if a connection now exists and a project is open.
        /// </summary>
        private bool IsConnected()
        {
            bool doRefresh = false;
            bool logInWindowShown = false;
            if (!ServiceLocator.IsInitalised)
            {
                if (!ServiceLocator.IsSteamPowered || IsLicensed())
                {
                    ShowLogInWindow("Is Connected");
                }
            }

            if (ServiceLocator.IsInitalised)
            {
                if (!ServiceLocator.IsSteamPowered || IsLicensed())
                {
                    bool showProjectList = false;
                    var connection = DocumentManager.GetHBSIConnection();
                    if (connection == null)
                    {
                        showProjectList = true;
                    }
                    else if (ServiceLocator.Manager.Project.HasCurrentProject && connection.Equals(this.LiveConnection))
                    {
                        logInWindowShown = true;
                    }
                    else
                    {
                        logInWindowShown = this.Connect(connection, ref showProjectList);
                        doRefresh = true;
                    }

                    if (showProjectList)
                    {
                        ShowProjectList();
                        this.LiveConnection = DocumentManager.GetHBSIConnection();
                        if (this.LiveConnection != null)
                        {
                            if (ServiceLocator.IsInitalised)
                            {
                                if (ServiceLocator.Manager.Project.HasCurrentProject)
                                {
                                    logInWindowShown = true;
                                    doRefresh = true;
                                }
                            }
                        }
                    }

                    if (logInWindowShown && doRefresh)
                    {
                        RefreshPalettes();
                    }
                }
            }
            return logInWindowShown;
        }

        /// <summary>
        /// Opens the project stored in the drawing and, when that succeeds, runs the drawing
        /// upgrades. IncorrectDatabase and ProjectNotFound clear the service initialisation, so the next command
        /// shows the log-in window again. OutOfDate is still accepted
        /// as a live connection and only logs a warning. Any other state leaves the connection
        /// invalid.
        /// </summary>
        private bool Connect(ProjectConnection connection, ref bool showProjectList)
        {
            // The switch below sets isValidConnection only for OutOfDate and Success. Any other
            // state returned by DocumentManager.Connect leaves it false without a message.
            bool isValidConnection = false;
            var connectState = DocumentManager.Connect(connection);
            switch (connectState)
            {
                case ProjectConnectionState.IncorrectDatabase:
                    {
                        Interactions.ShowMessage(_moduleTitle, "Project has been created on the different database.");
                        ServiceLocator.IsInitalised = false;
                    }
                    break;
                case ProjectConnectionState.ProjectNotFound:
                    {
                        string identity = string.Empty;
                        if (connection != null && connection.Project != null)
                        {
                            identity = string.Format("{0} - {1}", connection.Project.ProjectId, connection.Project.Title);
                        }
                        Interactions.ShowMessage(_moduleTitle, string.Format("Project {0} not found.", identity));
                        ServiceLocator.IsInitalised = false;
                    }
                    break;
                case ProjectConnectionState.OutOfDate:
                    {
                        Log.Warning("Project is out of date: {0}.", (connection != null && connection.Project != null ? string.Format("{0} - {1}", connection.Project.ProjectId, connection.Project.Title) : string.Empty));
                        isValidConnection = true;
                        this.LiveConnection = connection;
                    }
                    break;
                case ProjectConnectionState.Success:
                    {
                        Interactions.ShowMessage(_moduleTitle, string.Format(Resources.SystemResources.ConnectedToProjectMessage, connection.Project.ProjectId));
                        this.LiveConnection = connection;
                        isValidConnection = true;
                    }
                    break;
            }

            // Upgrades run only for a valid connection. UpdateBinaryModelsToDataContracts returns
            // null when nothing needed converting, true after a successful conversion, and false
            // when the user declined or the conversion failed. Only an explicit false disconnects.
            // For example, a user who refuses the upgrade prompt ends up disconnected, with this
            // method returning false.
            if (isValidConnection)
            {
                var connectionSuccessfullyUpgraded = UpdateBinaryModelsToDataContracts();
                if (connectionSuccessfullyUpgraded != null && !connectionSuccessfullyUpgraded.Value)
                {
                    Disconnect();
                    isValidConnection = false;
                }
                if (isValidConnection)
                {
                    // The style migration runs only after the binary conversion succeeded or was
                    // not needed; its result is not used here.
                    UpdateStylesFromSysToConfigPack();
                }
            }

            return isValidConnection;
        }
        /// <summary>
        /// Non-geotechnical modules use the project wizard instead. Both paths close any open
        /// project before the list is shown, so the list always starts with no project open.
        /// </summary>
        private void ShowProjectList()
        {
            if (!Constants.IsGeotechnicalModule)
            {
                ShowProjectListWizard();
                return;
            }
            try
            {
                if (ServiceLocator.Manager.Project.HasCurrentProject)
                {
                    ServiceLocator.Manager.Project.CloseProject();
                }

                var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "Show Project List");
                var window = new ProjectsView
                {
                    Header = _moduleTitle
                };
                ShowRadWindow(window, options);
            }
            catch (Exception ex)
            {
                Log.Error("Project list crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        private void ShowProjectListWizard()
        {
            try
            {
                if (ServiceLocator.Manager.Project.HasCurrentProject)
                {
                    ServiceLocator.Manager.Project.CloseProject();
                }

                var options = new RadWindowOptions(_moduleTitle, PREVIEW_ERROR, "Show Project List Wizard");
                var window = new ProjectWizard
                {
                    Header = _moduleTitle
                };
                ShowRadWindow(window, options);
            }
            catch (Exception ex)
            {
                Log.Error("Project list wizard crashed with exception", ex);
                Interactions.ShowMessage(_moduleTitle, PREVIEW_ERROR);
            }
        }

        private void ClosePalettes()
        {
            ClosePalette(ref _stratumLocationsPaletteSet, ref _stratumLocationsManagerViewModel, StratumLocationsPaletteSet_StateChanged);
            ClosePalette(ref _strataPaletteSet, ref _strataManagerViewModel, StrataPaletteSet_StateChanged);
            ClosePalette(ref _locationsPaletteSet, ref _locationsManagerViewModel, LocationsPaletteSet_StateChanged);
        }

        private void ClosePalette<T>(ref PaletteSet palette, ref T viewModel, PaletteSetStateEventHandler stateChanged) where T : HBViewModel, IDisposable
        {
        }

        /// <summary>
        /// On first use this builds the palette set with its name and fixed GUID and attaches the
        /// Save handler. It hosts the WPF view inside a WinForms ElementHost, because a palette set
        /// takes WinForms controls, and sets the view model as the view's DataContext before
        /// showing the set floating. On later calls it only flips Visible.
        /// </summary>
        private void TogglePaletteSet(ref PaletteSet paletteSet, Guid paletteId, string name, UserControl view, HBViewModel viewModel)
        {
            if (paletteSet == null)
            {
                paletteSet = new PaletteSet(name, paletteId);
                // This is a fix for the AutoCad bug where palette appears white after reopening
                paletteSet.Save += PaletteSet_Save;

                ElementHost host = new ElementHost();
                host.AutoSize = true;
                host.Dock = System.Windows.Forms.DockStyle.Fill;
                view.DataContext = viewModel;
                host.Child = view;

                paletteSet.Add(name, host);
                paletteSet.Dock = DockSides.None;
                paletteSet.Visible = true;
            }
            else
            {
                paletteSet.Visible = !paletteSet.Visible;
            }
        }

        /// <summary>
        /// Runs when AutoCAD persists the palette set's state. A palette that is visible at that
        /// moment is hidden; one already hidden is left as it is.
        /// </summary>
        private void PaletteSet_Save(object sender, PalettePersistEventArgs e)
        {
            if (sender is PaletteSet paletteSet && paletteSet.Visible)
            {
                paletteSet.Visible = false;
            }
        }

        /// <summary>
        /// These raisers use the null-conditional invoke, so nothing happens when no handler is
        /// attached. All of them pass a null sender.
        /// </summary>
        private void OnLocationsChanged()
        {
            LocationsChanged?.Invoke(null, EventArgs.Empty);
        }

        private void OnStrataChanged()
        {
            StrataChanged?.Invoke(null, EventArgs.Empty);
        }

        private void OnStratumLocationsChanged()
        {
            StratumLocationsChanged?.Invoke(null, EventArgs.Empty);
        }

        private void OnStratumLocationsLoad(StratumLocationsEventArgs args)
        {
            StratumLocationsLoad?.Invoke(null, args);
        }

        private void OnModellingChanged()
        {
            ModellingChanged?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Called only when the stratum locations view model is first created, so the palette set
        /// is still null. TogglePaletteSet therefore takes its creation path and shows the palette,
        /// and StateChanged is attached once.
        /// </summary>
        private void ShowStratumLocationsPalette(StratumLocationsManagerViewModel vm)
        {
            var control = new StratumLocationsView();
            TogglePaletteSet(ref _stratumLocationsPaletteSet, _stratumLocationsPaletteId,
                Resources.UI.Strata.StratumLocationsView.StratumLocationsTitle, control, vm);
            _stratumLocationsPaletteSet.StateChanged += StratumLocationsPaletteSet_StateChanged;
        }

        private void StratumLocations_RefreshRequired(object sender, EventArgs e)
        {
            EnsureStratumLocationsVisible();
        }

        /// <summary>
        /// Assumes the palette already exists. The load handler calls it only after the view model,
        /// and with it the palette, has been created.
        /// </summary>
        private void EnsureStratumLocationsVisible()
        {
            if (!_stratumLocationsPaletteSet.Visible)
            {
                _stratumLocationsPaletteSet.Visible = true;
            }
        }

        #endregion
        #region Local Methods

        /// <summary>
        /// Outside geotechnical mode this is true with no check. In geotechnical mode it asks the
        /// AutoCAD licensing helper, and IsLicensedByAutodesk shows the lost-licence message when
        /// that answer is false.
        /// </summary>
        private bool IsLicensed()
        {
            return !_geotechnicalLicenseCheckRequiried || IsLicensedByAutodesk();
        }

        /// <summary>
        /// Loads every file matching Telerik.*.dll from this assembly's folder with
        /// Assembly.LoadFrom, before any Telerik type is used.
        /// </summary>
        private void LoadTelerikDlls()
        {
            foreach (var telerikDLL in Directory.GetFiles(Path.GetDirectoryName(GetType().Assembly.Location), "Telerik.*.dll"))
            {
                Assembly.LoadFrom(telerikDLL);
            }
        }
        #endregion

        #region Load Strata
        /// <summary>
        /// Starts the query on a background task with the filter passed as task state. Without a
        /// valid connection it returns an already completed task whose result is null, rather than
        /// a null task, so callers can await the result either way.
        /// </summary>
        public Task<IList<GeologyLocation>> GetLocations(GeologyLocationFilters filter)
        {
            Task<IList<GeologyLocation>> task = null;
            if (HasValidConnection())
            {
                task = Task.Factory.StartNew(GetLocationsAsync, filter);
            }
            else
            {
                var tcs = new TaskCompletionSource<IList<GeologyLocation>>();
                tcs.SetResult(null);
                task = tcs.Task;
            }
            return task;
        }
        #endregion

        /// <summary>
        /// Static, so the task captures nothing from this instance. The filter arrives as the state
        /// object, and the as cast gives null for any other type.
        /// </summary>
        private static IList<GeologyLocation> GetLocationsAsync(object arg)
        {
            return StrataManager.GetLocations(arg as GeologyLocationFilters);
        }

        /// <summary>
        /// Returns null when the active section belongs to another drawing. The section is returned
        /// as it is when it lives in this drawing or its ProfileViewId is still null, and null is
        /// returned when no section is active.
        /// </summary>
        public ISectionProfileModel GetSectionProfileModel()
        {
            if (_profileSection != null)
            {
                if (_profileSection.ProfileViewId != ObjectId.Null)
                {
                    if (!DocumentManager.IsObjectFromThisDatabase(_profileSection.ProfileViewId))
                    {
                        return null;
                    }
                }
            }
            return _profileSection;
        }
        #region Licencing

        /// <summary>
        /// Used on each licence check in geotechnical mode. A false answer shows the lost-licence
        /// message every time it occurs.
        /// </summary>
        private bool IsLicensedByAutodesk()
        {
            bool isLicensed = ACADLicensing.IsLicensed();

            if (!isLicensed)
            {
                Interactions.ShowMessage(null, Resources.UI.Licensing.AutodeskLicense.LicenseLostMessage);
            }

            return isLicensed;
        }

        /// <summary>
        /// Checks the existing licence first and requests one only if that check fails. The message
        /// from the request is shown on failure, so a request that fails without setting a message
        /// passes null to ShowMessage.
        /// </summary>
        private bool GetLicense()
        {
            string message = null;
            bool isLicensed = ACADLicensing.IsLicensed();

            if (!isLicensed)
            {
                isLicensed = ACADLicensing.GetLicense(out message);
            }

            if (!isLicensed)
            {
                Interactions.ShowMessage(null, message);
            }
            return isLicensed;
        }
        #endregion

        #region AutoUpdate of drawings
        /// <summary>
        /// Returns null when there is no document or stored connection, or when the drawing already
        /// carries created-by or updated-by version stamps. Otherwise the user is asked to upgrade
        /// and a backup is attempted. If the backup fails, the user is asked again. The conversion
        /// then runs and the drawing is stamped with the current version on success. For example,
        /// OK to the first prompt, a failed backup and Cancel to the second gives false, and
        /// Connect then disconnects.
        /// </summary>
        private bool? UpdateBinaryModelsToDataContracts()
        {
            bool? update = null;

            string backUpFolderName = null;
            string backUpSubFolderName = null;

            if (DocumentManager.Document != null && DocumentManager.GetHBSIConnection() != null)
            {
                if (!DocumentManager.HasCreatedByOrUpdatedByVersions(out backUpFolderName, out backUpSubFolderName))
                {
                    // The backup folder sits under the user data directory. The same path is named
                    // in the upgrade prompt so the user knows where the copy goes.
                    var sourceFolderName = "UpgradeSource_NonVersioned";
                    var message = string.Format(Resources.UI.Upgrade.Upgrade.UpgradeNeededMessage, Path.Combine(ServiceLocator.UserDataDirectory, sourceFolderName));
                    update = Interactions.ShowMessage(null, message, MessageType.Question) == MessageResult.OK;
                    if (update.Value)
                    {
                        bool backUpTried = CreateFileBackup(sourceFolderName);
                        if (!backUpTried)
                        {
                            update = Interactions.ShowMessage(null, Resources.UI.Upgrade.Upgrade.FailedToCreateBackupMessage, MessageType.Question) == MessageResult.OK;
                        }
                    }
                    if (update.Value)
                    {
                        // This resolver is hooked only for the duration of the conversion and
                        // unhooked in finally, so it never affects assembly loading elsewhere. It
                        // answers only for the already loaded Cydaria.HoleBASESI_CAD.Model
                        // assembly and returns null for every other name, which leaves normal
                        // resolution to continue.
                        AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
                        try
                        {
                            // Any exception from the conversion turns the result to false. The
                            // failure message is then shown and no version stamp is written, so
                            // the upgrade is offered again on the next connection.
                            COGOPointsManager.UpdatedPre2_8_0_8();
                        }
                        catch (System.Exception e)
                        {
                            Log.Error("[Upgrade] Failed to upgrade model", e);
                            update = false;
                        }
                        finally
                        {
                            AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
                        }
                        if (update.Value)
                        {
                            DocumentManager.SetUpdatedByVersion(FileVersionInfo.GetVersionInfo(GetType().Assembly.Location).FileVersion);
                            Interactions.ShowMessage(null, Resources.UI.Upgrade.Upgrade.UpgradedMessage);
                        }
                        else
                        {
                            Interactions.ShowMessage(null, Resources.UI.Upgrade.Upgrade.FailedToUpgradeMessage);
                        }
                    }
                }
            }

            return update;
        }

        /// <summary>
        /// The backup name is the drawing's base name with a timestamp in the yyyy_MM_ddTHH_mm_ss
        /// form appended before the extension. The copy is taken from the file on disk, so unsaved
        /// edits are not part of it. Any failure, including an existing file of the same name, is
        /// logged and reported as false.
        /// </summary>
        private bool CreateFileBackup(string destinationFolderName)
        {
            bool success = false;
            try
            {
                string fileName =Path.GetFileName(DocumentManager.Document.Name);
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);
                fileNameWithoutExtension = fileNameWithoutExtension + DateTime.Now.ToString("yyyy_MM_ddTHH_mm_ss");
                string extension = Path.GetExtension(fileName);
                fileName = string.Format("{0}{1}", fileNameWithoutExtension, extension);
                string destinationFileName = Path.Combine(ServiceLocator.UserDataDirectory, destinationFolderName, fileName);
                string destinationFilePath = Path.GetDirectoryName(destinationFileName);
                if (!Directory.Exists(destinationFileName))
                {
                    Directory.CreateDirectory(destinationFilePath);
                }
                File.Copy(DocumentManager.Document.Name, destinationFileName);
                success = true;
            }
            catch (Exception e)
            {
                Log.Error("[Upgrade] Non versioned file could not be copied: ", e);
            }
            return success;
        }

        private int[] GetDrawingVersion(string drawingVersion)
        {
            int[] result = null;
            if (drawingVersion != null)
            {
                string[] elements = drawingVersion.Split('.');
                if (elements.Length == 4)
                {
                    result = new int[4];
                    for (int i = 0; i < elements.Length; i++)
                    {
                        int element = 0;
                        if (int.TryParse(elements[i], out element))
                        {
                            result[i] = element;
                        }
                        else
                        {
                            Log.Error("[Drawing Upgrade] Failed to process file version from the drawing. File version in the drawing: {0}", drawingVersion);
                            result = null;
                            break;
                        }
                    }
                }
            }
            return result;
        }


        private bool? UpdateStylesFromSysToConfigPack()
        {
            bool? update = null;

            if (DocumentManager.Document != null && DocumentManager.GetHBSIConnection() != null)
            {
                var version = DocumentManager.GetUpdatedByOrCreatedByVersion();
                var drawingVersion = GetDrawingVersion(version);
                var currentVersion = FileVersionInfo.GetVersionInfo(GetType().Assembly.Location).FileVersion;
                if (version != null && drawingVersion != null && drawingVersion[0] == 2)
                {
                    if (drawingVersion[1] < 13 || (drawingVersion[1] == 13 && drawingVersion[2] == 0 && drawingVersion[3] < 2))
                    {
                        try
                        {
                            new UpgradeManager().UpgradeStyles();
                            update = true;
                        }
                        catch (System.Exception e)
                        {
                            Log.Error("[Upgrade] Failed to upgrade styles from SYS to CPMs", e);
                            update = false;
                        }
                        DocumentManager.SetUpdatedByVersion(currentVersion); // Set document version to current
                    }
                }
            }

            return update;
        }
        #endregion

    }
}
