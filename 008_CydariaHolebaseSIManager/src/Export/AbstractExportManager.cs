using Cydaria.HolebaseSI.Manager.Export.Events;
using Cydaria.HolebaseSI.Manager.Export.Utilities;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.IO;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Export;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Web.Configuration;
using NHibernate;
using NHibernate.Criterion;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Persistance;

namespace Cydaria.HolebaseSI.Manager.Export
{
    public abstract class AbstractExportManager
    {

        /// <summary>
        /// These integers represent states of the export that are raised by the export events
        /// The front end client can then do something at that point (e.g. update a status file)
        /// </summary>
        public const int EXPORT_STAGE_INITIALISING = 0;
        public const int EXPORT_STAGE_PREPARING = 1;
        public const int EXPORT_STAGE_PENDING = 2;
        public const int EXPORT_STAGE_RUNNING = 3;
        public const int EXPORT_STAGE_WRITING_FILE = 4;
        public const int EXPORT_STAGE_WRITING_REFERENCED_FILES = 5;
        public const int EXPORT_STAGE_FINISHED = 6;

        /// <summary>
        /// 1048576 is the number of bytes in one megabyte (1024 × 1024), so
        /// dividing by it yields megabytes.
        /// </summary>
        public const int BYTES_PER_MB = 1048576;

        /// <summary>
        /// These source format details are declared the same as the ones in manager - however the output variations
        /// are relevant for exports - see the FileTypes class for more detail.
        /// </summary>
        public static SourceFormatDetails ExportSourceAGS31 = new SourceFormatDetails("AGS 3.1", SourceFormat.AGS31, new IFileTypes[] { FileType.AGS_FILES }, XMLMappingType.ExportAGS31);
        public static SourceFormatDetails ExportSourceAGS40 = new SourceFormatDetails("AGS 4", SourceFormat.AGS4, new IFileTypes[] { FileType.AGS_FILES }, XMLMappingType.Export);
        public static SourceFormatDetails ExportSourceAGs40_NZ = new SourceFormatDetails("AGS 4 NZ", SourceFormat.AGS4_NZ, new IFileTypes[] { FileType.AGS_FILES }, XMLMappingType.ExportAGS4_NZ);
        public static SourceFormatDetails ExportSourceCSV = new SourceFormatDetails("CSV", SourceFormat.CSV, new IFileTypes[] { FileType.ZIP_FILES });

        /// <summary>
        /// If true (default) the progress events will be fired as the export progresses
        /// </summary>
        protected bool _raiseProgressEvents;

        /// <summary>
        /// All the messages
        /// </summary>
        protected string[] _messages;

        public event EventHandler<ExportProgressEventArgs> ExportProgressChanged;
        public event EventHandler<EntityCountEventArgs> EntityCountProgressChanged;

        public string[] Messages
        {
            get { return _messages; }
            protected set { _messages = value; }
        }

        /// <summary>
        /// Events for tracking the export from process modules. Created so that the outside world could receive events related to exporting.
        /// </summary>
        public AbstractExportManager()
        {
            // The empty handlers keep both events non-null, so the raise methods can invoke them
            // without a null check.
            ExportProgressChanged += (a, progressChange) => { return; };
            _raiseProgressEvents = true;
            EntityCountProgressChanged += (a, countChanged) => { return; };
        }

        /// <summary>
        /// Export to the target directory, using the mapping.
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="format"></param>
        /// <param name="inputMapping"></param>
        /// <param name="path"></param>
        /// <param name="groups"></param>
        /// <param name="locations"></param>
        /// <param name="filePerLocation"></param>
        /// <returns></returns>
        public abstract Task<ValidationErrors> Export(Guid projectId, SourceFormat format, Guid? inputMapping, string path, HolebaseSI.Model.Export.TransmissionOptions transmissionOptions, IEnumerable<EntityDefinition> groups = null, IEnumerable<LocationEntry> locations = null, bool filePerLocation = false, bool exportDocuments = false, SearchDefinition searchDefinition = null, DataSet prereadSource = null);
        public abstract Task<IEnumerable<WebTransferMapping>> GetExportMappings();
        public abstract IList<LocationEntry> GetAvailableLocations();
        public abstract Task<IList<LocationGroupEntry>> GetLocationGroups();

