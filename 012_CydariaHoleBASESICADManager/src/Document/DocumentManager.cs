/*
 * Keeps plugin state for the active AutoCAD drawing and stores its settings inside that drawing.
 * It exposes the active document, editor and database, and holds one lazily created DocumentState
 * cache. Settings are written as xrecords in the drawing's named objects dictionary, under the
 * string keys declared at the top. Save methods such as SaveHatchScalingFactor write their key in
 * their own transaction, then call the matching Reset on the cache so a stale value is not reused.
 * The connection methods store the database and project identity in the drawing, and later check
 * it against the live connection and the project store before reopening that project. The
 * remaining helpers erase entities and groups, reclaim memory from erased objects, and zoom the
 * view.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers;
using Cydaria.HoleBASESI_CAD.Manager.Modelling.EditCrossSection;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Model.DBConnection;
using Cydaria.HoleBASESI_CAD.Model.HBSIEntities;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HolebaseSI.Model.Dynamic;
using System;
using System.Collections.Generic;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

//Often AutoCAD documents are stored as named objects, but they can be stored as application objects or sub dictionary
namespace Cydaria.HoleBASESI_CAD.Manager.Document
{
    /// <summary>
    /// All members are static and act on whichever document is active at the moment of the call.
    /// Database and Editor follow drawing switches, but the single _state instance is shared across
    /// all drawings until one of the Reset methods clears it.
    /// </summary>
    public static class DocumentManager
    {
        /// <summary>
        /// These strings are the exact keys looked up in the named objects dictionary. Changing a
        /// value means entries already stored in existing drawings under the old text are no longer
        /// found.
        /// </summary>
        private const string HBSI_CONNECTION_XREF                          = "HBSI_Connection";
        private const string HBSI_PROJECT_XREF                             = "HBSI_Project";
        private const string HBSI_VERSION_CREATED_XREF                     = "HBSI_Version_Created";
        private const string HBSI_VERSION_UPDATED_XREF                     = "HBSI_Version_Updated";
        private const string HBSI_MASTER_GROUP_XREF                        = "HBSI_Master_Group";
        private const string HBSI_EXCLUDED_MASTER_GROUP_XREF               = "HBSI_Excluded_Master_Group";
        private const string HBSI_PLAN_STRIPS_GROUP_XREF                   = "HBSI_Plan_Strips_Group";
        /// <summary>
        /// The style group name is stored as text. The matching id key below is stored as a Guid
        /// value. SaveStyleGroupMetadata writes the two together.
        /// </summary>
        private const string HBSI_GEOTECHNICAL_STYLE_GROUP_NAME_XREF       = "HBSI_Gotechnical_Style_Group_Name";
        private const string HBSI_GEOTECHNICAL_STYLE_GROUP_ID_XREF         = "HBSI_Gotechnical_Style_Id_Name";
        /// <summary>
        /// The 3D sticks band-by key holds a single text value written by SaveBandByProperty.
        /// </summary>
        private const string HBSI_3D_STICKS_BAND_BY_PROPERTY_XREF          = "HBSI_3D_Sticks_Band_By_Property";
        /// <summary>
        /// One key per exaggeration kind. SaveVerticalExaggeration and GetVerticalExaggeration
        /// choose between this key and the plan strips key using their bool argument.
        /// </summary>
        private const string HBSI_VERTICAL_EXAGGERATION_XREF               = "HBSI_Vertical_Exaggeration";
        private const string HBSI_PLAN_STRIPS_VERTICAL_EXAGGERATION_XREF   = "HBSI_Plan_Strips_Vertical_Exaggeration";
        /// <summary>
        /// The location groups key holds one Guid value per selected group, all packed into a
        /// single xrecord.
        /// </summary>
        private const string HBSI_LOCATION_GROUPS_XREF                     = "HBSI_Selected_Location_Groups";
        private const string HBSI_SITE_EXTENTS_XREF                        = "HBSI_Site_Extents";
        /// <summary>
        /// The all site extents key holds one ObjectId value per extent. The key is removed
        /// entirely when an empty or null list is saved.
        /// </summary>
        private const string HBSI_ALL_SITE_EXTENTS_XREF                    = "HBSI_All_Site_Extents";
        private const string HBSI_GROUND_SURFACE_XREF                      = "HBSI_Ground_Surface";
        /// <summary>
        /// Whatever the key text says, the bool stored here is the include value passed to
        /// SaveStrataBaseOption, so true means the bottom strata are included.
        /// </summary>
        private const string HBSI_IGNORE_BOTTOM_STRATA_XREF                = "HBSI_Ignore_Bottom_Strata";
        private const string HBSI_HATCH_SCALEING_FACTOR_XREF               = "HBSI_Hatch_Scaling_Factor";
        private const string HBSI_LOCK_PLAN_STRIPS_XREF                    = "HBSI_Lock_Plan_Strips";

        /// <summary>
        /// Created on first use by State or by any Get method below. The Reset methods check for
        /// null and never create it, since an uncreated cache holds nothing to clear.
        /// </summary>
        private static DocumentState _state;
        /// <summary>
        /// Updated only as a side effect of reading IncludeBottomStrata. It therefore stays false
        /// until that property has been read at least once.
        /// </summary>
        private static bool _includeBottomStrataOptionAvailable;

        public static DocumentState State
        {
            // The null-coalescing assignment creates the cache the first time any property reaches
            // it, so callers never see a null State.
            get { return _state ?? (_state = new DocumentState()); }
        }
        public static Autodesk.AutoCAD.ApplicationServices.Document Document
        {
            // Null when no drawing is open. Editor and Database pass that null on rather than
            // throwing.
            get { return Application.DocumentManager.MdiActiveDocument; }
        }

        public static Editor Editor
        {
            get { return Document == null ? null : Document.Editor; }
        }
        
        public static Database Database
        {
            get { return Document == null ? null : Document.Database; }
        }

        /// <summary>
        /// Set from outside this class. HasConnection compares the link stored in the drawing
        /// against this value.
        /// </summary>
        public static ProjectConnection LiveConnection { get; set; }

        /// <summary>
        /// Read through the cache, so a value saved with SaveLocationGroups shows up here only
        /// after the cache's location groups are reset, which that method does.
        /// </summary>
        public static List<Guid> SelectedLocationGroups
        {
            get { return State.SelectedLocationGroups; }
        }

        public static FilterGroup SelectedLocationGroupsFilter
        {
            get { return State.SelectedLocationGroupsFilter; }
          
        }

        /// <summary>
        /// When the cached option is null (nothing known for this drawing), this returns true and
        /// marks the option as unavailable. For example, a stored false gives false with
        /// availability true, while no value gives true with availability false.
        /// </summary>
        public static bool IncludeBottomStrata
        {
            get
            {
                _includeBottomStrataOptionAvailable = State.IncludeBottomStrata != null;
                return State.IncludeBottomStrata ?? true;
            }
           
        }

        /// <summary>
        /// A missing value counts as unlocked.
        /// </summary>
        public static bool LockPlanStrips
        {
            get
            {
                return State.LockPlanStrips ?? false;
            }
        }

        public static bool IncludeBottomStrataOptionAvailable { get {return _includeBottomStrataOptionAvailable;} }



        public static EditCrossSectionSettings CrosSectionSettingsInEditMode { get { return State.EditCrossSectionSettings; } }
        
        /// <summary>
        /// A missing value gives 1.0, which leaves hatch patterns at their unscaled size.
        /// </summary>
        public static double HatchScalingFactor
        {
            get
            {
                return State.HatchScalingFactor ?? 1.0d;
            }
        }

        public static ModellingSectionDefaults ModellingSectionDefaults { get { return State.ModellingSectionDefaults; } }


        /// <summary>
        /// Plain pass-throughs to the cache. These values are not written to the drawing by this
        /// class.
        /// </summary>
        public static bool IsSectionInEditMode
        {
            get { return State.SectionInEditMode; }
            set { State.SectionInEditMode = value; }
        }

        public static bool? LineWeight
        {
            get { return State.LineWeight; }
            set { State.LineWeight = value; }
        }

        public static Vector3d? ProfileStripsViewDirection
        {
            get
            {
                return State.ProfileStripsViewDirection;
            }
            set
            {
                State.ProfileStripsViewDirection = value;
            }
        }



        /// <summary>
        /// Each Get method repeats the lazy creation done by State, then forwards to the matching
        /// cache method. The effect is the same as going through State.
        /// </summary>
        public static short GetColour()
        {
            if (_state == null) _state = new DocumentState();
            return _state.GetColour();
        }

        public static GeotechnicalPlanStripStyle Get2dPlanStripStyle(string locationType)
        {
            if (_state == null) _state = new DocumentState();
            return _state.GetPlanStripStyle(locationType);
        }

        public static PlanStrip2dComponent Get2dPlanStripComponent()
        {
            if (_state == null) _state = new DocumentState();
            return _state.GetPlanStripComponent();
        }

        public static GeotechnicalStickStyle Get3dStickStyle(string locationType)
        {
            if (_state == null) _state = new DocumentState();
            return _state.GetStickStyle(locationType);
        }

        public static Stick3dComponent Get3dStickComponent()
        {
            if (_state == null) _state = new DocumentState();
            return _state.GetStickComponent();
        }

        public static PlanPoint2dComponent GetPlanPointComponent()
        {
            if (_state == null) _state = new DocumentState();
            return _state.GetPlanPointComponent();
        }

        public static LayerNamingSettings GetLayerNamingSettings()
        {
            if (_state == null) _state = new DocumentState();
            return _state.GetLayerNamingSettings();
        }

        /// <summary>
        /// Creates the cache if needed so the settings are kept even when nothing has been read
        /// yet.
        /// </summary>
        public static void SetLayerNamingSettings(LayerNamingSettings settings)
        {
            if (_state == null) _state = new DocumentState();
            _state.SetLayerNamingSettings(settings);
        }

        /// <summary>
        /// When the cache does not exist yet there is nothing stored to discard, so the call does
        /// nothing.
        /// </summary>
        public static void ResetLayerNamingSettings()
        {
            if (_state != null)_state.ResetLayerNamingSettings();
        }

        public static void ResetColourCounter()
        {
            if(_state != null) _state.ResetColour();
        }

        /// <summary>
        /// Resets only the stick style. ResetStyleComponents below also resets the plan strip and
        /// plan point styles.
        /// </summary>
        public static void ResetStickComponent()
        {
            if (_state != null) _state.ResetStickStyle();
        }

        public static void ResetStyleComponents()
        {
            if (_state != null)
            {
                _state.ResetPlanStripStyle();
                _state.ResetStickStyle();
                _state.ResetPlanPointStyle();
            }
        }

        /// <summary>
        /// Clears the whole cache. Connect calls this after opening a project so values from the
        /// previous project are dropped.
        /// </summary>
        public static void Reset()
        {
            if(_state != null) _state.Reset();
        }

        /// <summary>
        /// Pushes pending layer table edits to the display before regenerating. It needs an active
        /// document because it goes through Editor.
        /// </summary>
        public static void RegenLayers()
        {
            Editor.ApplyCurDwgLayerTableChanges();
            Editor.Regen();
        }

        public static void ZoomToWindow(double minX, double minY, double maxX, double maxY)
        {
            ZoomToWindow(minX, minY, maxX, maxY, 1.0);
        }

        /// <summary>
        /// The window centre is the midpoint of the two corners, and zoomFactor scales both sides.
        /// For example, corners (0,0) and (100,50) with factor 1.2 give centre (50,25), width 120
        /// and height 60, so a factor above 1 adds a margin.
        /// </summary>
        public static void ZoomToWindow(double minX, double minY, double maxX, double maxY, double zoomFactor)
        {
            var min = new Point2d(minX, minY);
            var max = new Point2d(maxX, maxY);
            
            var view = new ViewTableRecord();
            view.CenterPoint = min + ((max - min)/2.0);
            view.Height = (max.Y - min.Y) * zoomFactor;
            view.Width = (max.X - min.X) * zoomFactor;
            
            // Any exception from SetCurrentView is swallowed, so a zoom that cannot be applied
            // leaves the current view unchanged and does not abort the caller.
            try
            {
                Editor.SetCurrentView(view);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the extents recorded in the active database, so the result depends on those extents
        /// being up to date.
        /// </summary>
        public static void ZoomToExtents()
        {
            ZoomToWindow(Database.Extmin.X, Database.Extmin.Y, Database.Extmax.X, Database.Extmax.Y);
        }
        
        /// <summary>
        /// A null or empty list does nothing. The ids are copied into an ObjectIdCollection because
        /// the database call takes that type.
        /// </summary>
        public static void ReclaimMemoryFromErasedObjects(List<ObjectId> erasedObjectIds)
        {
            if (erasedObjectIds?.Count > 0)
            {
                var erasedIds = new ObjectIdCollection();
                foreach (ObjectId id in erasedObjectIds)
                    erasedIds.Add(id);
                if (erasedIds.Count > 0)
                {
                    // A failure is logged rather than thrown, so callers can run this after
                    // erasing without guarding it.
                    try { Database.ReclaimMemoryFromErasedObjects(erasedIds); }
                    catch (Exception ex) { Log.Error("Failed to reclaim memory from erased objects. Exception: {0}", ex); }
                }
                
            }
        }

        /// <summary>
        /// Ids that are already erased are skipped, so passing the same id twice does not erase it
        /// twice. The returned list holds only the ids erased by this call, which suits
        /// ReclaimMemoryFromErasedObjects once the transaction is committed.
        /// </summary>
        public static List<ObjectId> RemoveEntities(List<ObjectId> ids, Transaction transaction)
        {
            var removedIds = new List<ObjectId>();
            foreach (var id in ids)
            {
                if (!id.IsErased)
                {
                    DBObject dbObject = transaction.GetObject(id, OpenMode.ForWrite);
                    dbObject.Erase();
                    // Returns the object to read mode inside the caller's transaction once the
                    // erase is done. The transaction still belongs to the caller, who must commit
                    // it.
                    dbObject.DowngradeOpen();
                    removedIds.Add(id);
                }
            }
            return removedIds;
        }

        /// <summary>
        /// Same steps as the overload above, for code that works through the AcadTransaction
        /// wrapper instead of a raw Transaction.
        /// </summary>
        public static List<ObjectId> RemoveEntities(List<ObjectId> ids, AcadTransaction transaction)
        {
            var removedIds = new List<ObjectId>();
            foreach (var id in ids)
            {
                if (!id.IsErased)
                {
                    DBObject dbObject = transaction.GetObject(id, OpenMode.ForWrite);
                    dbObject.Erase();
                    dbObject.DowngradeOpen();
                    removedIds.Add(id);
                }
            }
            return removedIds;
        }

        /// <summary>
        /// A group is cleared of its members before being erased, so the member entities are
        /// detached and stay in the drawing. Ids that are not groups are erased without clearing.
        /// </summary>
        public static List<ObjectId> RemoveGroups(List<ObjectId> ids, Transaction transaction)
        {
            var removedIds = new List<ObjectId>();
            foreach (var id in ids)
            {
                if (!id.IsErased)
                {
                    DBObject dbObject = transaction.GetObject(id, OpenMode.ForWrite);
                    var group = dbObject as Group;
                    if(group != null) group.Clear();
                    dbObject.Erase();
                    dbObject.DowngradeOpen();
                    removedIds.Add(id);
                }
            }
            return removedIds;
        }

        /// <summary>
        /// False when there is no working database, or when the id belongs to a different database
        /// such as a side-loaded one.
        /// </summary>
        public static bool IsObjectFromThisDatabase(ObjectId id)
        {
            return HostApplicationServices.WorkingDatabase != null && id.Database == HostApplicationServices.WorkingDatabase;
        }

        /// <summary>
        /// Needs a current project, because its id, ProjectID, ProjectTitle and sysDate are read
        /// without a null check.
        /// </summary>
        public static void SetConnection(string version)
        {
            string connection = ServiceLocator.DatabaseConnectionName;
            var project = ServiceLocator.Manager.Project.CurrentProject;
        
            // The connection xrecord holds the connection name, then the database guid. Connect
            // later compares that guid with the database currently connected.
            var connectionXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateTextXValue(connection), ExtensionDictionaryManager.CreateGuidXValue(ServiceLocator.System.About.GetDatabaseId()));
            // The value order here (guid, ProjectID, ProjectTitle, date) must match the indexes 0
            // to 3 read in GetProjectFromExtensionDictionary.
            var projectXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateGuidXValue(project.Id), ExtensionDictionaryManager.CreateTextXValue((project["ProjectID"]).ToString()), ExtensionDictionaryManager.CreateTextXValue((project["ProjectTitle"]).ToString()), ExtensionDictionaryManager.CreateDateXValue(((Cydaria.HolebaseSI.Model.Entity)project).sysDate.Value) );
            var versionXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateTextXValue(version));

            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {
               
                var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                ExtensionDictionaryManager.AddXRecord(HBSI_CONNECTION_XREF, bt, connectionXRecord, transaction);
                ExtensionDictionaryManager.AddXRecord(HBSI_PROJECT_XREF, bt, projectXRecord, transaction);
                
                // The created-by version is written only once, when no non-blank value exists yet.
                // Later calls leave it alone, and SetUpdatedByVersion records any later version.
                string createdByVersion = ExtensionDictionaryManager.GetXRecordAsText(bt, HBSI_VERSION_CREATED_XREF, transaction);

                if (string.IsNullOrWhiteSpace(createdByVersion))
                {
                    ExtensionDictionaryManager.AddXRecord(HBSI_VERSION_CREATED_XREF, bt, versionXRecord, transaction);
                }
                    
                bt.DowngradeOpen();
                transaction.Commit();
            }
        }

        /// <summary>
        /// True only when the drawing holds a complete stored link, a project is open, and the
        /// stored link equals LiveConnection.
        /// </summary>
        public static bool HasConnection()
        {
            ProjectConnection storedConnection = GetHBSIConnection();
            return storedConnection != null && ServiceLocator.Manager.Project.HasCurrentProject && storedConnection.Equals(LiveConnection);
        }

        /// <summary>
        /// Returns null when no drawing is open, or when either the connection record or the
        /// project record is missing or incomplete.
        /// </summary>
        public static ProjectConnection GetHBSIConnection()
        {
            ProjectConnection storedConnection = null;
            if (Document != null)
            {
                // The document is locked so the transaction can be started even when the call
                // comes from outside a command.
                using (Document.LockDocument(DocumentLockMode.ProtectedAutoWrite, null, null, true))
                {
                    using (Transaction transaction = Database.TransactionManager.StartTransaction())
                    {
                        var namedObjectsDictionary = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;
                        var storedSqlConnection = GetConnectionFromExtensionDictionary(namedObjectsDictionary, transaction);
                        if (storedSqlConnection != null)
                        {
                            var storedProject = GetProjectFromExtensionDictionary(namedObjectsDictionary, transaction);
                            if (storedProject != null)
                            {
                                storedConnection = new ProjectConnection {Project = storedProject, Connection = storedSqlConnection};
                            }
                        }
                        transaction.Commit();
                    }
                }
            }
            return storedConnection;
        }

        /// <summary>
        /// The stored link only applies when its database guid matches the database currently
        /// connected. Otherwise the result is IncorrectDatabase.
        /// </summary>
        public static ProjectConnectionState Connect(ProjectConnection connection)
        {
            var state = ProjectConnectionState.Success;
            var databaseId = ServiceLocator.System.About.GetDatabaseId();
            if (connection.Connection.DBGuid.Equals(databaseId))
            {
                // The project is looked up by the guid stored in the drawing. If it is not found,
                // the result is ProjectNotFound and any project already open stays open.
                var project = ServiceLocator.Manager.Project.GetProject(connection.Project.Id);
                if (project == null) 
                {
                    state = ProjectConnectionState.ProjectNotFound;
                }
                else
                {
                    // Any open project is closed before the stored one is opened, so only one
                    // project is current at a time.
                    if (ServiceLocator.Manager.Project.HasCurrentProject) ServiceLocator.Manager.Project.CloseProject();
                    ServiceLocator.Manager.Project.OpenProject(project.Id);
                    project = ServiceLocator.Manager.Project.CurrentProject;
                    // Resetting the cache and the modified profile views drops values that
                    // belonged to the previous project. The two exaggerations are then reloaded
                    // from this drawing, and GetVerticalExaggeration stores the current setting in
                    // the drawing if none was saved.
                    Reset();
                    ProfileManager.ModifiedProfileViews?.Clear();
                    Settings.Settings.PlanStripsVerticalExaggeration = GetVerticalExaggeration(false);
                    Settings.Settings.VerticalExaggeration = GetVerticalExaggeration(true);
                    // The result is OutOfDate only when the timestamp has changed and the
                    // project id or title differs as well. A timestamp change alone leaves the
                    // state as Success.
                    if (project.sysDate.Equals(connection.Project.TimeStamp) == false && ((project["ProjectID"]).Equals(connection.Project.ProjectId) == false || (project["ProjectTitle"]).Equals(connection.Project.Title) == false))
                    {
                        state = ProjectConnectionState.OutOfDate;
                    }
                }
            }
            else
            {
                state = ProjectConnectionState.IncorrectDatabase;
            }
            return state;
        }
        
        /// <summary>
        /// Stores the plan strips group id so GetPlanStripsGroupId can find the group again in
        /// later sessions.
        /// </summary>
        public static void SavePlanStripsGroupId(ObjectId planStripsGroup)
        {
            var planStripsGroupRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(planStripsGroup));
            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {

                var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                ExtensionDictionaryManager.AddXRecord(HBSI_PLAN_STRIPS_GROUP_XREF, bt, planStripsGroupRecord, transaction);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Both ids are written in one transaction, so a committed drawing has both keys updated
        /// together.
        /// </summary>
        public static void StoreMasterGroups(ObjectId masterGroup, ObjectId excludedGroup)
        {
            var masterGroupRecord   = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(masterGroup));
            var excludedGroupRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(excludedGroup));
            
            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {
               
                var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                ExtensionDictionaryManager.AddXRecord(HBSI_MASTER_GROUP_XREF, bt, masterGroupRecord, transaction);
                ExtensionDictionaryManager.AddXRecord(HBSI_EXCLUDED_MASTER_GROUP_XREF, bt, excludedGroupRecord, transaction);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Uses the caller's transaction, so it can run inside work already in progress. A type not
        /// listed in the switch gives ObjectId.Null.
        /// </summary>
        public static ObjectId GetMasterGroupId(MasterGroupType type, Transaction transaction)
        {
            ObjectId masterGroupId = ObjectId.Null;
            switch (type)
            {
                case MasterGroupType.Locations:
                    masterGroupId = GetMainMasterGroupId(transaction);
                    break;
                case MasterGroupType.Excluded:
                    masterGroupId = GetExcludedMasterGroupId(transaction);
                    break;
                case MasterGroupType.PlanStrips:
                    masterGroupId = GetPlanStripsGroupId(transaction);
                    break;
            }
            return masterGroupId;
        }

        /// <summary>
        /// This and the two lookups below return ObjectId.Null when the key is missing or its
        /// xrecord does not hold exactly one value.
        /// </summary>
        public static ObjectId GetMainMasterGroupId(Transaction transaction)
        {
            return GetMasterGroup(HBSI_MASTER_GROUP_XREF, transaction);
        }

        public static ObjectId GetExcludedMasterGroupId(Transaction transaction)
        {
            return GetMasterGroup(HBSI_EXCLUDED_MASTER_GROUP_XREF, transaction);
        }

        public static ObjectId GetPlanStripsGroupId(Transaction transaction)
        {
            return GetMasterGroup(HBSI_PLAN_STRIPS_GROUP_XREF, transaction);
        }

        /// <summary>
        /// The style group name and id are written in the same transaction so they stay in step.
        /// </summary>
        public static void SaveStyleGroupMetadata(string styleGroupName, Guid styleGroupId)
        {
            var styleGroupNameXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateTextXValue(styleGroupName));
            var styleGroupIdXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateGuidXValue(styleGroupId));

            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {

                var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                ExtensionDictionaryManager.AddXRecord(HBSI_GEOTECHNICAL_STYLE_GROUP_NAME_XREF, bt, styleGroupNameXRecord, transaction);
                ExtensionDictionaryManager.AddXRecord(HBSI_GEOTECHNICAL_STYLE_GROUP_ID_XREF, bt, styleGroupIdXRecord, transaction);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns null when the key is missing or its record does not hold exactly one value. The
        /// same one-value check is used by the other single-value getters below.
        /// </summary>
        public static string GetStyleGroupName()
        {
            string styleName = null;
            using (AcadTransaction transaction = new OpenCloseAcadTransaction())
            {
                var namedObjectsDictionary = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;
                var styleGroupName = ExtensionDictionaryManager.GetXRecord(namedObjectsDictionary, HBSI_GEOTECHNICAL_STYLE_GROUP_NAME_XREF, transaction);
                if (styleGroupName != null && styleGroupName.Length == 1)
                {
                    styleName = ExtensionDictionaryManager.GetXRecordAsText(styleGroupName[0]);
                }
            }
            return styleName;
        }

        /// <summary>
        /// Returns null when the key is missing, when the record does not hold exactly one value,
        /// or when the value does not convert to a Guid.
        /// </summary>
        public static Guid? GetStyleGroupId()
        {
            Guid? styleGroupId = null;
            using (Transaction transaction = Database.TransactionManager.StartOpenCloseTransaction())
            {
                var namedObjectsDictionary = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;
                var styleGroupIdRecord = ExtensionDictionaryManager.GetXRecord(namedObjectsDictionary, HBSI_GEOTECHNICAL_STYLE_GROUP_ID_XREF, transaction);
                if (styleGroupIdRecord != null && styleGroupIdRecord.Length == 1)
                {
                    styleGroupId = ExtensionDictionaryManager.GetXRecordAsGuid(styleGroupIdRecord[0]);
                }
                transaction.Commit();
            }
            return styleGroupId;
        }

        public static void SaveBandByProperty(string bandBy)
        {
            var bandByXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateTextXValue(bandBy));

            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {
                var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                ExtensionDictionaryManager.AddXRecord(HBSI_3D_STICKS_BAND_BY_PROPERTY_XREF, bt, bandByXRecord, transaction);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns null when no band-by property has been saved, leaving the choice of default to
        /// the caller.
        /// </summary>
        public static string GetBandByProperty()
        {
            string bandBy = null;
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                var namedObjectsDictionary = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;
                var bandByRecord = ExtensionDictionaryManager.GetXRecord(namedObjectsDictionary, HBSI_3D_STICKS_BAND_BY_PROPERTY_XREF, transaction);
                if (bandByRecord != null && bandByRecord.Length == 1)
                {
                    bandBy = ExtensionDictionaryManager.GetXRecordAsText(bandByRecord[0]);
                }
            }
            return bandBy;
        }

        /// <summary>
        /// The bool picks the key: true writes the 3D exaggeration key, false writes the plan
        /// strips key.
        /// </summary>
        public static void SaveVerticalExaggeration(double verticalExaggeration, bool is3dExaggeration)
        {
            var verticalExaggerationXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateDoubleXValue(verticalExaggeration));

            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {
                var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                ExtensionDictionaryManager.AddXRecord(is3dExaggeration ?  HBSI_VERTICAL_EXAGGERATION_XREF : HBSI_PLAN_STRIPS_VERTICAL_EXAGGERATION_XREF, bt, verticalExaggerationXRecord, transaction);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Reads the stored value for the chosen kind. If none exists, the current setting is
        /// written into the drawing and also returned. For example, with no record,
        /// is3dExaggeration true and Settings.VerticalExaggeration equal to 2, the method stores 2
        /// and returns 2.
        /// </summary>
        public static double GetVerticalExaggeration(bool is3dExaggeration)
        {
            var key = is3dExaggeration ? HBSI_VERTICAL_EXAGGERATION_XREF : HBSI_PLAN_STRIPS_VERTICAL_EXAGGERATION_XREF;

            double? verticalExaggeration = null;

            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                var namedObjectsDictionary = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;
                var verticalExaggerationXRecord = ExtensionDictionaryManager.GetXRecord(namedObjectsDictionary, key, transaction);
                if (verticalExaggerationXRecord != null && verticalExaggerationXRecord.Length == 1)
                {
                    verticalExaggeration = ExtensionDictionaryManager.GetXRecordAsDouble(verticalExaggerationXRecord[0]);
                }
            }

            if (verticalExaggeration == null)
            {
                //if the exaggeration has not been stored, store it now
                SaveVerticalExaggeration(is3dExaggeration ? Settings.Settings.VerticalExaggeration : Settings.Settings.PlanStripsVerticalExaggeration, is3dExaggeration);
            }

            // The fallback picks the same setting that was just saved, so the returned value and
            // the stored value match.
            return verticalExaggeration ?? (!is3dExaggeration ? Settings.Settings.PlanStripsVerticalExaggeration : Settings.Settings.VerticalExaggeration);

        }


        /// <summary>
        /// Each block imported from the folder is passed to StyleManager.GetMasterPointStyle, and
        /// the returned style is discarded.
        /// </summary>
        public static void CreateDefaultMasterPointStyles(string folder)
        {
            foreach (var block in BlockImport.ImportBlocksIntoLibrary(folder))
            {
                StyleManager.GetMasterPointStyle(block);
            }
        }


        /// <summary>
        /// Both out values are filled even when the method returns false. It returns true when
        /// either version is non-blank.
        /// </summary>
        public static bool HasCreatedByOrUpdatedByVersions(out string createdByVersion, out string updatedByVersion)
        {
            createdByVersion = null;
            updatedByVersion = null;

            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {
                var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                createdByVersion = ExtensionDictionaryManager.GetXRecordAsText(bt, HBSI_VERSION_CREATED_XREF, transaction);
                updatedByVersion = ExtensionDictionaryManager.GetXRecordAsText(bt, HBSI_VERSION_UPDATED_XREF, transaction);
                bt.DowngradeOpen();
                transaction.Commit();
            }

            return !string.IsNullOrWhiteSpace(createdByVersion) || !string.IsNullOrWhiteSpace(updatedByVersion);
        }

        /// <summary>
        /// Records the version that last updated the drawing, separately from the created-by
        /// version that SetConnection writes once.
        /// </summary>
        public static void SetUpdatedByVersion(string version)
        {
            var versionRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateTextXValue(version));

            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {
                var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                ExtensionDictionaryManager.AddXRecord(HBSI_VERSION_UPDATED_XREF, bt, versionRecord, transaction);
                bt.DowngradeOpen();
                transaction.Commit();
            }
        }

        /// <summary>
        /// The updated-by version wins whenever it is non-blank. For example, created "X" with no
        /// updated value returns "X", while created "X" with updated "Y" returns "Y".
        /// </summary>
        public static string GetUpdatedByOrCreatedByVersion()
        {
            string createdByVersion = null;
            string updatedByVersion = null;

            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {
                var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                createdByVersion = ExtensionDictionaryManager.GetXRecordAsText(bt, HBSI_VERSION_CREATED_XREF, transaction);
                updatedByVersion = ExtensionDictionaryManager.GetXRecordAsText(bt, HBSI_VERSION_UPDATED_XREF, transaction);
                bt.DowngradeOpen();
                transaction.Commit();
            }


            return string.IsNullOrWhiteSpace(updatedByVersion) ? createdByVersion : updatedByVersion;
        }

        /// <summary>
        /// After writing, the cached option is reset and IncludeBottomStrata is read again. That
        /// read is kept for its side effect of refreshing the option-available flag; the local
        /// variable itself is not used.
        /// </summary>
        public static void SaveStrataBaseOption(bool include)
        {
            var valueXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateBoolXValue(include));

            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {
                var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                ExtensionDictionaryManager.AddXRecord(HBSI_IGNORE_BOTTOM_STRATA_XREF, bt, valueXRecord, transaction);
                transaction.Commit();
            }
            State.ResetBottomStrataOption();
            var ignoreBaseVariable = IncludeBottomStrata;
        }

        /// <summary>
        /// Returns null when no single-value record exists, which keeps "not set" separate from an
        /// explicit false.
        /// </summary>
        internal static bool? GetStrataBaseOption()
        {
            bool? include = null;
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                var namedObjectsDictionary = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;
                var bottomStrataRecord = ExtensionDictionaryManager.GetXRecord(namedObjectsDictionary, HBSI_IGNORE_BOTTOM_STRATA_XREF, transaction);
                if (bottomStrataRecord != null && bottomStrataRecord.Length == 1)
                {
                    include = ExtensionDictionaryManager.GetXRecordAsBool(bottomStrataRecord[0]);
                }
            }
            return include;
        }

        public static void SavePlanStripLock(bool lockStrips)
        {
            var valueXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateBoolXValue(lockStrips));

            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {
                var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                ExtensionDictionaryManager.AddXRecord(HBSI_LOCK_PLAN_STRIPS_XREF, bt, valueXRecord, transaction);
                transaction.Commit();
            }
            State.ResetLockPlanStrips();
            var ignoreBaseVariable = IncludeBottomStrata;
        }

        /// <summary>
        /// Starts at false rather than null, so a missing record reads as unlocked.
        /// </summary>
        internal static bool? GetPlanStripsLock()
        {
            bool? include = false;
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                var namedObjectsDictionary = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;
                var themeRecord = ExtensionDictionaryManager.GetXRecord(namedObjectsDictionary, HBSI_LOCK_PLAN_STRIPS_XREF, transaction);
                if (themeRecord != null && themeRecord.Length == 1)
                {
                    include = ExtensionDictionaryManager.GetXRecordAsBool(themeRecord[0]);
                }
            }
            return include;
        }

        /// <summary>
        /// The settings are saved, and the cache reset, only when validation reports no problems.
        /// Otherwise nothing is written and the cached settings stay as they were.
        /// </summary>
        public static void SaveEditModeCrossSectionSettings(EditCrossSectionSettings settings)
        {
            EditCrossSectionSettingsManager manager = new EditCrossSectionSettingsManager();
            var validationResult = manager.Validate(settings);
            if (validationResult.Count == 0)
            {
                manager.SaveEditCrossSectionSettings(settings);
                State.ResetEditCrossSectionSettings();
            }
        }

        /// <summary>
        /// A new manager is created for each call; nothing is kept between calls here.
        /// </summary>
        internal static EditCrossSectionSettings GetEditModeCrossSectionSettings()
        {
            EditCrossSectionSettingsManager manager = new EditCrossSectionSettingsManager();
            return manager.GetEditCrossSectionSettings();
        }

        /// <summary>
        /// After the write, the cached factor is reset so HatchScalingFactor does not keep
        /// returning the old value.
        /// </summary>
        public static void SaveHatchScalingFactor(double scale)
        {
            var hatchScaleXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateDoubleXValue(scale));

            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {
                var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                ExtensionDictionaryManager.AddXRecord(HBSI_HATCH_SCALEING_FACTOR_XREF, bt, hatchScaleXRecord, transaction);
                transaction.Commit();
            }
            State.ResetHatchScalingFactor();
        }

        /// <summary>
        /// Returns null when no single-value record exists.
        /// </summary>
        internal static double? GetHatchScalingFactor()
        {
            double? hatchScaleFactor = null;
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                var namedObjectsDictionary = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;
                var hatchScaleFactorDoubleXRecord = ExtensionDictionaryManager.GetXRecord(namedObjectsDictionary, HBSI_HATCH_SCALEING_FACTOR_XREF, transaction);
                if (hatchScaleFactorDoubleXRecord != null && hatchScaleFactorDoubleXRecord.Length == 1)
                {
                    hatchScaleFactor = ExtensionDictionaryManager.GetXRecordAsDouble(hatchScaleFactorDoubleXRecord[0]);
                }
            }
            return hatchScaleFactor;
        }

        /// <summary>
        /// Unlike the cross-section settings, no validation is done before saving.
        /// </summary>
        public static void SaveModellingSectionDefaults(ModellingSectionDefaults defaults)
        {
            ModellingSectionDefaultsManager manager = new ModellingSectionDefaultsManager();
            manager.SaveModellingSectionDefaults(defaults);
            State.ResetModellingSectionDefaults();
        }

        /// <summary>
        /// Every selected group becomes one Guid value in a single xrecord. An empty list still
        /// writes a record with no values, which GetLocationGroups then reads back as null.
        /// </summary>
        public static void SaveLocationGroups(List<Guid> selectedGroups)
        {
            var selectedGroupsXRecordData = new TypedValue[selectedGroups.Count];
            for (int i = 0; i < selectedGroups.Count; i++)
            {
                selectedGroupsXRecordData[i] = ExtensionDictionaryManager.CreateGuidXValue(selectedGroups[i]);
            }

            var selectedGroupsXRecord = ExtensionDictionaryManager.CreateXRecord(selectedGroupsXRecordData);
            
            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {
                var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                ExtensionDictionaryManager.AddXRecord(HBSI_LOCATION_GROUPS_XREF, bt, selectedGroupsXRecord, transaction);
                transaction.Commit();
            }

            // The cache is reset only when it exists; without a cache there is no stale list to
            // clear.
            if (_state != null) _state.ResetLocationGroups();
        }

        /// <summary>
        /// Returns null when the record is missing or empty. Values that do not convert to a Guid
        /// are skipped, so the list can be shorter than the stored record.
        /// </summary>
        public static List<Guid> GetLocationGroups()
        {
            List<Guid> groups = null;
            using (AcadTransaction transaction = new OpenCloseAcadTransaction())
            {
                var namedObjectsDictionary = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;
                var locationGroupsRecord = ExtensionDictionaryManager.GetXRecord(namedObjectsDictionary, HBSI_LOCATION_GROUPS_XREF, transaction);
                if (locationGroupsRecord != null && locationGroupsRecord.Length > 0)
                {
                    groups = new List<Guid>();
                    for (int i = 0; i < locationGroupsRecord.Length; i++)
                    {
                        var guid = ExtensionDictionaryManager.GetXRecordAsGuid(locationGroupsRecord[i]);
                        if(guid != null) groups.Add(guid.Value);
                    }
                }
            }

            return groups;
        }

        /// <summary>
        /// The current site extent and the ground surface share the single-ObjectId storage helpers
        /// below.
        /// </summary>
        public static void SaveCurrentSiteExtent(ObjectId siteExtentsId)
        {
            SaveToDocument(siteExtentsId, HBSI_SITE_EXTENTS_XREF);
        }

        public static ObjectId GetCurrentSiteExtent()
        {
            return GetFromDocument(HBSI_SITE_EXTENTS_XREF);
        }

        /// <summary>
        /// A null or empty list removes the key entirely, so GetAllSiteExtents then returns null
        /// instead of an empty list.
        /// </summary>
        public static void SaveAllSiteExtents(List<ObjectId> allSiteExtents)
        {
            if (allSiteExtents == null || allSiteExtents.Count == 0)
            {
                using (Transaction transaction = Database.TransactionManager.StartTransaction())
                {
                    var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                    if (bt.Contains(HBSI_ALL_SITE_EXTENTS_XREF))
                    {
                        bt.Remove(HBSI_ALL_SITE_EXTENTS_XREF);
                    }
                    transaction.Commit();
                }
            }
            else
            {
                var allSiteExtentsXRecordData = new TypedValue[allSiteExtents.Count];
                for (int i = 0; i < allSiteExtents.Count; i++)
                {
                    allSiteExtentsXRecordData[i] = ExtensionDictionaryManager.CreateObjectIdXValue(allSiteExtents[i]);
                }

                var allSiteExtentsXRecord = ExtensionDictionaryManager.CreateXRecord(allSiteExtentsXRecordData);

                using (Transaction transaction = Database.TransactionManager.StartTransaction())
                {
                    var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                    ExtensionDictionaryManager.AddXRecord(HBSI_ALL_SITE_EXTENTS_XREF, bt, allSiteExtentsXRecord, transaction);
                    transaction.Commit();
                }
            }
            
        }

        /// <summary>
        /// Returns null when the record is missing or empty. Null and erased ids are dropped, so an
        /// existing record whose objects were all erased gives an empty list.
        /// </summary>
        public static List<ObjectId> GetAllSiteExtents()
        {
            List<ObjectId> ids = null;
            using (AcadTransaction transaction = new OpenCloseAcadTransaction())
            {
                var namedObjectsDictionary = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;
                var allSiteExtentsRecord = ExtensionDictionaryManager.GetXRecord(namedObjectsDictionary, HBSI_ALL_SITE_EXTENTS_XREF, transaction);
                if (allSiteExtentsRecord != null && allSiteExtentsRecord.Length > 0)
                {
                    ids = new List<ObjectId>();
                    for (int i = 0; i < allSiteExtentsRecord.Length; i++)
                    {
                        var id = ExtensionDictionaryManager.GetXRecordAsObjectId(allSiteExtentsRecord[i]);
                        if (id != default(ObjectId) && !id.IsErased)
                        {
                            ids.Add(id);
                        }
                    }
                }
            }

            return ids;
        }

        public static void SaveGroundSurface(ObjectId groundSurfaceId)
        {
            SaveToDocument(groundSurfaceId, HBSI_GROUND_SURFACE_XREF);
        }

        /// <summary>
        /// Returns ObjectId.Null when no surface is stored, or when the stored surface has been
        /// erased.
        /// </summary>
        public static ObjectId GetGroundSurface()
        {
            return GetFromDocument(HBSI_GROUND_SURFACE_XREF);
        }

        /// <summary>
        /// Builds a closed rectangle from the working database extents, repeating the first corner
        /// at the end. Extents (0,0) to (10,5) give (0,0), (0,5), (10,5), (10,0), (0,0).
        /// </summary>
        public static Point2dCollection GetModellingExtents()
        {
            Point2dCollection points = new Point2dCollection(5);
            var min = new Point2d(HostApplicationServices.WorkingDatabase.Extmin.X, HostApplicationServices.WorkingDatabase.Extmin.Y);
            var max = new Point2d(HostApplicationServices.WorkingDatabase.Extmax.X, HostApplicationServices.WorkingDatabase.Extmax.Y);
            var min1 = new Point2d(min.X, max.Y);
            var min2 = new Point2d(max.X, min.Y);
            points.Add(min);
            points.Add(min1);
            points.Add(max);
            points.Add(min2);
            points.Add(min);
            return points;
        }

        /// <summary>
        /// Shared writer for the keys that hold a single ObjectId, each in its own transaction.
        /// </summary>
        private static void SaveToDocument(ObjectId value, string key)
        {
            var xRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(value));
            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {
                var bt = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                ExtensionDictionaryManager.AddXRecord(key, bt, xRecord, transaction);
                transaction.Commit();
            }
        }

        /// <summary>
        /// When the stored id points to an erased object, the method returns the default id and
        /// removes the key, so later reads find nothing instead of a dead reference.
        /// </summary>
        private static ObjectId GetFromDocument(string key)
        {
            ObjectId value = default(ObjectId);
            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {
                var namedObjectsDictionary = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;
                var groundSurfaceIdRecord = ExtensionDictionaryManager.GetXRecord(namedObjectsDictionary, key, transaction);
                if (groundSurfaceIdRecord != null && groundSurfaceIdRecord.Length == 1)
                {
                    value = ExtensionDictionaryManager.GetXRecordAsObjectId(groundSurfaceIdRecord[0]);
                    if (value != default(ObjectId) && value.IsErased)
                    {
                        value = default(ObjectId);
                        ExtensionDictionaryManager.RemoveXRecord(key, namedObjectsDictionary, transaction);
                    }
                    transaction.Commit();
                }
            }
            return value;
        }

        /// <summary>
        /// Index 0 is read as the connection name, and index 1 is turned into a Guid from its
        /// string form, in the order SetConnection writes them. Returns null when the key is
        /// missing.
        /// </summary>
        private static Connection GetConnectionFromExtensionDictionary(DBDictionary namedObjectsDictionary, Transaction transaction)
        {
            Connection connection = null;
            var connectionRecord = ExtensionDictionaryManager.GetXRecord(namedObjectsDictionary, HBSI_CONNECTION_XREF, transaction);
            if (connectionRecord != null)
            {
                connection = new Connection
                {
                    ConnectionName = connectionRecord[0].Value as string,
                    DBGuid = new Guid(connectionRecord[1].Value as string),
                };
            }
            return connection;
        }
        
        /// <summary>
        /// At least four values are needed. A record with fewer gives null, which leaves
        /// GetHBSIConnection without a stored link.
        /// </summary>
        private static Project GetProjectFromExtensionDictionary(DBDictionary namedObjectsDictionary, Transaction transaction)
        {
            Project project = null;
            var projectRecord = ExtensionDictionaryManager.GetXRecord(namedObjectsDictionary, HBSI_PROJECT_XREF, transaction);
            if (projectRecord != null && projectRecord.Length > 3)
            {
                project = new Project
                {
                    Id = ExtensionDictionaryManager.GetXRecordAsGuid(projectRecord[0]).Value,
                    ProjectId = ExtensionDictionaryManager.GetXRecordAsText(projectRecord[1]),
                    Title = ExtensionDictionaryManager.GetXRecordAsText(projectRecord[2]),
                    TimeStamp = ExtensionDictionaryManager.GetXRecordAsDate(projectRecord[3]).Value,
                };
            }
            return project;
        }

        /// <summary>
        /// Reads through the caller's transaction instead of opening its own, which is why the
        /// master group getters take a transaction.
        /// </summary>
        private static ObjectId GetMasterGroup(string key, Transaction transaction)
        {
            ObjectId masterPointsGroupId = ObjectId.Null;
            var namedObjectsDictionary = transaction.GetObject(Database.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;
            var masterGroupIdRecord = ExtensionDictionaryManager.GetXRecord(namedObjectsDictionary, key, transaction);
            if (masterGroupIdRecord != null && masterGroupIdRecord.Length == 1)
            {
                masterPointsGroupId = ExtensionDictionaryManager.GetXRecordAsObjectId(masterGroupIdRecord[0]);
            }
            return masterPointsGroupId;
        }
    }
}
