using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Microsoft.SqlServer.Types;
using NHibernate;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model;
using System.Linq;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using System.Windows.Media.Imaging;
using System.Threading.Tasks;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Cydaria.HolebaseSI.Model.Dynamic;
using ThinkGeo.MapSuite.Core;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using System.Data;
using Cydaria.HolebaseSI.Model.Security;
using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;

namespace Cydaria.HolebaseSI.Manager.Project
{
    using Model = Cydaria.HolebaseSI.Model;
    [Serializable()]
	public class ProjectManager
	{
        private string _tempPLGRPTableName;
        private string _tempPLTableName;

        
        private HolebaseSI.Model.Dynamic.DynamicModel _currentProject;

        public ProjectManager()
        {
            // By default these delegates store the project in this instance. Callers can replace
            // both delegates so the current project lives somewhere else. If only one is replaced,
            // the getter and setter read and write different places.
            SetCurrentProject = (d) => { _currentProject = d; };
            GetCurrentProject = () => _currentProject;
        }

        /// <summary>
        /// Get current project.
        /// Will set the current project in the ProjectManager and call the Set delegate.
        /// </summary>
        public HolebaseSI.Model.Dynamic.DynamicModel CurrentProject
        {
            get
            {
                //Use the function delegate to get the current project instead of the internal copy.
                return GetCurrentProject();                
            }
            private set
            {
                // This is a reference comparison, so assigning the same instance again raises no
                // ProjectChanged. A freshly loaded copy of the same project still raises it.
                if (GetCurrentProject() != value)
                {
                    //Use the set delegate to set the current project in the correct app pointer.
                    SetCurrentProject(value);
                    ProjectChanged(this, EventArgs.Empty);
                }
            }
        }

        private Func<HolebaseSI.Model.Dynamic.DynamicModel> _getCurrentProject;

        /// <summary>
        /// This is a delegate that should be provided by service users to point the project manager at the correct, local version of the project.
        /// </summary>
        public Func<HolebaseSI.Model.Dynamic.DynamicModel> GetCurrentProject
        {
            get { return _getCurrentProject; }
            set { _getCurrentProject = value; }
        }

        private Action<HolebaseSI.Model.Dynamic.DynamicModel> _setCurrentProject;

        /// <summary>
        /// This is a delegate that can be provided by service users to point the project manager at the correct, local version of the project.
        /// </summary>
        public Action<HolebaseSI.Model.Dynamic.DynamicModel> SetCurrentProject
        {
            get { return _setCurrentProject; }
            set { _setCurrentProject = value; }
        }
       
        public Guid? CurrentProjectID
        {
            get
            {
                if (CurrentProject != null)
                {
                    return CurrentProject.Id;
                }
                else
                {
                    Log.Debug("Project id requested when project is null");
                    return null;
                }
            }
        }

        public Guid? CurrentProjectConfigPackId
        {
            get
            {
                if (CurrentProject != null)
                {
                    // The value comes back as null if the field is missing or is not a Guid.
                    return CurrentProject["uui_ConfigPack"] as Guid?;
                }
                else
                {
                    Log.Debug("Project id requested when project is null");
                    return null;
                }
            }
        }

        public bool HasCurrentProject
        {
            get { return CurrentProject != null; }
        }

        public bool DatabaseRebuildRequired
        {
            get
            {
                if (CurrentProject == null)
                    return false;

                // A null flag counts as false. The cast below throws if the stored value is not a
                // bool.
                if (CurrentProject["RequiresDbRebuild"] == null)
                    return false;

                return (bool)CurrentProject["RequiresDbRebuild"];
            }
        }

        public bool HasCustomisation
        {
            get
            {
                if (CurrentProject == null)
                    return false;

                // A null flag counts as false, the same as RequiresDbRebuild above.
                if (CurrentProject["IsCustomised"] == null)
                    return false;

                return (bool)CurrentProject["IsCustomised"];
            }
        }

        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check.
        /// </summary>
        public event EventHandler ProjectChanged = (a, b) => { };