        /// <summary>
        /// AGS formats are only offered when at least one mapping of their XML type exists; CSV
        /// needs no mapping and is always appended last.
        /// </summary>
        public static List<SourceFormatDetails> GetExportFormats()
        {
            var possibleFormats = new List<SourceFormatDetails>
            {
                ExportSourceAGS31,
                ExportSourceAGS40,
                ExportSourceAGs40_NZ
            };

            var availableFormats = new List<SourceFormatDetails>();

            foreach (var format in possibleFormats)
            {
                if (ServiceLocator.CPM.XMLMapping.CountMappingsForType(format.XMLType, true) > 0)
                {
                    availableFormats.Add(format);
                }
            }


            // do not add CSV to ags formats
            availableFormats.Add(ExportSourceCSV);
            return availableFormats;
        }

        /// <summary>
        /// Returns only the groups below Project that hold data; the synthetic root node itself is
        /// discarded.
        /// </summary>
        public IList<GroupEntry> GetAvailableGroups()
        {
            var project = ServiceLocator.CPM.Model.GetEntity("Project");
            var hierarchy = ServiceLocator.CPM.Model.GetHierarchy(project);
            var root = new GroupEntry();

            root = GetPopulatedEntitiesFromHierarchy(root, hierarchy);
            return root.Children;
        }

        /// <summary>
        /// When no log row exists for the project, an unsaved entry carrying only the project id is
        /// returned instead of null.
        /// </summary>
        public ExportLogEntry GetExportEntry(Guid projectId)
        {
            var criteria = DetachedCriteria.For<ExportLogEntry>().Add(Restrictions.Eq("Project", projectId));
            var resultSet = ServiceLocator.Persistance.List<ExportLogEntry>(criteria);
            if (resultSet.Count == 0)
            {
                return new ExportLogEntry { Project = projectId };
            }
            else
            {
                return resultSet[0];
            }
        }

        /// <summary>
        /// The delete keys on the current project, not on exportLogEntry.Project, so the two must
        /// match to keep one row per project.
        /// </summary>
        public void SaveExportEntry(ExportLogEntry exportLogEntry)
        {
            DirectSQLQuery delete = new DirectSQLQuery("DELETE FROM SYS_ExportLogEntry WHERE Project = @projectId");
            delete.Parameters.Add("@projectId", ServiceLocator.Manager.Project.CurrentProjectID);
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(delete);
            ServiceLocator.Persistance.Save(exportLogEntry);
        }

        /// <summary>
        /// Determine the output XMLMappingType for a source Format
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public XMLMappingType? GetExportXmlMappingTypeForSourceFormat(SourceFormat format)
        {
            XMLMappingType? xMLMappingType = null;
            switch (format)
            {
                case SourceFormat.AGS31:
                    {
                        xMLMappingType = XMLMappingType.ExportAGS31;
                        break;
                    }
                case SourceFormat.AGS4:
                    {
                        xMLMappingType = XMLMappingType.Export;
                        break;
                    }
                case SourceFormat.AGS4_NZ:
                    {
                        xMLMappingType = XMLMappingType.ExportAGS4_NZ;
                        break;
                    }
                default:
                    {
                        Log.Information(String.Format("Unable to determine Export XMLMappingType for SourceFormat: {0}", format));
                        break;
                    }
            }

            return xMLMappingType;
        }

        /// <summary>
        /// Verifys the file based of the file type
        /// </summary>
        /// <param name="path"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        protected string VerifyFileExtension(string path, SourceFormat format)
        {
            string newPath = path;
            string extension = Path.GetExtension(newPath);

            if (format == SourceFormat.CSV)
            {
                if (extension != ".zip")
                {
                    newPath = newPath + ".zip";
                }
            }
            else
            {
                if (extension != ".ags")
                {
                    newPath = newPath + ".ags";
                }
            }

            return newPath;
        }


