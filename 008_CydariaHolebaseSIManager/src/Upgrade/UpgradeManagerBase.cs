/*
 * Finds pending SQL upgrade scripts embedded as assembly resources, runs them in one database
 * transaction, and moves the stored database version forward to the running code's version. Check
 * and Upgrade both go through CheckAndUpgrade, which compares the code version with the database
 * version, rejects unsupported pairs and tests the connection. It then collects scripts with
 * GetScriptFolders and GetPendingScripts, runs them with Ugrade, and calls the subclass hooks
 * VersionSpecificUpgrades and PostUpgradeTasks. Versions are compared as longs built by
 * VersionNumberToLong. Script history and the version record are kept by the subclass through the
 * abstract members. The protected document helpers are for use by those hooks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Documents;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.Upgrade;

namespace Cydaria.HolebaseSI.Manager.Upgrade
{
    public abstract class UpgradeManagerBase
    {
        /// <summary>
        /// When a script key contains this marker, the snapshot database name placeholder in the
        /// script text is replaced before execution.
        /// </summary>
        private const string SNAP_SHOT_KEY_WORD_IN_FILE_NAME = "[SnapShot]";
        private const string SNAP_SHOT_DB_NAME_KEY_WORD = "[<SnapShotDBName>]";
        /// <summary>
        /// When a script key contains this marker, the documents database name placeholder is
        /// replaced before execution.
        /// </summary>
        private const string DOCUMENTS_KEY_WORD_IN_FILE_NAME = "[Documents]";
        private const string DOCUMENTS_DB_NAME_KEY_WORD = "[<DocumentsDBName>]";

        /// <summary>
        /// Encoded code version, set by CheckAndUpgrade. It stays 0 until that method has run, so
        /// log messages and the one-argument SetHistory rely on a prior call.
        /// </summary>
        protected long _codeVersionNum = 0;

        /// <summary>
        /// Lowest database version the subclass accepts. A database below it gets NoUpgradeAvalible
        /// instead of running scripts.
        /// </summary>
        abstract protected Version RejectLowerThanVersion { get; }

        abstract protected string GetScriptResourcePath();
        abstract protected void SetNewVersion(String version);
        abstract protected void SetUpgradeDate();
        /// <summary>
        /// The doUpgrade flag is passed through, so each hook must only report in check mode and
        /// only act when it is true.
        /// </summary>
        abstract protected UpgradeStatus VersionSpecificUpgrades(bool doUpgrade);
        abstract protected UpgradeStatus PostUpgradeTasks(bool doUpgrade);
        abstract public List<UpgradeHistory> GetHistory();
        abstract protected bool IsUpgradePending(String upgradeKey);
        abstract protected void SetHistory(String upgradeKey, long version);
        abstract protected Dictionary<string, object> GetSQLParameters();
        abstract public Version GetCurrentVersion(bool throwOnNotFound = true);
        abstract public void ClearCache();

        /// <summary>
        /// Set to the mode flag at the start of CheckAndUpgrade, and cleared after the hooks run
        /// when the code is newer than the database.
        /// </summary>
        public bool UpgradeInProgress { get; set; }

        /// <summary>
        /// Empty by default, in which case Ugrade runs scripts without any validation.
        /// </summary>
        public List<IScriptValidator> _scriptValidators = new List<IScriptValidator>();

        protected List<IScriptValidator> ScriptValidators
        {
            get
            {
                return _scriptValidators;
            }
        }

        protected Dictionary<long, Dictionary<String, ScriptDetails>> GetScriptFolders()
        {
            Version CurrentVersion = GetCurrentVersion();
            long CurrentVersionNum = VersionNumberToLong(CurrentVersion);

            Dictionary<long, Dictionary<String, ScriptDetails>> scriptList = new Dictionary<long, Dictionary<String, ScriptDetails>>();

            Assembly assembly = System.Reflection.Assembly.GetAssembly(ServiceLocator.StartUpDataDummyClass.GetType());
            // Names are sorted so that scripts are read in a stable order.
            string[] resourceNames = assembly.GetManifestResourceNames().OrderBy(r => r).ToArray();
            foreach (string resourceName in resourceNames)
            {
                if (resourceName.StartsWith(GetScriptResourcePath()))
                {
                    // The name is split on dots, so the last three pieces are taken as the
                    // extension, the file name and the folder. A resource ending in
                    // "2_5_0_1.Create.sql" gives type "sql", file "Create.sql" and folder
                    // "2_5_0_1".
                    String[] parts = resourceName.Split('.');
                    String type = parts[parts.Length - 1];
                    String fileName = parts[parts.Length - 2] + "." + parts[parts.Length - 1];
                    String folderName = parts[parts.Length - 3];
                    // RemoveEmptyEntries drops empty pieces from leading or doubled underscores,
                    // so "_2_5_0_1" still gives four parts. Int32.Parse throws if any part is not
                    // numeric.
                    String[] subParts = folderName.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                    if (subParts.Length == 4)
                    {
                        Version version = new Version(Int32.Parse(subParts[0]), Int32.Parse(subParts[1]), Int32.Parse(subParts[2]), Int32.Parse(subParts[3]));
                        long versionNum = VersionNumberToLong(version);
                        long CurrentVersionMinNum = VersionNumberToLong(new Version(CurrentVersion.Major, CurrentVersion.Minor, CurrentVersion.Build, 0));

                        // Older major.minor.build folders are skipped entirely. Equal or newer
                        // folders are kept whatever their revision.
                        if (VersionNumberToLong(new Version(version.Major, version.Minor, version.Build, 0)) >= CurrentVersionMinNum)
                        {
                            // Only .sql resources are loaded. Other resource types in a version
                            // folder are ignored.
                            if (type.ToLower() == "sql")
                            {
                                if (!scriptList.ContainsKey(versionNum))
                                {
                                    scriptList.Add(versionNum, new Dictionary<String, ScriptDetails>());
                                }

                                String script = null;
                                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                                using (StreamReader reader = new StreamReader(stream))
                                {
                                    script = reader.ReadToEnd();
                                }
                                ScriptDetails scriptDetails = new ScriptDetails(script, versionNum);

                                // Dictionary.Add throws if two resources produce the same
                                // file-plus-folder key within one folder version.
                                scriptList[versionNum].Add((fileName + folderName), scriptDetails);
                            }
                        }
                    }
                }
            }
            return scriptList;
        }

        public long VersionNumberToLong(Version version)
        {
            long maxMajor = 1000000000;
            long r = version.Major * maxMajor;
            long minor = version.Minor * 1000000;
            long build = version.Build * 1000;
            long revision = version.Revision;
            r = r + minor + build + revision;
            return r;
        }

        public Version LongToVersionNumber(long version)
        {
            // Reverses VersionNumberToLong by division and remainder. For example, 2003004005
            // gives major 2, minor 3004005/1000000 = 3, build 4005/1000 = 4 and revision 5.
            return new Version((int)(version / 1000000000), (int)(version % 1000000000) / 1000000, (int)(version % 1000000) / 1000, (int)(version % 1000));
        }

        protected void ExecuteScript(String sql, IDbTransaction transaction)
        {
            DirectSQLQuery query = new DirectSQLQuery(transaction);
            ExecuteScript(sql, query);
        }

        /// <summary>
        /// Splits the script into batches on "GO" followed by CRLF and runs each batch through the
        /// shared query. A GO ending in a bare LF is not treated as a separator. The script
        /// variable holds the failing batch, so the log shows only that part before the exception
        /// is rethrown.
        /// </summary>
        protected void ExecuteScript(String sql, DirectSQLQuery query)
        {
            String script = string.Empty;
            try
            {
                String[] parts = sql.Split(new string[] { "GO\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (String scriptPart in parts)
                {
                    script = scriptPart;
                    query.Sql = script;
                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
                }
            }
            catch (Exception ex)
            {
                ServiceLocator.GlobalLogger.LogError("Error upgrading to " + _codeVersionNum.ToString() + " running update SQL : " + script,ex);
                throw ex;
            }
        }

        /// <summary>
        /// Runs CheckAndUpgrade in check-only mode. A required upgrade becomes
        /// IncorrectSecurityLevel when a signed-in user is not a system administrator. With no
        /// signed-in user, UpgradeRequired is returned unchanged.
        /// </summary>
        public UpgradeStatus Check()
        {

            UpgradeStatus retVal = CheckAndUpgrade(false);
            if (retVal == UpgradeStatus.UpgradeRequired && ServiceLocator.Manager.Auth.CurrentUser != null)
            {
                if (!ServiceLocator.Manager.Auth.CurrentUserIsSysAdmin())
                {
                    retVal = UpgradeStatus.IncorrectSecurityLevel;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns Ok, SoftwareOutOfDate, NoUpgradeAvalible, DatabaseInvalid, UpgradeRequired or a
        /// status from the hooks. Each later stage runs only while the result is still Ok. In
        /// upgrade mode the caches are cleared and the locator is reset both before and after, so
        /// the work is not done against stale cached state.
        /// </summary>
        protected virtual UpgradeStatus CheckAndUpgrade(bool doUpgrade)
        {
            if (doUpgrade)
            {
                ServiceLocator.ServiceCache.ClearAll();
                ServiceLocator.Reset(true, ServiceLocator.ConfigPackId);

            }
            UpgradeInProgress = doUpgrade;
            UpgradeStatus result = UpgradeStatus.Ok;
            Version codeVersionNum = ServiceLocator.VersionNumber;
            Version version = codeVersionNum;
            version = GetCurrentVersion();
            _codeVersionNum = VersionNumberToLong(codeVersionNum);
            long dbVersionNum = VersionNumberToLong(GetCurrentVersion());
            if (doUpgrade)
            {
                Log.Information(GetType().FullName + " : Performing upgrade. Code Version : " + codeVersionNum + ", Version : " + version);
            }
            if (_codeVersionNum < dbVersionNum)
            {
                Version codeVersion = new Version(codeVersionNum.Major, codeVersionNum.Minor, codeVersionNum.Build, 0);
                Version dbVersion = new Version(version.Major, version.Minor, version.Build, 0);
                if (codeVersion.CompareTo(dbVersion) != 0)
                {
                    Log.Error("Holebase version is out of date for this database. HB Version : " + codeVersionNum + ", DB Version : " + version);
                    result = UpgradeStatus.SoftwareOutOfDate;
                }
            }
            else if (dbVersionNum < VersionNumberToLong(RejectLowerThanVersion))
            {
                Log.Error("Database version is too old to upgrade. HB Version : " + codeVersionNum + ", DB Version : " + version);
                result = UpgradeStatus.NoUpgradeAvalible;
            }
            if (result == UpgradeStatus.Ok)
            {
                DatabaseConnectionStatusDetails status = ServiceLocator.DirectSQLManager.TestConnection();
                if (status.Status != DatabaseConnectionStatus.Ok)
                {
                    Log.Error("Invalid DB connection : " + status.ToString());
                    result = UpgradeStatus.DatabaseInvalid;
                }
            }
            // Only reached when the code is strictly newer than the database. In check mode, any
            // pending script turns the result into UpgradeRequired, which also skips both hooks.
            if (result == UpgradeStatus.Ok && _codeVersionNum > dbVersionNum)
            {
                if (result == UpgradeStatus.Ok)
                {
                    Dictionary<string, ScriptDetails> scriptsToRun = GetPendingScripts();
                    if (scriptsToRun.Count > 0)
                    {
                        if (doUpgrade)
                        {
                            Ugrade(scriptsToRun);
                        }
                        else
                        {
                            result = UpgradeStatus.UpgradeRequired;
                        }
                    }
                }

                if (result == UpgradeStatus.Ok)
                {
                    result = VersionSpecificUpgrades(doUpgrade);
                }

                if (result == UpgradeStatus.Ok)
                {
                    result = PostUpgradeTasks(doUpgrade);
                }

                if (doUpgrade && result == UpgradeStatus.Ok)
                {
                    // The version is stamped only after scripts and both hooks succeed, so a
                    // failed upgrade leaves the old version in place and is retried on the next
                    // run.
                    SetNewVersion(ServiceLocator.VersionNumber.ToString());
                }
                UpgradeInProgress = false;
            }

            // In check mode, if nothing is pending and both hooks return Ok, the stored version is
            // moved forward right away without a separate upgrade step.
            if (!doUpgrade && _codeVersionNum > dbVersionNum && result == UpgradeStatus.Ok)
            {
                SetNewVersion(codeVersionNum.ToString());
                ServiceLocator.ServiceCache.ClearAll();
                ServiceLocator.ResetToSystemLevel();
            }

            if (doUpgrade)
            {
                ServiceLocator.ServiceCache.ClearAll();
                ServiceLocator.ResetToSystemLevel();
            }
            return result;
        }

        public UpgradeStatus Upgrade()
        {
            return CheckAndUpgrade(true);
        }

        /// <summary>
        /// Records the script under the code version captured by CheckAndUpgrade.
        /// </summary>
        protected void SetHistory(String upgradeKey)
        {
            SetHistory(upgradeKey, this._codeVersionNum);
        }

        /// <summary>
        /// Orders scripts by folder version and then by key, and drops any script whose key already
        /// appears as a history entry's Script. A script therefore runs once, however many later
        /// code versions there are.
        /// </summary>
        protected Dictionary<String, ScriptDetails> GetPendingScripts()
        {
            Dictionary<long, Dictionary<String, ScriptDetails>> scriptFolders = GetScriptFolders();
            List<UpgradeHistory> history = GetHistory();
            var sortedupgradesToCheckByVersion = scriptFolders.Keys.OrderBy(k => k);
            Dictionary<String, ScriptDetails> scriptsToRun = new Dictionary<String, ScriptDetails>();
            foreach (long upgradeVersion in sortedupgradesToCheckByVersion)
            {
                IEnumerable<KeyValuePair<string, ScriptDetails>> orderedList = scriptFolders[upgradeVersion].OrderBy(s => s.Key);
                foreach (KeyValuePair<string, ScriptDetails> kvp in orderedList)
                {
                    if (history.Find(h => h.Script == kvp.Key) == null)
                    {
                        scriptsToRun.Add(kvp.Key, kvp.Value);    
                    }
                }
            }
            return scriptsToRun;
        }

        /// <summary>
        /// Runs all scripts in a single transaction on the main database with one shared query that
        /// carries the subclass's SQL parameters. If any validation or execution fails, the
        /// transaction is rolled back and the exception rethrown, so no history is written. History
        /// is written only after the commit, one entry per script with its folder's encoded
        /// version.
        /// </summary>
        protected void Ugrade(Dictionary<String, ScriptDetails> scriptsToRun)
        {
            bool success = true;
            string script = string.Empty;
            if (scriptsToRun.Count > 0)
            {

                using (HBSQLTransaction tx = new HBSQLTransaction(HBSQLTransaction.DBType.Main))
                {
                    IDbTransaction sqlTransaction = tx.Transaction;
                    try
                    {
                        double progress = 1;
                        DirectSQLQuery query = new DirectSQLQuery(sqlTransaction);
                        foreach (KeyValuePair<String, object> kvp in GetSQLParameters())
                        {
                            query.AddParameter(kvp.Key, kvp.Value);
                        }

                        foreach (KeyValuePair<String, ScriptDetails> kvp in scriptsToRun)
                        {
                            // Reports progress after each script. With 4 scripts, the values sent
                            // are 25, 50, 75 and 100.
                            double p = (progress / Convert.ToDouble(scriptsToRun.Count())) * 100;
                            ServiceLocator.SendFeedback(UpgradeResources.RunningUpgradeScripts, Convert.ToInt32(p));
                            script = kvp.Value.Sql;

                            // The file name decides whether substitution happens. A placeholder in
                            // a script without the marker in its name is left as it is.
                            if (kvp.Key.Contains(SNAP_SHOT_KEY_WORD_IN_FILE_NAME))
                            {
                                script = script.Replace(SNAP_SHOT_DB_NAME_KEY_WORD, ServiceLocator.Manager.DatabaseConnection.GetSnapshotDatabaseName());
                            }

                            if (kvp.Key.Contains(DOCUMENTS_KEY_WORD_IN_FILE_NAME))
                            {
                                //Hack to ensure that the documents connection has been set to link the correct projects
                                ServiceLocator.GlobalConfiguration.GetDocumentsConnection(null);
                                script = script.Replace(DOCUMENTS_DB_NAME_KEY_WORD, ServiceLocator.Manager.DatabaseConnection.GetDocmentsDatabaseName());
                            }

                            ValidationErrors validationErrors = new ValidationErrors();
                            // Validation runs on the text after placeholder substitution, and
                            // errors from every validator are gathered before one exception is
                            // thrown.
                            foreach (IScriptValidator scriptValidator in ScriptValidators)
                            {
                                validationErrors.AddRange(scriptValidator.ValidateScript(script));
                            }
                            if (validationErrors.HasValidationErrors)
                                throw new HBValidationFailedException("Upgrade script failed validation : " + script, validationErrors);

                            ExecuteScript(script, query);
                            progress++;
                        }
                    }
                    catch (Exception ex)
                    {
                        sqlTransaction.Rollback();
                        throw ex;
                    }
                    if (success)
                    {
                        sqlTransaction.Commit();
                        // The locator is reset before history is written, so SetHistory runs
                        // against the refreshed services. Triggers are applied once, after the
                        // whole batch has completed.
                        ServiceLocator.Reset();

                        foreach (KeyValuePair<String, ScriptDetails> kvp in scriptsToRun)
                        {
                            SetHistory(kvp.Key, kvp.Value.FolderVersionNo);
                        }
                    }

                    sqlTransaction.Dispose();
                }
                ServiceLocator.Audit.ApplyTriggers();
            }
        }

        /// <summary>
        /// Does nothing when no document with that name and type exists.
        /// </summary>
        protected void DeleteDocument(string name, DocumentType type)
        {
            Document doc = ServiceLocator.Manager.Document.GetDocument(name, type);
            if (doc != null)
            {
                ServiceLocator.Manager.Document.DeleteDocument(doc);
            }
        }

        /// <summary>
        /// Saves the resource as the document's content in these cases: the document exists and
        /// overwriteExisting is true, or it does not exist and createNewIfDoesntExist is true. An
        /// existing document is left alone when overwriteExisting is false. A missing document is
        /// skipped when createNewIfDoesntExist is false.
        /// </summary>
        protected void ReplaceDocument(string name, DocumentType type, string resource, bool createNewIfDoesntExist = true, bool overwriteExisting = true)
        {
            bool doesDocAlreadyExist = false;
            Document doc = ServiceLocator.Manager.Document.GetDocument(name, type);
            doesDocAlreadyExist = (doc != null);        
            if (doc == null & createNewIfDoesntExist)
            {
                doc = new Document
                {
                    Name = name,
                    Type = type
                };
            }

            if (doc != null)
            {
                if (doesDocAlreadyExist & overwriteExisting || !doesDocAlreadyExist)
                {
                    // The document is stamped with the config pack ID before its content is saved.
                    ServiceLocator.CPM.Manager.SetConfigPackId(doc);
                    byte[] toBytes = ServiceLocator.GetBinaryFromDataProject(resource);
                    if (toBytes != null)
                    {
                    // Blocks on the asynchronous save, so the document is stored before the
                    // upgrade step continues.
                    ServiceLocator.Manager.Document.SaveDocumentAsync(doc, toBytes).Wait();
                    }
                    else
                    {
                        Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Data null for resource : " + resource);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every document of each listed type. A failure is logged and rethrown, which
        /// stops the remaining deletions.
        /// </summary>
        protected void DeleteDocuments(List<DocumentType> docTypes)
        {
            try
            {
                foreach (DocumentType type in docTypes)
                {
                    foreach (Document document in ServiceLocator.Manager.Document.GetDocuments(type))
                    {
                        ServiceLocator.Manager.Document.DeleteDocument(document);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error deleting documents", ex);
                throw ex;
            }
        }

        protected void BackupDocuments(List<DocumentType> docTypes, Guid identifier)
        {
            try
            {
                foreach (DocumentType type in docTypes)
                {
                    Document[] docs = ServiceLocator.Manager.Document.GetDocuments(type);
                    string targetDirectory = Path.Combine(new string[]{ ServiceLocator.ProgramDataDirectory , "UpgradeBackup", GetCurrentVersion().ToString(), identifier.ToString(), type.ToString() });
                    if (!Directory.Exists(targetDirectory))
                    {
                        Directory.CreateDirectory(targetDirectory);
                    }
                    foreach (Document doc in docs)
                    {
                        byte[] data = ServiceLocator.Manager.Document.RetrieveData(doc);
                        FileStream fs = new FileStream(Path.Combine(targetDirectory, doc.Name), FileMode.Create, FileAccess.Write);
                        fs.Write(data, 0, data.Length);
                        fs.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error backing up documents", ex);
            }
        }

        /// <summary>
        /// Links the named document to the given entity property and value in every active project.
        /// A project without the document gets a warning and is skipped. Any exception is logged
        /// and rethrown.
        /// </summary>
        protected void SetDefaultLogTemplates(DocumentType docType, string docName, string entityname, string propertyname, string value)
        {
            try
            {
                foreach (Guid id in ServiceLocator.Manager.Project.GetActiveProjectids())
                {
                    Document fsDoc = ServiceLocator.Manager.Document.GetDocument(docName, docType, id);
                    if(fsDoc != null)
                    {
                        IPropertyDefinition property = new PropertyDefinition
                        {
                            EntityName = entityname,
                            PropertyName = propertyname
                        };
          
                        ServiceLocator.Manager.Document.LinkDocument(property, value, fsDoc);
                    }
                    else
                    {
                        Log.Warning("UPGRADE - Could not find doc : " + docName + " type : " + docType + " project : " + id);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error backing up documents",ex);
                throw ex;
            }
        }

        /// <summary>
        /// Reads a named resource from the locator into a string, for example for scripts run
        /// outside the folder scan.
        /// </summary>
        protected string GetResourceAsString(string resourceName)
        {
            String sql = null;

            using (Stream stream = ServiceLocator.GetResourceStream(resourceName))
            using (StreamReader reader = new StreamReader(stream))
            {
                sql = reader.ReadToEnd();
            }
            return sql;
        }

        /// <summary>
        /// FolderVersionNo is the encoded version of the script's folder, not the code version.
        /// Ugrade records it in history.
        /// </summary>
        protected struct ScriptDetails
        {
            public String Sql;
            public long FolderVersionNo;

            public ScriptDetails(String sql, long folderVersionNo)
            {
                this.Sql = sql;
                this.FolderVersionNo = folderVersionNo;
            }
        }
    }
}