        public event EventHandler ProjectLoaded = (a, b) => { };

        /// <summary>
        /// Load in memory project into the current project, then call load or create project
        /// </summary>
        /// <param name="projectId"></param>
        public void OpenProject(Guid projectId)
        {
            // Load returning null means no Project row has this id; the manager then throws and
            // leaves the current project unchanged.
            DynamicModel proj = ServiceLocator.DirectSQLManager.Load("Project", projectId);
            if (proj == null) throw new ProjectManagerException(ProjectManagerException.ErrorType.NullProject, string.Format(ProjectResources.ProjectNotFoundWithID, projectId.ToString()));
            CurrentProject = proj;

            //Flag to rebuild db after date issue with postgres fix.
            if (proj["RequiresDbRebuild"] != null && (bool)proj["RequiresDbRebuild"])
            {

                // ServiceLocator.Reset runs on both branches, after the new project has been set.
                // When the rebuild flag is set it is cleared only after the reset, and the flag is
                // saved back so the rebuild happens on this open only.
                ServiceLocator.Reset(false);
                proj["RequiresDbRebuild"] = false;
                ServiceLocator.DirectSQLManager.Update(proj);

            }
            else
            {
                ServiceLocator.Reset(false);
            }

            // ProjectLoaded fires only after the reset. ProjectChanged already fired earlier, when
            // the current project was assigned, so handlers see ProjectChanged before the services
            // are reset.
            ProjectLoaded(this, new EventArgs());

        }

        /// <summary>
        /// Delete all project data associated with a project in rnak order, beware fistful of tears.
        /// </summary>
        public void DeleteAllProjectData()
        {
            if (CurrentProject != null)
            {
                // Every non-static, non-view entity apart from Project itself gets one DELETE
                // filtered on the current project id. Tables are cleared in the order the model
                // lists them. If one fails, the ones already cleared stay deleted and the rest are
                // not attempted. The Project row is kept.
                foreach (HierarchyEntityDefinition ed in ServiceLocator.CPM.Model.Entities)
                {
                    if (ed.EntityName.ToUpper() != "Project".ToUpper() && ed.Entity.IsStatic == false && ed.Entity.IsView == false)
                    {
                        var sql = "DELETE " + ed.Entity.TableName + " where Project = @projectId";
                        var query = new DirectSQLQuery(sql);
                        query.AddParameter("@projectId", CurrentProjectID);
                        try
                        {
                            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Error deleting project data, SQL : " + sql);
                            // Throwing the caught exception again this way resets its stack trace
                            // to this line.
                            throw ex;
                        }
                    }
                }
            }
        }

        public void ReloadProject()
        {
            if (CurrentProject != null)
                CurrentProject = ServiceLocator.DirectSQLManager.Load("Project", CurrentProject.Id);
        }