        /// <summary>
        /// Checks for an existing project directory within the path, if non exists it creates one.
        /// </summary>
        /// <returns></returns>
        protected void VeriftyDirectory(string path)
        {
            if (!Directory.Exists(Path.GetDirectoryName(path)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }
        }

        /// <summary>
        /// Provide the export progress to subscribers
        /// </summary>
        /// <param name="progress"></param>
        protected void RaiseProgressEvent(int progress, int maximumProgress = EXPORT_STAGE_FINISHED, int minorProgress = 0, int maximumMinorProgress = 0)
        {
            // When _raiseProgressEvents is false, stage events are suppressed, but
            // OnExportProgressChanged still always fires.
            if (_raiseProgressEvents == true)
            {
                this.ExportProgressChanged(this, new ExportProgressEventArgs { Progress = progress, MaximumProgress = maximumProgress, MinorProgress = minorProgress, MaximumMinorProgress = maximumMinorProgress });
            }
        }

        /// <summary>
        /// Provide the running export progress to subscribers
        /// </summary>
        /// <param name="minorProgress"></param>
        /// <param name="maximumMinorProgress"></param>
        protected void OnExportProgressChanged(int minorProgress, int maximumMinorProgress)
        {
            this.ExportProgressChanged(this, new ExportProgressEventArgs { Progress = AbstractExportManager.EXPORT_STAGE_RUNNING, MaximumProgress = AbstractExportManager.EXPORT_STAGE_FINISHED, MinorProgress = minorProgress, MaximumMinorProgress = maximumMinorProgress });
        }

        /// <summary>
        /// Gets the hierarchy of entitities that do contain data.
        /// </summary>
        /// <param name="root"></param>
        /// <param name="hierarchy"></param>
        /// <returns></returns>
        protected GroupEntry GetPopulatedEntitiesFromHierarchy(GroupEntry root, HierarchyEntityDefinition hierarchy)
        {
            ConcurrentDictionary<string, int> cachedCount = GetEntityCounts(hierarchy);

            return PopulateEntityTree(root, hierarchy, cachedCount);
        }

        /// <summary>
        /// Counts every data-holding descendant of the hierarchy, up to 16 at a time, keyed by
        /// entity name.
        /// </summary>
        private ConcurrentDictionary<string, int> GetEntityCounts(HierarchyEntityDefinition hierarchy)
        {
            var tempDict = new ConcurrentDictionary<string, int>();
            var entityList = new List<string>();

            FlattenEntityTree(hierarchy, entityList);

            ParallelOptions p = new ParallelOptions
            {
                MaxDegreeOfParallelism = 16
            };

            //Get the counts in parrallel and track the progress
            Parallel.ForEach(entityList, p, entityName =>
            {
                // .Result blocks the worker thread until the count task completes.
                var cached = ServiceLocator.Manager.DataCount.GetForEntity(entityName).Result;
                // TryAdd keeps the first count if an entity name appears twice, so Count can end
                // below entityList.Count.
                tempDict.TryAdd(cached.EntityName, cached.Count);

                // Runs on worker threads, so subscribers are called concurrently and must be
                // thread-safe; progress values may arrive out of order.
                OnEntityCountProgressChanged(tempDict.Count, entityList.Count);
            });

            return tempDict;
        }

        private static void FlattenEntityTree(HierarchyEntityDefinition hierarchy, List<string> entityList)
        {
            // This filter must match the one in PopulateEntityTree, or the count lookup there will
            // hit a missing key and throw.
            var childrenEntities = hierarchy.ChildrenEntities.Where(c => c.ParentEntity == hierarchy
                                        && c.Entity != null
                                        && !c.Entity.IsView
                                        && c.Entity.EntityName != ModelNames.HistoricProject.EntityName
                                        && c.Entity.EntityName != "LinkedDocumentsMetadata");

            
            foreach (var child in childrenEntities)
            {
                entityList.Add(child.EntityName);

                if (child.ChildrenEntities.Count() > 0)
                {
                    FlattenEntityTree(child, entityList);
                }
            }
        }


        /// <summary>
        /// Adds a child only when its count is above zero; a child with no rows is dropped along
        /// with its whole subtree, even if descendants hold data.
        /// </summary>
        private static GroupEntry PopulateEntityTree(GroupEntry root, HierarchyEntityDefinition hierarchy, ConcurrentDictionary<string, int> cachedCount)
        {
            var childrenEntities = hierarchy.ChildrenEntities.Where(
                                        c => c.ParentEntity == hierarchy
                                        && c.Entity != null
                                        && !c.Entity.IsView
                                        && c.Entity.EntityName != ModelNames.HistoricProject.EntityName
                                        && c.Entity.EntityName != "LinkedDocumentsMetadata");

            foreach (var child in childrenEntities)
            {
                // Get the cached count - we may have some in memory
                _ = ServiceLocator.Manager.DataCount.GetForEntity(child.EntityName).Result;

                //checking it contains data
                if (cachedCount[child.EntityName] > 0)
                {
                    var ent = new GroupEntry { Id = child.Id, Name = child.EntityName, DisplayName = child.Entity.Description };
                    if (child.ChildrenEntities.Count() > 0)
                    {
                        // Recursion fills ent's own children before ent is attached to root.
                        root.Children.Add(PopulateEntityTree(ent, child, cachedCount));
                    }
                    else
                    {
                        root.Children.Add(ent);
                    }
                }
            }

            return root;
        }

        /// <summary>
        /// Provide the entity count progress to subscribers
        /// </summary>
        /// <param name="progress"></param>
        protected void OnEntityCountProgressChanged(int progress, int maximumProgress)
        {
            EntityCountProgressChanged.Invoke(this, new EntityCountEventArgs { Progress = progress, MaximumProgress = maximumProgress });
        }
    }
}