        /// <summary>
        /// Load in memory project into the current project, then call load or create project
        /// </summary>
        /// <param name="projectId"></param>
        public void LoadProjectConfigPack(HolebaseSI.Model.Dynamic.DynamicModel project)
        {
            if (ProgressFeedback != null)
            {
                ProgressFeedback(this, new PrcoessEventArgs(ProjectResources.CreatingProject, 10));
            }

            // The flags are saved before the options are copied. If the copy fails, the project is
            // already marked as having data.
            project["HasData"] = true;
            project["AutomaticallyImportAbbreviations"] = true;
            project["AutomaticallyCreateUndefinedPicklistEntries"] = true;
            ServiceLocator.DirectSQLManager.Update(project);
            if (ProgressFeedback != null)
            {
                ProgressFeedback(this, new PrcoessEventArgs(ProjectResources.CreatingProject, 50));
            }
            DirectSQLQuery query = new DirectSQLQuery();
            query.AddParameter("@ProjectId", project.Id);
            query.AddParameter("@ConfigPackId", project["uui_ConfigPack"]);

            if (ProgressFeedback != null)
            {
                ProgressFeedback(this, new PrcoessEventArgs(ProjectResources.CreatingProject, 75));
            }
            // Template options for the project's config pack are copied into project-level
            // options. Running this twice for the same project inserts the rows twice. A null
            // config pack matches no template rows, so nothing is copied.
            query.Sql = @"

                INSERT INTO [dbo].[CPM_OptionDefinition]
                           (
                           [Key]
                           ,[Value]
                           ,[Project]
                           )
               SELECT [Key]
                      ,[Value]
                      ,@ProjectId
                FROM [dbo].[CPM_Template_OptionDefinition]
                WHERE ConfigPack = @ConfigPackId
            ";

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
            if (ProgressFeedback != null)
            {
                ProgressFeedback(this, new PrcoessEventArgs(ProjectResources.CreatingProject, 100));
            }
        }

        /// <summary>
        /// Set the progress of a long running function, bind to the ProgressFeedback event for updates
        /// </summary>
        /// <param name="percent"></param>
        public void SetExternalProgress(int percent)
        {
            if (ProgressFeedback != null)
            {
                ProgressFeedback(this, new PrcoessEventArgs(ProjectResources.CreatingProject, percent));
            }
        }

        /// <summary>
        /// Reset the instance of the ProjectManager
        /// </summary>
        public void Reset()
        {
            CurrentProject = null;
		}

        /// <summary>
        /// Get a list of the projects the user has opened, eg appears on the Projects screen
        /// </summary>
        /// <returns></returns>
        public List<ProjectUser> GetCurrentProjectList()
		{
            DetachedCriteria cri = DetachedCriteria.ForEntityName("ProjectUser");
            cri.Add(Restrictions.Eq(ModelNames.GetPropertyName<ProjectUser>(x => x.uui_User), ServiceLocator.Manager.Auth.CurrentUserId));
            // The cast assumes the persistence layer returns a concrete List; any other IList
            // implementation makes the cast throw.
            return (List<ProjectUser>)ServiceLocator.Persistance.List<ProjectUser>(cri);
		}

        /// <summary>
        /// Has the project been imported? The HasData flag
        /// </summary>
        /// <param name="projectId"></param>
        public bool IsProjectSetup(Guid projectId)
        {
            // Checking first gives a clear "not found" error instead of a failed scalar load. It
            // costs one extra full project load.
            if (IsProjectAvailable(projectId))
            {
                var crit = Persistance.SQLCriteria.ForEntity("Project", "p");
                crit.AddWhere("p.Id", projectId, true);
                crit.Projections.Add(new Model.Persistance.SQLProjection("HasData", "HasData"));

                return ServiceLocator.DirectSQLManager.Load<bool>(crit);
            }

            throw new ProjectManagerException(ProjectManagerException.ErrorType.Other, "Project cannot be found: " + projectId);
            
        }

        /// <summary>
        /// Get the project bounds from sql
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public SqlGeometry GetProjectBounds(Guid projectId)
        {
            //This is not using SQLCriteria as it is a function that returns a sqlgemoetry object which acnnot be instantiated by NHib, will reurn a string by default
            var query = new DirectSQLQuery("SELECT Bounds FROM COR_Project WHERE Id = @projectId");
            query.Parameters.Add("@projectId", projectId);
            // If there is no row, or Bounds is NULL, the result is null rather than an exception.
            return ServiceLocator.DirectSQLManager.ExecuteScalar(query) as SqlGeometry;
        }

        /// <summary>
        /// Get the longlat bounds from sql
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public SqlGeometry GetProjectLongLatBounds(Guid projectId)
        {
            //This is not using SQLCriteria as it is a function that returns a sqlgemoetry object which acnnot be instantiated by NHib, will reurn a string by default
            var query = new DirectSQLQuery("SELECT LongLatBounds FROM COR_Project WHERE Id = @projectId");
            query.Parameters.Add("@projectId", projectId);
            return ServiceLocator.DirectSQLManager.ExecuteScalar(query) as SqlGeometry;
        }

        public double[] GetProjectLongLatBoundingBox(Guid projectId)
        {
            // Corner 1 of STEnvelope is the minimum x/y and corner 3 is the maximum. For example,
            // bounds from (1,2) to (5,8) give xmin 1, xmax 5, ymin 2, ymax 8.
            string sqlStatement =
                "SELECT geometry::UnionAggregate(LongLatBounds).STEnvelope().STPointN(1).STX as xmin, " +
                "geometry::UnionAggregate(LongLatBounds).STEnvelope().STPointN(3).STX as xmax, " +
                "geometry::UnionAggregate(LongLatBounds).STEnvelope().STPointN(1).STY as ymin, " +
                "geometry::UnionAggregate(LongLatBounds).STEnvelope().STPointN(3).STY as ymax " +
                $"FROM COR_Project WHERE Id = @projectId";

            DirectSQLQuery query = new DirectSQLQuery(sqlStatement);
            query.Parameters.Add("@projectId", projectId);

            // The order is xmin, xmax, ymin, ymax, which is not the usual minx, miny, maxx, maxy.
            // If no row matches, all four stay 0. A NULL aggregate makes the double cast throw.
            double[] boundingBox = new double[4];
            using (var reader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    boundingBox[0] = (double)reader["xmin"];
                    boundingBox[1] = (double)reader["xmax"];
                    boundingBox[2] = (double)reader["ymin"];
                    boundingBox[3] = (double)reader["ymax"];
                }
            }
            return boundingBox;
        }

        /// <summary>
        /// Get the project centroid from sql
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public SqlGeometry GetProjectCentroid(Guid projectId)
        {
            //This is not using SQLCriteria as it is a function that returns a sqlgemoetry object which acnnot be instantiated by NHib, will reurn a string by default
            var query = new DirectSQLQuery("SELECT Centroid FROM COR_Project WHERE Id = @projectId");
            query.Parameters.Add("@projectId", projectId);
            return ServiceLocator.DirectSQLManager.ExecuteScalar(query) as SqlGeometry;
        }

        /// <summary>
        /// Get the project logo as a byte array
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public byte[] GetProjectLogoBytes(Guid projectId)
        {
            byte[] logo = null;
            try
            {
                var query = new DirectSQLQuery("SELECT Logo FROM COR_Project WHERE Id = @Id");
                query.AddParameter("@Id", projectId);

                using (var reader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
                {
                    object res = null;

                    // If several rows come back, the last one wins. A DBNull value is not null, so
                    // it reaches the byte[] conversion below and fails there with the conversion
                    // error logged.
                    while (reader.Read())
                        res = reader[0];

                    if (res == null)
                        Log.Error($"Null return for Project Logo for Project: {projectId}");
                    else
                    {
                        logo = res as byte[];
                        if (logo == null) Log.Error($"Error converting sql result to byte array for project id: {projectId}");
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error($"Unknown error retrieving Logo data for project: {projectId}");
                throw e;
            }

            return logo;
        }

        /// <summary>
        /// Get the project logo as a BitmapImage
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public BitmapImage GetProjectLogo(Guid projectId)
        {
            return ServiceLocator.Manager.Office.ConvertBytesToBitmap(GetProjectLogoBytes(projectId));
        }

        /// <summary>
        /// How many projects are in the database?
        /// </summary>
        /// <returns></returns>
        public Int32 CountProjects()
        {
            DetachedCriteria cri = DetachedCriteria.ForEntityName("Project");
            return ServiceLocator.Persistance.Count<Model.Dynamic.DynamicModel>(cri);
        }

        /// <summary>
        /// Get a list of all project objects, with optional filter on ConfigPackId
        /// </summary>
        /// <param name="ConfigPack"></param>
        /// <returns></returns>
        public HolebaseSI.Model.Dynamic.DynamicModel[] GetAllProjects(Guid? ConfigPack = null)
        {
            var sc = SQLCriteria.ForEntity("Project", "p");
            if (ConfigPack != null)
            {
                sc.AddWhere("p.ConfigPack", ConfigPack.Value, true);
            }
            // Projects marked for deletion are left out. The null test is needed because comparing
            // NULL with != is never true in SQL.
            sc.AddWhere("[sysAction] != 'delete' or [sysAction] is null", true);
            sc.AddOrder("p.ProjectID");
            return ServiceLocator.DirectSQLManager.List<DynamicModel>(sc).ToArray();

        }

        public Guid[] GetAllProjectIDs(Guid? ConfigPack = null)
        {
            var sc = SQLCriteria.ForEntity("Project", "p");
            
            sc.Projections.Add(new SQLProjection("Id", "p.[Id]"));
            if (ConfigPack != null)
            {
                sc.AddWhere("p.ConfigPack", ConfigPack.Value, true);
            }
            sc.AddWhere("[sysAction] != 'delete' or [sysAction] is null", true);
            
            return ServiceLocator.DirectSQLManager.List<Guid>(sc).ToArray();

        }


        /// <summary>
        /// Get a project object
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DynamicModel GetProject(Guid id)
        {
            return ServiceLocator.DirectSQLManager.Load("Project", id);
        }

        public bool IsProjectAvailable(Guid projectId)
        {
            return GetProject(projectId) != null;
        }
        

        public Guid GetProjectCoordinateSystem(Guid id)
        {
            var project = ServiceLocator.DirectSQLManager.Load("Project", id);
            // This throws if the project does not exist, or if it has no coordinate system set.
            return Guid.Parse(project["uui_MapCoordinateSystem"].ToString());
        }

        /// <summary>
        /// Gets a list of active project ids
        /// </summary>
        /// <returns></returns>
        public List<Guid> GetActiveProjectids()
        {
            List<Guid> ids = new List<Guid>();
            string sql = @"
                    SELECT Id 
                    FROM COR_Project 
                    WHERE 
                        (sysAction is null OR sysAction != 'delete')
                    AND HasData = 1;
                    ";
            try
            {
                // The reader is closed only on success; if reading throws, it is left open.
                IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(
                    sql);
                while (reader.Read())
                {
                    ids.Add(reader.GetGuid(0));
                }
                reader.Close();
                return ids;
            }
            catch(Exception ex)
            {
                Log.Error("Error getting list of projects for upgrade, sql : " + sql, ex);
                throw ex;
            }
        }
        
        /// <summary>
        /// Close the project
        /// </summary>
        public void CloseProject()
        {
            CurrentProject = null;
            // The config pack id is cleared before the reset so that services rebuilt by the reset
            // do not pick up the old pack.
            ServiceLocator.ConfigPackId = null;
            ServiceLocator.Reset(false);
		}

        public async Task DeleteProject(Guid id)
        {
            EntityDefinition entity = ServiceLocator.CPM.Model.GetEntity("Project");
            await ServiceLocator.Manager.Model.Delete(entity, new List<Guid>() { id });
        }
        

        /// <summary>
        /// Repoint the ProjectUser record associated with adding the project to the user's project list to this one
        /// </summary>
        /// <param name="id"></param>
        /// <returns>-1 = error (removing current user from a project that doesn't have that right), 0 = no updates, 1 = current user removed, 2 = current user added</returns>
        public int MarkCurrentProject(Guid id)
        {
            List<ProjectUser> list = GetCurrentProjectList();
            int result = 0;
            // This works as a toggle. If the project is already in the user's list, all its
            // entries are hard-deleted and the result is 1. Otherwise an entry is added and the
            // result is 2. The condition below uses the list read before the deletes, so it is
            // never true after a removal. -1 is never returned.
            foreach (var item in list.Where(x => x.uui_Project == id))
            {
                //Deleting ProjectUser should also purge data.
                ServiceLocator.Persistance.HardDelete(item);
                result = 1;
            }
            if (!list.Any(x => x.uui_Project == id))
            {
                // This throws InvalidOperationException when no user is logged in.
                ProjectUser projectUser = new ProjectUser { uui_Project = id, uui_User = ServiceLocator.Manager.Auth.CurrentUserId.Value };
                ServiceLocator.Persistance.Save(projectUser);
                result = 2;
            }
            return result;
        }

        public void SetProjectCurrentStatus(Guid projectId, bool isCurrent)
        {
            Guid user = ServiceLocator.Manager.Auth.CurrentUserId.Value;

            Action<DirectSQLQuery> addParams = (q) => { q.AddParameter("@userId", user); q.AddParameter("@projectId", projectId); q.AddParameter("@sysUser", user); };

            DirectSQLQuery check = new DirectSQLQuery(
                "select count(*) from [SYS_ProjectUser] where [User] = @userId and [Project] = @projectId and (sysAction is null or sysAction != 'delete')");

            addParams(check);

            // The count ignores soft-deleted rows. The delete branch below removes every row for
            // the pair, soft-deleted ones included.
            int recs = Convert.ToInt32(ServiceLocator.DirectSQLManager.ExecuteScalar(check));

            if (isCurrent)
            {
                if (recs > 0)
                {
                    DirectSQLQuery mark = new DirectSQLQuery(
                        "update [SYS_ProjectUser] set [Current] = 1, [sysUser] = @sysUser where [User] = @userId and [Project] = @projectId and (sysAction is null or sysAction != 'delete')");

                    addParams(mark);

                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(mark);
                }
                else
                {
                    // The model is built only to obtain a new Id for the raw insert; it is never
                    // saved itself.
                    ProjectUser model = new ProjectUser { uui_Project = projectId, uui_User = user };

                    DirectSQLQuery mark = new DirectSQLQuery(
                        "insert into [SYS_ProjectUser] ([Id], [sysUser], [Project], [User], [Current]) values (@id, @sysUser, @projectId, @userId, 1)");

                    addParams(mark);

                    mark.AddParameter("@id", model.Id);

                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(mark);
                }
            }
            else
            {
                if (recs > 0)
                {
                    DirectSQLQuery mark = new DirectSQLQuery(
                        "delete from [SYS_ProjectUser] where [User] = @userId and [Project] = @projectId");

                    addParams(mark);

                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(mark);
                }
            }
        }

        /// <summary>
        /// Validate Project
        /// </summary>
        /// <param name="Proj"></param>
        /// <returns></returns>
        public ValidationErrors ValidateProject(HolebaseSI.Model.Dynamic.DynamicModel Proj)
        {
            ValidationErrors errors = new ValidationErrors();
            // A missing id throws instead of being reported as a validation error. Range problems
            // are collected as errors instead.
            if (Proj.Id.Equals(Guid.Empty))
            {
                throw new ProjectManagerException(ProjectManagerException.ErrorType.NullProject, ProjectResources.IDHasNotBeenSet);
            }
            double Long = 0;
            if (Proj["Longitude"] != null)
            {
                // Text that cannot be parsed leaves the value at 0, so it passes the range check.
                double.TryParse(Proj["Longitude"].ToString(), out Long);
                if (Long < -180 || Long > 180)
                {
                    errors.Add(
                        new ValidationError(
                            ProjectResources.LongitudeHasToBeBetween180And180,
                            ValidationStatus.Failed,
                            ValidationSource.Model
                        )
                    );
                }
            }
            double Lat = 0;
            if (Proj["Latitude"] != null)
            {
                double.TryParse(Proj["Latitude"].ToString(), out Lat);
                if (Lat < -90 || Lat > 90)
                {
                    errors.Add(
                        new ValidationError(
                            ProjectResources.LatitudeHasToBeBetween90And90,
                            ValidationStatus.Failed,
                            ValidationSource.Model
                        )
                    );
                }
            }
            errors.AddRange(ServiceLocator.Manager.Model.Validate(Proj));
            return errors;
            
        }

        private DetachedCriteria GetProjectIDCriteria(string projectId)
        {
                DetachedCriteria cri = DetachedCriteria.ForEntityName("Project");
                // ProjectID is the user-facing code, not the Guid Id. Soft-deleted projects are
                // not filtered out here, so a deleted project's code still counts as taken.
                cri.Add(Restrictions.Eq("ProjectID", projectId));
                return cri;
        }

        /// <summary>
        /// Get a project object
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public HolebaseSI.Model.Dynamic.DynamicModel GetProject(string projectId)
        {
            return ServiceLocator.Persistance.List<DynamicModel>(GetProjectIDCriteria(projectId)).FirstOrDefault();
        }

        /// <summary>
        /// Check project ID is not used
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool CheckProjectID(string projectID)
        {
            bool valid = false;

            if (ServiceLocator.Persistance.List<DynamicModel>(GetProjectIDCriteria(projectID)).Count == 0)
            {
                valid = true;
            }
            return valid;
        }

        /// <summary>
        /// Add a new project
        /// </summary>
        /// <param name="id"></param>
        public void AddProject(HolebaseSI.Model.Dynamic.DynamicModel proj)
        {
            var errors = ValidateProject(proj);

            if (errors.HasValidationErrors)
                throw new HBValidationFailedException(ProjectResources.ProjectFailedValidation, errors);

            //make sure that this is populated
            if (proj["uui_ConfigPack"] == null)
            {
                proj["uui_ConfigPack"] = ServiceLocator.CPM.Manager.DefaultConfigPackId;
            }

            ServiceLocator.Persistance.Save(proj);

            //if creating project with data (optional flag in dialog), then we need to load config pack
            if (Convert.ToBoolean(proj["HasData"]))
            {
                LoadProjectConfigPack(proj);
            }

            ServiceLocator.Manager.Auth.LinkUsersToNewProject(proj);

            // A coordinate of exactly 0 on either axis counts as "not set", so a centroid on the
            // equator or the prime meridian is never stored.
            if (proj.Get<decimal?>("Longitude").HasValue)
            {

                if(proj.Get<decimal?>("Longitude").Value != 0)
                {

                    if (proj.Get<decimal?>("Latitude").HasValue)
                    {
                        if (proj.Get<decimal?>("Latitude").Value != 0)
                        {
                            PointShape service_centroid = new PointShape((double)proj.Get<decimal?>("Longitude").Value, (double)proj.Get<decimal?>("Latitude").Value);
                            MapCoordinateSystem coord = null;

                            ServiceLocator.CPM.Map.LoadMapCoordinateSystem(ServiceLocator.Manager.Map.LongLatMapCoordinateSystemKnownGuid, out coord);

                            ServiceLocator.Manager.Map.UpdateProjectCentroid(proj.Id, service_centroid, coord);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Update an existing project
        /// </summary>
        /// <param name="id"></param>
        public void UpdateProject(HolebaseSI.Model.Dynamic.DynamicModel proj)
        {
            // This updates without the config-pack default and without the centroid handling that
            // AddProject applies.
            var errors = ValidateProject(proj);
            if (errors.HasValidationErrors)
                throw new HBValidationFailedException(ProjectResources.ProjectFailedValidation, errors);
            ServiceLocator.DirectSQLManager.Update(proj);
        }

        public event ProcessFeedbackHandler ProgressFeedback;
    }
}
