/*
 * Brings a SQL Server database and its configuration packs up to the current schema and data, or,
 * when asked only to check, reports whether that work is needed. The stored version is read from
 * SYS_About once and cached in _databaseVersionNum as a long. CriticalCheckAndUpgrade turns away
 * databases below RejectLowerThanVersion and then runs guarded DDL batches chosen by that cached
 * value. The UpgradeTo_ steps in VersionSpecificUpgrades compare against the same cache, and each
 * named change inside them is guarded by IsUpgradePending and recorded with SetHistory, so a
 * completed change is skipped on later runs. PostUpgradeTasks then moves the service locator
 * through the config packs and leaves it at system level, while SetNewVersion writes the new
 * version and upgrade date and refreshes the cache.
 */
using Cydaria.HoleBASESI.CoreResources;
using ValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Form;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Upgrade;
using Cydaria.HolebaseSI.Upgrade;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Cydaria.HolebaseSI.Manager.Upgrade
{
    using Model = Cydaria.HolebaseSI.Model;
    /// <summary>
    /// Upgrade manager for Production system
    /// </summary>
    public class UpgradeManager : UpgradeManagerBase
    {
        #region Private Fields

        /// <summary>
        /// this stores the number value of the verision associated with the database
        /// this way we can cache the value until we know that the database has changed
        /// </summary>
        protected long _databaseVersionNum = 0;

        private System.Version _rejectLowerThanVerson = new System.Version(1, 26, 0, 10);

        #endregion Private Fields

        #region Protected Methods

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the UpgradeManager class.
        /// </summary>
        public UpgradeManager() { }

        #endregion Constructor

        #region Private/Protected Methods

        /// <inheritdoc />
        protected override Version RejectLowerThanVersion
        {
            get
            {
                // The field itself is returned rather than a copy; System.Version has no setters,
                // so a caller cannot alter the threshold through the returned object.
                return _rejectLowerThanVerson;
            }
        }

        /// <summary>
        /// loads from the data directory
        /// </summary>
        protected override string GetScriptResourcePath()
        {
            // This is a dotted resource-name prefix in the same form as the names passed to
            // ServiceLocator.GetBinaryFromDataProject elsewhere in this class, not a file-system
            // path.
            return "Cydaria.HolebaseSI.StartupData.StartupScripts.UpgradeScripts";
        }

        /// <summary>
        /// Sets the version recorded for the database.
        /// </summary>
        /// <param name="version">the new database version</param>
        /// <exception cref="Cydaria.HolebaseSI.Upgrade.UpgradeException"></exception>
        protected override void SetNewVersion(string version)
        {
            // Builds an NHibernate query on the About entity for the row whose Key is
            // AboutKey.DatabaseVersion. This method updates that row in place and never inserts
            // it, so the row must already exist.
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("About");
            criteria.Add(Restrictions.Eq("Key", AboutKey.DatabaseVersion));
            About newVersion = ServiceLocator.Persistance.Load<About>(criteria);

            //if null then the database is before the database version was recorded
            //meaning it is too old to be upgraded
            if (newVersion == null)
            {
                // A missing row is fatal here, unlike in SetUpgradeDate, which creates its row.
                // With no recorded version there is nothing to move forward from, so the method
                // throws DatabaseVersionMissing before anything is written.
                throw new UpgradeException(UpgradeException.ErrorType.DatabaseVersionMissing, ValidationMessages.UpgradeResources.DatabaseVersionMissingDatabaseIsTooOldToUpgrade);
            }

            newVersion.Value = version;

            // The row is persisted before the cache is touched. If Update throws,
            // _databaseVersionNum still holds the old version, and later comparisons stay
            // consistent with what the database holds.
            ServiceLocator.Persistance.Update(newVersion);

            // Refreshes the cache from the string just stored, so GetCurrentVersion and the
            // threshold checks in VersionSpecificUpgrades see the new version without another
            // query. new Version throws on text that is not two to four dot-separated numbers, and
            // by then the row has already been updated.
            _databaseVersionNum = VersionNumberToLong(new Version(version));

            //also update the upgrade date
            SetUpgradeDate();
        }

        /// <summary>
        /// Sets the upgrade date.
        /// </summary>
        protected override void SetUpgradeDate()
        {
            // Reads the About row keyed by AboutKey.UpgradeDate. A missing row is not an error
            // here: the branch below inserts it on first use and updates it on later calls.
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("About");
            criteria.Add(Restrictions.Eq("Key", AboutKey.UpgradeDate));
            About upgradeDate = ServiceLocator.Persistance.Load<About>(criteria);

            if (upgradeDate == null)
            {
                // The timestamp is local time, written as a two-digit day, an abbreviated month
                // name, a four-digit year and 24-hour hours and minutes. The month name follows
                // the current thread culture, and the value is stored as text.
                upgradeDate = new About(AboutKey.UpgradeDate, DateTime.Now.ToString("dd MMM yyyy HH:mm"));
                ServiceLocator.Persistance.Save(upgradeDate);
            }
            else
            {
                // Uses the same format string as the insert branch, so the stored text looks the
                // same whether the row was just created or updated.
                upgradeDate.Value = DateTime.Now.ToString("dd MMM yyyy HH:mm");
                ServiceLocator.Persistance.Update(upgradeDate);
            }
        }

        /// <summary>
        /// Gets the history.
        /// </summary>
        public override List<HolebaseSI.Model.Upgrade.UpgradeHistory> GetHistory()
        {
            // Decodes the cached version, which means something only after GetCurrentVersion,
            // CriticalCheckAndUpgrade or SetNewVersion has filled the cache. While the cache is 0,
            // the filter below is built from whatever LongToVersionNumber makes of 0, not from the
            // database.
            var databaseVersion = LongToVersionNumber(_databaseVersionNum);
            var truncatedDatabaseVersion = VersionNumberToLong(new Version(databaseVersion.Major, databaseVersion.Minor, databaseVersion.Build, 0));

            var criteria = DetachedCriteria.For<Model.Upgrade.UpgradeHistory>();
            criteria.Add(Restrictions.Ge("TargetVersionNum", truncatedDatabaseVersion));

            // ToList gives callers a List of their own, whatever collection type Persistance.List
            // returns.
            return ServiceLocator.Persistance.List<Model.Upgrade.UpgradeHistory>(criteria).ToList();
        }

        /// <summary>
        /// checks if the script with the given key has not yet been run on this data base
        /// </summary>
        /// <param name="upgradeKey"></param>
        protected override bool IsUpgradePending(string upgradeKey)
        {
            // Counts history rows for this script key. Only rows whose config-pack reference is
            // null are counted, so a history row recorded against a particular config pack does
            // not mark the system-level change as done.
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("UpgradeHistory");
            criteria.Add(Restrictions.Eq("Script", upgradeKey));
            // The column to test is named through an expression on UpgradeHistory.uui_ConfigPack
            // rather than through a literal string.
            criteria.Add(Restrictions.IsNull(ModelNames.GetPropertyName<Model.Upgrade.UpgradeHistory>(u => u.uui_ConfigPack)));

            // Pending means no matching row at all. A key recorded twice still reads as done, so
            // duplicates do not change this result.
            return (ServiceLocator.Persistance.Count<Model.Upgrade.UpgradeHistory>(criteria) == 0);
        }

        /// <summary>
        /// sets that the script has been run on the data base
        /// </summary>
        /// <param name="upgradeKey"></param>
        /// <param name="version"></param>
        protected override void SetHistory(string upgradeKey, long version)
        {
            // Each call inserts a new row with the key and the version it was recorded for.
            // Nothing checks for an existing row first, so IsUpgradePending is what keeps a step
            // from being repeated.
            Model.Upgrade.UpgradeHistory history = new Model.Upgrade.UpgradeHistory(upgradeKey, version);
            ServiceLocator.Persistance.Save(history);
        }

        /// <summary>
        /// get the current version of the database specified
        /// </summary>
        public override Version GetCurrentVersion(bool throwOnNotFound = true)
        {
            //if the cached value is 0 then no value has yet been set for this session
            //therefore check the database
            Version databaseVersion = null;
            // A cached value of 0 means the version has not been read yet: it is set by the field
            // initialiser and by ClearCache. The database is therefore queried only on the first
            // call or after a cache clear.
            if (_databaseVersionNum == 0)
            {
                //make sure we can even talk to the about table
                string version = null;
                // An exception while checking for SYS_About or reading the version goes to the log
                // instead of propagating, and the code continues to the version == null handling
                // below.
                try
                {
                    // Checking that the table exists first means a database without it, such as an
                    // empty one, leaves version null instead of raising a SQL error.
                    if (ServiceLocator.DirectSQLManager.DoesExistInDatabase("SYS_About"))
                    {
                        // The key is passed as a parameter rather than joined into the text, and
                        // [Key] is bracketed because KEY is a reserved word in T-SQL.
                        DirectSQLQuery sql = new DirectSQLQuery($"SELECT Value FROM SYS_About WHERE [Key] = @Key");
                        sql.AddParameter("@Key", AboutKey.DatabaseVersion.ToString());

                        version = ServiceLocator.DirectSQLManager.ExecuteScalar(sql).ToString();
                    }
                }
                catch (Exception ex)
                {
                    // The exception goes only to the log. Callers learn of the failure through the
                    // missing-version handling, not through this exception.
                    Log.Error("Error querying database version from database", ex);
                }

                if (version == null)
                {
                    // When throwOnNotFound is true, a missing version stops the caller with
                    // DatabaseVersionMissing. CriticalCheckAndUpgrade passes false so that it can
                    // turn the database away through the version comparison instead.
                    if (throwOnNotFound)
                    {
                        throw new UpgradeException(UpgradeException.ErrorType.DatabaseVersionMissing, ValidationMessages.UpgradeResources.DatabaseVersionMissingDatabaseIsTooOldToUpgrade);
                    }
                    version = "0.0.0.0";
                }
                // new Version throws if the stored text is not two to four dot-separated
                // non-negative integers. That exception is not caught here and reaches the caller.
                databaseVersion = new Version(version);

                // Caches the encoded version for later calls and for the comparisons in
                // VersionSpecificUpgrades and CriticalCheckAndUpgrade.
                _databaseVersionNum = VersionNumberToLong(databaseVersion);
            }
            //otherwise it is already cached so just retrieve that
            else
            {
                // Served from the cache without touching the database. A version written by
                // SetNewVersion earlier in this session is what comes back here.
                databaseVersion = LongToVersionNumber(_databaseVersionNum);
            }

            return databaseVersion;
        }

        /// <summary>
        /// a collection of version specific uprgrades that will be performed before the preupgrade tasks and alterations
        /// </summary>
        /// <param name="doUpgrade">whether to perform the upgrade or only check whether it is required</param>
        protected override UpgradeStatus VersionSpecificUpgrades(bool doUpgrade)
        {
            // Status starts at Ok, and each block below runs only while it is still Ok. The first
            // step that returns anything else therefore skips every later step, and in check mode
            // the first pending step decides the result.
            UpgradeStatus status = UpgradeStatus.Ok;

            //1.30.0
            if (status == UpgradeStatus.Ok && _databaseVersionNum < VersionNumberToLong(new Version(1, 30, 0, 0)))
            {
                // A step is entered only when the cached database version is below its threshold.
                // With the cache at 0, for example after ClearCache without a fresh read, every
                // step is entered, and their IsUpgradePending guards decide what actually changes.
                status = UpgradeTo_1_30_0_X(doUpgrade);
            }

            //1.30.2
            if (status == UpgradeStatus.Ok && _databaseVersionNum < VersionNumberToLong(new Version(1, 30, 2, 0)))
            {
                // The thresholds run in ascending order. A database at 1.30.1, for example, skips
                // the 1.30.0 step and enters this one and all the later ones.
                status = UpgradeTo_1_30_2_X(doUpgrade);
            }

            //1.32.0
            if (status == UpgradeStatus.Ok && _databaseVersionNum < VersionNumberToLong(new Version(1, 32, 0, 0)))
            {
                status = UpgradeTo_1_32_0_X(doUpgrade);
            }

            //1.34.0
            if (status == UpgradeStatus.Ok && _databaseVersionNum < VersionNumberToLong(new Version(1, 34, 0, 0)))
            {
                status = UpgradeTo_1_34_0_X(doUpgrade);
            }

            //1.36.0
            if (status == UpgradeStatus.Ok && _databaseVersionNum < VersionNumberToLong(new Version(1, 36, 0, 0)))
            {
                status = UpgradeTo_1_36_0_X(doUpgrade);
            }

            //2.4.0
            if (status == UpgradeStatus.Ok && _databaseVersionNum < VersionNumberToLong(new Version(2, 4, 0, 0)))
            {
                status = UpgradeTo_2_4_0_X(doUpgrade);
            }

			//10.0.0
			if (status == UpgradeStatus.Ok && _databaseVersionNum < VersionNumberToLong(new Version(10, 0, 0, 0)))
			{
				// This is the last step in the chain, and its status is what the method returns
				// when every earlier step returned Ok.
				status = UpgradeTo_10_0_0_X(doUpgrade);
			}

			return status;
        }

        /// <summary>
        /// a collection of version specific uprgrades that will be performed after the preupgrade tasks and alterations
        /// </summary>
        /// <param name="doUpgrade">whether to perform the upgrade or only check whether it is required</param>
        protected override UpgradeStatus PostUpgradeTasks(bool doUpgrade)
        {
            // Upgrade ALL config packs (the standard upgrade process just upgrades the current config pack)

            UpgradeStatus status = UpgradeStatus.Ok;

            // The config-pack list is read once, before the loop, so the context switches inside
            // the loop do not change which packs are visited.
            var allConfigPacks = ServiceLocator.CPM.Manager.GetAllConfigPacks();
            foreach (var configPack in allConfigPacks)
            {
                // Reset(false, id) moves the service locator into this config pack before the
                // UpgradeConfigPack manager is fetched from ServiceLocator.Manager on the next
                // lines.
                ServiceLocator.Reset(false, configPack.Id);
                // Unlike VersionSpecificUpgrades, this loop does not stop on a non-Ok status.
                // Every pack is upgraded or checked, so in upgrade mode later packs are still
                // upgraded after an earlier one reports a problem.
                if (doUpgrade)
                {
                    // The first status other than Ok is kept, so a later config pack does
                    // not hide the result of an earlier one.
                    var packStatus = ServiceLocator.Manager.UpgradeConfigPack.Upgrade();
                    if (status == UpgradeStatus.Ok) status = packStatus;
                }
                else
                {
                    // In check mode, the first pack that reports something other than Ok decides
                    // the result, even if later packs report Ok.
                    var packStatus = ServiceLocator.Manager.UpgradeConfigPack.Check();
                    if (status == UpgradeStatus.Ok) status = packStatus;
                }
            }

            // Returns the locator to system level afterwards, so the code that runs next is not
            // left inside the last config pack visited.
            ServiceLocator.ResetToSystemLevel();

            return status;
        }

        protected override Dictionary<string, object> GetSQLParameters()
        {
            // Returns a new empty dictionary on each call, so this manager contributes no named
            // SQL parameters of its own.
            return new Dictionary<string, object>();
        }

        /// <summary>
        /// clears any cached values this class is storing
        /// </summary>
        /// <remarks>this is done so that a test can be added to the database and any subsequent run of
        /// performScriptAlterations() or upgrade() run the test prior to performing any upgrade</remarks>
        public override void ClearCache()
        {
            // Zero is the not-read marker tested by GetCurrentVersion, so the next call there
            // reads SYS_About again. Until then, VersionSpecificUpgrades compares against 0 and
            // enters every one of its steps.
            _databaseVersionNum = 0;
        }

        /// <summary>
        /// this checks the version for the specified database and applies critical checks that
        /// will allow the upgrade to run successfully without errors being caused by the old structure
        /// </summary>
        /// <remarks>
        /// only critical checks (i.e. those causing break down of the upgrade) should go here so
        /// as not to cause any errors
        /// </remarks>
        public virtual UpgradeStatus CriticalCheckAndUpgrade()
        {
            Version databaseVersion = GetCurrentVersion(false);
            if (RejectLowerThanVersion.CompareTo(databaseVersion) > 0)
            {
                // A rejected database returns here, before any DDL below has run.
                return UpgradeStatus.NoUpgradeAvalible;
            }
            // Stores the version that the checks below compare against. When GetCurrentVersion has
            // just read the database, this matches the value it already cached.
            _databaseVersionNum = VersionNumberToLong(databaseVersion);

            #region add system property flag and keyIds to definitions

            //1.19.0
            if (_databaseVersionNum <= 1019000000L)
            {
                // This block and the next use <=, so a database recorded exactly at the version in
                // the comment runs them too. The IF NOT EXISTS guards make the batch a no-op when
                // the columns are already there.
                try
                {
                    // Runs as one batch in which each IF NOT EXISTS probe of sys.columns skips its
                    // ALTER when the column exists, so rerunning it on a partly upgraded database
                    // leaves existing columns alone. Adding a NOT NULL column with a default makes
                    // SQL Server write the default into existing rows, so current definitions get
                    // a KeyId in the same statement.
                    DirectSQLQuery q = new DirectSQLQuery(
                        @"
                    IF NOT EXISTS (
                    select * FROM sys.columns c
                    INNER JOIN sys.Tables t on c.object_id = t.object_id
                    where t.Name = 'CPM_PropertyDefinition'
                    and c.Name = 'IsSystemProperty'
                    )
                    BEGIN

                        ALTER TABLE CPM_PropertyDefinition ADD IsSystemProperty bit;

                        ALTER TABLE CPM_PropertyDefinition ADD CONSTRAINT DF_CPM_PropertyDefinition_IsSystemProperty   DEFAULT 0 FOR IsSystemProperty;

                    END

                    IF NOT EXISTS (
                    select * FROM sys.columns c
                    INNER JOIN sys.Tables t on c.object_id = t.object_id
                    where t.Name = 'CPM_EntityDefinition'
                    and c.Name = 'KeyId'
                    )
                    BEGIN
                        ALTER TABLE CPM_EntityDefinition ADD KeyId uniqueidentifier NOT NULL DEFAULT NEWSEQUENTIALID();
                    END

                    IF NOT EXISTS (
                    select * FROM sys.columns c
                    INNER JOIN sys.Tables t on c.object_id = t.object_id
                    where t.Name = 'CPM_PropertyDefinition'
                    and c.Name = 'KeyId'
                    )
                    BEGIN
                        ALTER TABLE CPM_PropertyDefinition ADD KeyId uniqueidentifier NOT NULL DEFAULT NEWSEQUENTIALID();
                    END

                ");
                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
                }
                catch (Exception e)
                {
                    // A SQL error is wrapped in HBBaseException with the original as the inner
                    // exception. Because this throws out of the method, the later blocks do not
                    // run.
                    throw new HBBaseException("Error running CriticalCheckAndUpgrade", e);
                }
            }

            #endregion add system property flag and keyIds to definitions

            #region add keyIds to Trigger Sets

            //1.21.0
            if (_databaseVersionNum <= 1021000000L)
            {
                try
                {
                    // The probe checks only CPM_TriggerSetDefinition.KeyId, but the batch adds
                    // KeyId to three tables. If that one column exists, the other two are taken to
                    // exist as well, and as above the NOT NULL default fills existing rows.
                    DirectSQLQuery q = new DirectSQLQuery(
                        @"
                    IF NOT EXISTS (
                    select * FROM sys.columns c
                    INNER JOIN sys.Tables t on c.object_id = t.object_id
                    where t.Name = 'CPM_TriggerSetDefinition'
                    and c.Name = 'KeyId'
                    )
                    BEGIN

                        ALTER TABLE CPM_TriggerSetDefinition ADD KeyId uniqueidentifier NOT NULL DEFAULT NEWSEQUENTIALID();
                        ALTER TABLE CPM_TriggerLevelDefinition ADD KeyId uniqueidentifier NOT NULL DEFAULT NEWSEQUENTIALID();
                        ALTER TABLE CPM_TriggerThemeDefinition ADD KeyId uniqueidentifier NOT NULL DEFAULT NEWSEQUENTIALID();

                    END

                ");
                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
                }
                catch (Exception e)
                {
                    throw new HBBaseException("Error adding keyId to trigget set tables", e);
                }
            }

            #endregion add keyIds to Trigger Sets

            #region add atmis credentials to users

            //1.23.0
            if (_databaseVersionNum < 1023000000L)
            {
                try
                {
                    // Both credential columns are added under a single probe on AtMisUsername, so
                    // the password column is assumed present whenever the username column is.
                    DirectSQLQuery q = new DirectSQLQuery(
                        @"
                    IF NOT EXISTS (
                    select * FROM sys.columns c
                    INNER JOIN sys.Tables t on c.object_id = t.object_id
                    where t.Name = 'SYS_HBUser'
                    and c.Name = 'AtMisUsername'
                    )
                    BEGIN

                        ALTER TABLE SYS_HBUser ADD AtMisUsername nvarchar(255);
                        ALTER TABLE SYS_HBUser ADD AtMisPassword nvarchar(255);

                    END

                ");
                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
                }
                catch (Exception e)
                {
                    throw new HBBaseException("Error updating user table with atmis credentials", e);
                }
            }

            #endregion add atmis credentials to users

            //1.26.0
            if (_databaseVersionNum < 1026000000L)
            {
                CritalUpgrade_1_26_0_0();
            }

            //1.28.0
            if (_databaseVersionNum < 1028000000L)
            {
                CritalUpgrade_1_28_0_0();
            }

            //1.28.0.3
            if (_databaseVersionNum < 1028000003L)
            {
                CritalUpgrade_1_28_0_3();
            }

            //1.30.0
            if (_databaseVersionNum < 1030000000L)
            {
                CriticalUpgrade_1_30_0_0();
            }

            //1.30.0.12
            if (_databaseVersionNum < 1030000012L)
            {
                CriticalUpgrade_1_30_0_12();
            }

            //1.30.0.16
            if (_databaseVersionNum < 1030000016L && _databaseVersionNum >= 1030000000L)
            {
                CriticalUpgrade_1_30_0_16();
            }

            //1.30.2
            if (_databaseVersionNum < 1030200000L)
            {
                CriticalUpgrade_1_30_2_0();
            }

            //1.32.0
            if (_databaseVersionNum < 1032000000L)
            {
                CriticalUpgrade_1_32_0_0();
            }

            //2.2.0
            if (_databaseVersionNum < 2002000000L)
            {
                CriticalUpgrade_2_2_0_0();
            }

            // Reaching this return means every applicable batch succeeded, because each batch
            // method throws on failure rather than returning a status.
            return UpgradeStatus.Ok;
        }

        /// <summary>
        /// Adds the 1.26.0 columns in one batch of four independent IF NOT EXISTS probes. Each
        /// probe checks one column and adds its whole group: for example, the VectorSymbolTop probe
        /// stands for the Top, Base and Connector columns on CPM_Picklist.
        /// </summary>
        protected void CritalUpgrade_1_26_0_0()
        {
            try
            {
                DirectSQLQuery q = new DirectSQLQuery(
                    @"               
                    IF NOT EXISTS (
                    select * FROM sys.columns c
                    INNER JOIN sys.Tables t on c.object_id = t.object_id
                    where t.Name = 'SYS_HBUser'
                    and c.Name = 'PLogUsername'
                    )
                    BEGIN

                            ALTER TABLE sys_HBUSER ADD PLogUsername nvarchar(255);
                            ALTER TABLE sys_HBUSER ADD PLogPassword nvarchar(255);

                    END    

                    IF NOT EXISTS (
                                        select * FROM sys.columns c
                                        INNER JOIN sys.Tables t on c.object_id = t.object_id
                                        where t.Name = 'CPM_Picklist'
                                        and c.Name = 'VectorSymbol'
                                        )
                                        BEGIN
                    Alter table [CPM_Picklist] Add [VectorSymbol] [uniqueidentifier] NULL
                    END
                  
                    IF NOT EXISTS (
                                        select * FROM sys.columns c
                                        INNER JOIN sys.Tables t on c.object_id = t.object_id
                                        where t.Name = 'CPM_Picklist'
                                        and c.Name = 'VectorSymbolTop'
                                        )
                                        BEGIN
                        Alter table [CPM_Picklist] Add [VectorSymbolTop] [uniqueidentifier] NULL
                        Alter table [CPM_Picklist] Add [VectorSymbolBase] [uniqueidentifier] NULL
                        Alter table [CPM_Picklist] Add [VectorSymbolConnector] [uniqueidentifier] NULL
                    END
                  
                    IF NOT EXISTS (
                                        select * FROM sys.columns c
                                        INNER JOIN sys.Tables t on c.object_id = t.object_id
                                        where t.Name = 'SYS_UpgradeHistory'
                                        and c.Name = 'ConfigPack'
                                        )
                                        BEGIN
                    Alter table [SYS_UpgradeHistory] Add [ConfigPack] [uniqueidentifier] NULL
                    END

                ");
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
            }
            catch (Exception e)
            {
                throw new HBBaseException("Error updating user table with atmis credentials", e);
            }
        }

        /// <summary>
        /// Creates SYS_Cache with a sequential-GUID primary key and nonclustered indexes on Type
        /// and Key, then adds depth-join and depth flags to the definition tables. The table check
        /// uses sys.objects with type U, a user table, rather than sys.columns.
        /// </summary>
        protected void CritalUpgrade_1_28_0_0()
        {
            try
            {
                // When DependencyKey is missing, the same block also truncates SYS_Cache. Rows
                // cached under the older layout are discarded rather than left without a
                // dependency key.
                DirectSQLQuery q = new DirectSQLQuery(
                    @"  

                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[SYS_Cache]') AND type in (N'U'))
                            BEGIN
                           	 CREATE TABLE [dbo].[SYS_Cache](
	                            [Id] [uniqueidentifier] CONSTRAINT [DF_SYS_Cache_ID]  DEFAULT (newsequentialid()),
	                            [Type] [nvarchar](255) NULL,
	                            [DateCached] [datetime2](7) NULL,
	                            [Key] [uniqueidentifier] NULL,
	                            [Data] [varbinary](max) NULL,
								PRIMARY KEY CLUSTERED 
								(
									[Id] ASC
								) ON [PRIMARY]
                            ) ON [PRIMARY]


							CREATE NONCLUSTERED INDEX [IX_SYS_Cache_Type] ON [dbo].[SYS_Cache]
							(
								[Type] ASC
							) ON [PRIMARY]

							CREATE NONCLUSTERED INDEX [IX_SYS_Cache_Key] ON [dbo].[SYS_Cache]
							(
								[Key] ASC
							) ON [PRIMARY]

                            END

                    IF NOT EXISTS (
                                        select * FROM sys.columns c
                                        INNER JOIN sys.Tables t on c.object_id = t.object_id
                                        where t.Name = 'CPM_EntityDefinition'
                                        and c.Name = 'IsDepthJoinTarget'
                                        )
                                        BEGIN
                        alter table CPM_EntityDefinition add IsDepthJoinTarget bit
                        alter table cpm_propertyDefinition add IsDepthJoin bit
                    END

                    IF NOT EXISTS (
                                        select * FROM sys.columns c
                                        INNER JOIN sys.Tables t on c.object_id = t.object_id
                                        where t.Name = 'CPM_PropertyDefinition'
                                        and c.Name = 'IsBaseDepth'
                                        )
                                        BEGIN
                        alter table CPM_PropertyDefinition add IsBaseDepth bit
                        alter table CPM_PropertyDefinition add IsTopDepth bit
                    END

                    IF NOT EXISTS (
                                        select * FROM sys.columns c
                                        INNER JOIN sys.Tables t on c.object_id = t.object_id
                                        where t.Name = 'SYS_Cache'
                                        and c.Name = 'DependencyKey'
                                        )
                                        BEGIN
                        ALTER TABLE SYS_Cache ADD DependencyKey uniqueidentifier NULL
                        truncate table SYS_Cache
                    END


                        ");
                // On a fresh database the batch runs top to bottom: the first probe creates
                // SYS_Cache without DependencyKey, and the last probe then adds that column and
                // truncates the just-created, empty table.
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
            }
            catch (Exception e)
            {
                throw new HBBaseException("Error updating user table with atmis credentials", e);
            }
        }

        /// <summary>
        /// Adds a Version column and an index on it to SYS_Cache. The batch relies on SYS_Cache
        /// existing; CritalUpgrade_1_28_0_0 creates it and runs earlier in CriticalCheckAndUpgrade.
        /// </summary>
        protected void CritalUpgrade_1_28_0_3()
        {
            try
            {
                DirectSQLQuery q = new DirectSQLQuery(
                    @"  

          

                    IF NOT EXISTS (
                                        select * FROM sys.columns c
                                        INNER JOIN sys.Tables t on c.object_id = t.object_id
                                        where t.Name = 'SYS_Cache'
                                        and c.Name = 'Version'
                                        )
                                        BEGIN
                        alter table SYS_Cache add Version nvarchar(255)   

						CREATE NONCLUSTERED INDEX [IX_SYS_Cache_Version] ON [dbo].[SYS_Cache]
						(
							[Version] ASC
						) ON [PRIMARY]
                     
                    END


                        ");
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
            }
            catch (Exception e)
            {
                throw new HBBaseException("Error updating cache table with version", e);
            }
        }

        /// <summary>
        /// Adds three nullable role-id columns to CPM_EntityDefinition in a single ALTER, guarded
        /// only by the CanCreateRole probe.
        /// </summary>
        protected void CriticalUpgrade_1_30_0_0()
        {
            try
            {
                DirectSQLQuery q = new DirectSQLQuery(@"
                    IF NOT EXISTS (SELECT *
                                   FROM sys.columns c
                                   INNER JOIN sys.Tables t ON c.object_id = t.object_id
                                   WHERE t.Name = 'CPM_EntityDefinition'
                                   AND c.Name = 'CanCreateRole')
                    BEGIN
                      ALTER TABLE [dbo].[CPM_EntityDefinition]
                      ADD [CanCreateRole] [uniqueidentifier] NULL,
                          [CanEditRole] [uniqueidentifier] NULL,
                          [CanDeleteRole] [uniqueidentifier] NULL
                    END
                ");
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
            }
            catch (Exception e)
            {
                throw new HBBaseException("Error updating EntityDefinition table with permission role Id columns", e);
            }
        }

        /// <summary>
        /// Adds a nullable IsRestricted bit to CPM_PropertyDefinition. No default is given, so
        /// existing rows hold NULL.
        /// </summary>
        protected void CriticalUpgrade_1_30_0_12()
        {
            try
            {
                DirectSQLQuery q = new DirectSQLQuery(@"
                    IF NOT EXISTS (SELECT *
                                   FROM sys.columns c
                                   INNER JOIN sys.Tables t ON c.object_id = t.object_id
                                   WHERE t.Name = 'CPM_PropertyDefinition'
                                   AND c.Name = 'IsRestricted')
                    BEGIN
                      ALTER TABLE [dbo].[CPM_PropertyDefinition]
                      ADD [IsRestricted] [bit] NULL                          
                    END
                ");
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
            }
            catch (Exception e)
            {
                throw new HBBaseException("Error updating EntityDefinition table with permission role Id columns", e);
            }
        }

        protected void CriticalUpgrade_1_30_0_16()
        {
            try
            {
                DirectSQLQuery q = new DirectSQLQuery(@"
                    IF NOT EXISTS (SELECT *
                                   FROM sys.columns c
                                   INNER JOIN sys.Tables t ON c.object_id = t.object_id
                                   WHERE t.Name = 'CPM_PluginDefinition'
                                   AND c.Name = 'OnBulkUpdate')
                    BEGIN
                      ALTER TABLE [dbo].[CPM_PluginDefinition]
                      ADD [OnBulkUpdate] [bit] NULL                          
                    END
                ");
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);

                // The UPDATE is sent as its own query because SQL Server compiles a whole batch
                // before running it. A batch that names a column added earlier in that same batch
                // fails to compile.
                q = new DirectSQLQuery(@"
                    UPDATE CPM_PluginDefinition SET OnBulkUpdate = 0 WHERE OnBulkUpdate is null
                ");
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
            }
            catch (Exception e)
            {
                throw new HBBaseException("Error updating EntityDefinition table with permission role Id columns", e);
            }
        }

        /// <summary>
        /// Adds a nullable decimal(5,2) column named Order to CPM_PluginDefinition. It is bracketed
        /// because ORDER is a reserved word, and decimal(5,2) holds values up to 999.99.
        /// </summary>
        protected void CriticalUpgrade_1_30_2_0()
        {
            try
            {
                DirectSQLQuery q = new DirectSQLQuery(@"
                    IF NOT EXISTS (SELECT *
                                   FROM sys.columns c
                                   INNER JOIN sys.Tables t ON c.object_id = t.object_id
                                   WHERE t.Name = 'CPM_PluginDefinition'
                                   AND c.Name = 'Order')
                    BEGIN
                      ALTER TABLE [dbo].[CPM_PluginDefinition]
                      ADD [Order] decimal(5,2) NULL                          
                    END
                ");

                ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
            }
            catch (Exception ex)
            {
                throw new HBBaseException("Error updating CPM_PluginDefinition table with Order column", ex);
            }
        }

        /// <summary>
        /// Adds the three Windows-authentication columns to COR_AuthUser under one probe on Domain.
        /// The 1.32.0 version-specific step later sets WindowsAuthentication with raw SQL, which
        /// needs this column to exist.
        /// </summary>
        protected void CriticalUpgrade_1_32_0_0()
        {
            try
            {
                DirectSQLQuery q = new DirectSQLQuery(@"
                    IF NOT EXISTS (SELECT *
                                   FROM sys.columns c
                                   INNER JOIN sys.Tables t ON c.object_id = t.object_id
                                   WHERE t.Name = 'COR_AuthUser'
                                   AND c.Name = 'Domain')
                    BEGIN
                        ALTER TABLE COR_AuthUser ADD
                        Domain nvarchar(255),
                        WindowsAuthentication bit,
                        DomainUsername nvarchar(255)
                    END
                ");

                ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
            }
            catch (Exception e)
            {
                throw new HBBaseException("Error updating COR_AuthUser table with Windows Authentication related columns", e);
            }
        }

        /// <summary>
        /// Adds SecondaryUnitDefinition and its nonclustered index in one guarded block, so the
        /// index is created only together with a new column.
        /// </summary>
        protected void CriticalUpgrade_2_2_0_0()
        {
            try
            {
                // Add Unit field to PropertyDefinition
                DirectSQLQuery q = new DirectSQLQuery(@"IF NOT EXISTS (SELECT *
                                              FROM sys.columns c
                                              INNER JOIN sys.Tables t ON c.object_id = t.object_id
                                              WHERE t.Name = 'CPM_PropertyDefinition'
                                              AND c.Name = 'SecondaryUnitDefinition')
                               BEGIN
                                 ALTER TABLE CPM_PropertyDefinition
                                 ADD SecondaryUnitDefinition uniqueidentifier null;

                                 CREATE NONCLUSTERED INDEX [IX_CPM_UnitDefinition_SecondaryUnitDefinition] ON [dbo].[CPM_PropertyDefinition] ([SecondaryUnitDefinition] ASC)
                                 WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY];
                               END");
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
            }
            catch (Exception e)
            {
                throw new HBBaseException("Error updating CPM_PropertyDefinition with SecondaryUnitDefinition column", e);
            }
        }

        /// <summary>
        /// Seperate method for running at logon
        /// </summary>
        public void SetProjectPickListImages(List<PropertyDefinition> picklistPropertyDefinitions)
        {
            // For every pick list of every given property, two embedded images are looked up: the
            // normal one and the selected one. Each image found replaces any existing document of
            // the same name and type; a missing image leaves that pick list's current documents
            // untouched.
            foreach (PropertyDefinition pd in picklistPropertyDefinitions)
            {
                foreach (PickList pl in ServiceLocator.CPM.PickList.GetPickListsForProperty(pd))
                {
                    // The png path
                    string resourceClientPath = "Cydaria.HolebaseSI.StartupData.SystemPickListImages." +
                                                pd.EntityName + "." + pd.PropertyName + "." + pl.Value + ".png";

                    // The png path
                    string resourceSelectedClientPath = "Cydaria.HolebaseSI.StartupData.SystemPickListImagesSelected." +
                                                        pd.EntityName + "." + pd.PropertyName + "." + pl.Value + ".png";

                    // Get the data from the resource path
                    byte[] data = ServiceLocator.GetBinaryFromDataProject(resourceClientPath);
                    // For example, entity Project, property uui_Status and pick-list value Active
                    // give resource names ending in .Project.uui_Status.Active.png under each of
                    // the two prefixes above.
                    byte[] selectedData = ServiceLocator.GetBinaryFromDataProject(resourceSelectedClientPath);
                    
                    // Can be null for custom pick lists - silently continue as we don't want to reset these
                    if (data != null)
                    {
                        // The existing document is found by pick-list value and document type, not
                        // by pick-list id. Pick lists that share a value therefore share one image
                        // document, and the one processed last leaves its image in place.
                        Model.Documents.Document doc = ServiceLocator.Manager.Document.GetDocument(pl.Value, Model.Documents.DocumentType.mapImages);
                        if (doc != null)
                        {
                            // Deleting before saving keeps one document per name and type, instead
                            // of adding a second copy.
                            ServiceLocator.Manager.Document.DeleteDocument(doc);
                        }

                        // Create the new document
                        doc = new Model.Documents.Document
                        {
                            Name = pl.Value,
                            Type = Model.Documents.DocumentType.mapImages,
                        };
                        // Wait blocks until the asynchronous save finishes, so the document is
                        // stored before LinkDocument refers to it. A failed save surfaces here as
                        // an AggregateException.
                        ServiceLocator.Manager.Document.SaveDocumentAsync(doc, data).Wait();

                        // Link the document and the pick list
                        ServiceLocator.Manager.Document.LinkDocument(pl.Id, "PickList", doc);
                    }

                    // Can be null for custom pick lists - silently continue as we don't want to reset these
                    if (selectedData != null)
                    {
                        // Same replace-and-link sequence for the selected image. It is stored
                        // under the mapImagesSelected type, so it does not collide with the normal
                        // image of the same name.
                        Model.Documents.Document doc = ServiceLocator.Manager.Document.GetDocument(pl.Value, Model.Documents.DocumentType.mapImagesSelected);
                        if (doc != null)
                        {
                            ServiceLocator.Manager.Document.DeleteDocument(doc);
                        }

                        // Create the new document
                        doc = new Model.Documents.Document
                        {
                            Name = pl.Value,
                            Type = Model.Documents.DocumentType.mapImagesSelected,
                        };
                        ServiceLocator.Manager.Document.SaveDocumentAsync(doc, selectedData).Wait();

                        // Link the document and the pick list
                        ServiceLocator.Manager.Document.LinkDocument(pl.Id, "PickList", doc);
                    }
                }
            }
        }

        /// <summary>
        /// Each block here follows one pattern. IsUpgradePending guards it; with doUpgrade false it
        /// returns UpgradeRequired at once; with doUpgrade true it does the work and then records
        /// the key with SetHistory.
        /// </summary>
        protected UpgradeStatus UpgradeTo_1_30_0_X(bool doUpgrade)
        {
            //Form name change
            if (IsUpgradePending("ProjectFormName_1_30_0_x"))
            {
                if (doUpgrade)
                {
                    Model.ConfigurationPack.Model.EntityDefinition projectEntity = ServiceLocator.CPM.Model.GetEntity("Project");

                    // Forms whose name is null or empty are skipped, because Last() on an empty
                    // string throws.
                    foreach (FormDefinition form in ServiceLocator.CPM.Form.Load(projectEntity, true))
                    {
                        if (string.IsNullOrEmpty(form.Name)) continue;

                        if (form.Name.Last() == 's')
                        {
                            // TrimEnd removes all trailing 's' characters, not just one.
                            // "Projects" becomes "Project", and a name ending in "ss" loses both.
                            form.Name = form.Name.TrimEnd('s');
                            // Only renamed forms are written back; forms whose name does not end
                            // in 's' are left as they are.
                            ServiceLocator.CPM.Form.UpdateForm(form);
                        }
                    }

                    // History is written only after the loop completes. If an exception occurs
                    // part-way, the key stays pending and the loop runs again next time, and forms
                    // already renamed no longer end in 's', so they are skipped.
                    SetHistory("ProjectFormName_1_30_0_x");
                }
                else
                {
                    // In check mode the method returns at the first pending key. Later keys in
                    // this method are not examined, and the caller sees UpgradeRequired.
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            //ProjectUser view change
            if (IsUpgradePending("ViewProjectUser_1_30_0_x"))
            {
                if (doUpgrade)
                {
                    Cydaria.HolebaseSI.Manager.Upgrade.CustomUpgrade.SecurityUpgrade.SecurityUpgrade.RunAlterProjectUserViewScript(Assembly.GetExecutingAssembly());

                    SetHistory("ViewProjectUser_1_30_0_x");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            //ExternalId
            if (IsUpgradePending("ProjectExternalId2"))
            {
                if (doUpgrade)
                {
                    // The property is created only if Project has no ExternalId yet, but the key
                    // is recorded either way. A database that already had the property is marked
                    // done without changes.
                    if (ServiceLocator.CPM.Model.GetProperty("Project", "ExternalId") == null)
                    {
                        //create it
                        PropertyDefinition externalId = PropertyDefinition.NewPropertyString(
                                ServiceLocator.CPM.Model.GetEntity("Project"),
                                "ExternalId",
                                255,
                                DisplayType.ShortText,
                                "External Id"
                                );

                        externalId.Order = 13;
                        externalId.IsActive = false;

                        ServiceLocator.CPM.Model.AddProperty(externalId);

                        // The service locator is reset only when the model actually changed.
                        ServiceLocator.Reset(true);
                    }

                    SetHistory("ProjectExternalId2");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            //pLog last updated
            if (IsUpgradePending("ProjectpLogLastUpdated2"))
            {
                if (doUpgrade)
                {
                    // Same create-if-missing pattern as ExternalId, here for an inactive date
                    // property at order 14 with its own short display name.
                    if (ServiceLocator.CPM.Model.GetProperty("Project", "PLogLastUpdated") == null)
                    {
                        //create it
                        PropertyDefinition pLogLastUpdated = PropertyDefinition.NewPropertyDateTime(
                                ServiceLocator.CPM.Model.GetEntity("Project"),
                                "PLogLastUpdated",
                                DisplayType.Date
                                );

                        pLogLastUpdated.DisplayNameShort = "pLog Enterprise Last Updated";
                        pLogLastUpdated.IsActive = false;
                        pLogLastUpdated.Order = 14;

                        ServiceLocator.CPM.Model.AddProperty(pLogLastUpdated);

                        ServiceLocator.Reset(true);
                    }

                    SetHistory("ProjectpLogLastUpdated2");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            //Assist Help link change
            if (IsUpgradePending("Assist Link"))
            {
                if (doUpgrade)
                {
                    // Switches to system level before writing the option, so the value is not
                    // written inside whichever config pack the locator was in.
                    ServiceLocator.ResetToSystemLevel();

                    //update the link to the context sensitive help
                    ServiceLocator.CPM.Option.SetOption(OptionKey.AssistRootURL, "http://help.vendor.example");

                    //upgrade completed
                    SetHistory("Assist Link");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            //Software module User Guide Help links change
            if (IsUpgradePending("Userguide Links"))
            {
                if (doUpgrade)
                {
                    // Five user-guide options are set under one history key. If any SetOption
                    // throws, the key is not recorded and all five are written again on the next
                    // run.
                    ServiceLocator.ResetToSystemLevel();

                    //update the link to the context sensitive help
                    ServiceLocator.CPM.Option.SetOption(OptionKey.UserGuideURLHBSI, "http://help.vendor.example/Content/Pages/UserGuide/HoleBASE%20SI.htm");
                    ServiceLocator.CPM.Option.SetOption(OptionKey.UserGuideURLDataEntry, "http://help.vendor.example/Content/Pages/UserGuide/Data%20Entry%20Module.htm");
                    ServiceLocator.CPM.Option.SetOption(OptionKey.UserGuideURLExcel, "http://help.vendor.example/Content/Pages/UserGuide/Excel%20Extension.htm");
                    ServiceLocator.CPM.Option.SetOption(OptionKey.UserGuideURLStudio, "http://help.vendor.example/Content/Pages/UserGuide/Template%20Studio.htm");
                    ServiceLocator.CPM.Option.SetOption(OptionKey.UserGuideURLCivil, "http://help.vendor.example/Content/Pages/UserGuide/HoleBASE%20SI%20Extension%20for%20AutoCAD%20Civil%203D.htm");

                    //upgrade completed
                    SetHistory("Userguide Links");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            // Reached in upgrade mode after every block ran or was already recorded, and in check
            // mode only when no key in this method is pending.
            return UpgradeStatus.Ok;
        }

        protected UpgradeStatus UpgradeTo_1_30_2_X(bool doUpgrade)
        {
            //update auth user form configuration
            if (IsUpgradePending("AuthUser_Form_1_30_2_X"))
            {
                if (doUpgrade)
                {
                    ServiceLocator.ResetToSystemLevel();

                    FormDefinition authUserForm;
                    ServiceLocator.CPM.Form.Load("User", out authUserForm);

                    // Each field is looked up by property name with FirstOrDefault. All seven must
                    // exist on the User form: a missing one is null, and the assignments below
                    // throw NullReferenceException before anything is saved.
                    FormFieldDefinition Userformfield = authUserForm.FormFieldDefinitions.FirstOrDefault(x => x.PropertyName == "Username");
                    FormFieldDefinition password = authUserForm.FormFieldDefinitions.FirstOrDefault(x => x.PropertyName == "Password");
                    FormFieldDefinition email = authUserForm.FormFieldDefinitions.FirstOrDefault(x => x.PropertyName == "Email");
                    FormFieldDefinition firstname = authUserForm.FormFieldDefinitions.FirstOrDefault(x => x.PropertyName == "FirstName");
                    FormFieldDefinition surname = authUserForm.FormFieldDefinitions.FirstOrDefault(x => x.PropertyName == "Surname");
                    FormFieldDefinition active = authUserForm.FormFieldDefinitions.FirstOrDefault(x => x.PropertyName == "IsActive");
                    FormFieldDefinition expiryDate = authUserForm.FormFieldDefinitions.FirstOrDefault(x => x.PropertyName == "ExpiryDate");

                    Userformfield.Header = "Username";
                    password.Header = "Password";
                    email.Header = "Email";
                    firstname.Header = "First name";
                    surname.Header = "Surname";
                    active.Header = "Active";
                    expiryDate.Header = "Expiry date";

                    // The index values 1, 2, 4, 5, 6, 9 and 11 leave gaps. The same numbers are
                    // used as Order on the matching AuthUser properties further down, so the form
                    // and the model list the fields in the same sequence.
                    Userformfield.Index = 1;
                    password.Index = 2;
                    email.Index = 6;
                    firstname.Index = 4;
                    surname.Index = 5;
                    active.Index = 9;
                    expiryDate.Index = 11;

                    Userformfield.IsActive = true;
                    password.IsActive = true;
                    email.IsActive = true;
                    firstname.IsActive = true;
                    surname.IsActive = true;
                    active.IsActive = true;
                    expiryDate.IsActive = true;

                    // DefaultValue is text, so the boolean default is given as the string true.
                    active.DefaultValue = "true";

                    // Fields are saved one at a time, after all of them have been edited. If a
                    // later UpdateField throws, the earlier ones stay saved while the key stays
                    // pending, and the next run repeats the same assignments, which give the same
                    // result.
                    ServiceLocator.CPM.Form.UpdateField(authUserForm, Userformfield);
                    ServiceLocator.CPM.Form.UpdateField(authUserForm, password);
                    ServiceLocator.CPM.Form.UpdateField(authUserForm, email);
                    ServiceLocator.CPM.Form.UpdateField(authUserForm, firstname);
                    ServiceLocator.CPM.Form.UpdateField(authUserForm, surname);
                    ServiceLocator.CPM.Form.UpdateField(authUserForm, active);
                    ServiceLocator.CPM.Form.UpdateField(authUserForm, expiryDate);

                    Model.ConfigurationPack.Model.EntityDefinition authUserEntity = ServiceLocator.CPM.Model.GetEntity("AuthUser");

                    // The model properties get the same display names and orders as the form
                    // headers. Username, password, email, first name and surname are made
                    // non-nullable, while IsActive and ExpiryDate keep their current nullability;
                    // each GetProperty result is dereferenced without a null check.
                    Model.ConfigurationPack.Model.PropertyDefinition username = ServiceLocator.CPM.Model.GetProperty(authUserEntity, "Username");
                    username.IsActive = true;
                    username.IsSystemProperty = true;
                    username.Type = Model.ConfigurationPack.Model.DataType.String;
                    username.DisplayType = Model.ConfigurationPack.Model.DisplayType.ShortText;
                    username.DisplayNameShort = "Username";
                    username.Order = 1;
                    username.IsNullable = false;
                    ServiceLocator.CPM.Model.UpdateProperty(username);

                    Model.ConfigurationPack.Model.PropertyDefinition passwordp = ServiceLocator.CPM.Model.GetProperty(authUserEntity, "Password");
                    passwordp.IsActive = true;
                    passwordp.IsSystemProperty = true;
                    passwordp.Type = Model.ConfigurationPack.Model.DataType.String;
                    passwordp.DisplayType = Model.ConfigurationPack.Model.DisplayType.Password;
                    passwordp.DisplayNameShort = "Password";
                    passwordp.Order = 2;
                    passwordp.IsNullable = false;
                    ServiceLocator.CPM.Model.UpdateProperty(passwordp);

                    Model.ConfigurationPack.Model.PropertyDefinition emailp = ServiceLocator.CPM.Model.GetProperty(authUserEntity, "Email");
                    emailp.IsActive = true;
                    emailp.IsSystemProperty = true;
                    emailp.Type = Model.ConfigurationPack.Model.DataType.String;
                    emailp.DisplayType = Model.ConfigurationPack.Model.DisplayType.ShortText;
                    emailp.DisplayNameShort = "Email";
                    emailp.Order = 6;
                    emailp.IsNullable = false;
                    ServiceLocator.CPM.Model.UpdateProperty(emailp);

                    Model.ConfigurationPack.Model.PropertyDefinition firstnamep = ServiceLocator.CPM.Model.GetProperty(authUserEntity, "FirstName");
                    firstnamep.IsActive = true;
                    firstnamep.IsSystemProperty = true;
                    firstnamep.Type = Model.ConfigurationPack.Model.DataType.String;
                    firstnamep.DisplayType = Model.ConfigurationPack.Model.DisplayType.ShortText;
                    firstnamep.DisplayNameShort = "First name";
                    firstnamep.Order = 4;
                    firstnamep.IsNullable = false;
                    ServiceLocator.CPM.Model.UpdateProperty(firstnamep);

                    Model.ConfigurationPack.Model.PropertyDefinition surnamep = ServiceLocator.CPM.Model.GetProperty(authUserEntity, "Surname");
                    surnamep.IsActive = true;
                    surnamep.IsSystemProperty = true;
                    surnamep.Type = Model.ConfigurationPack.Model.DataType.String;
                    surnamep.DisplayType = Model.ConfigurationPack.Model.DisplayType.ShortText;
                    surnamep.DisplayNameShort = "Surname";
                    surnamep.Order = 5;
                    surnamep.IsNullable = false;
                    ServiceLocator.CPM.Model.UpdateProperty(surnamep);

                    Model.ConfigurationPack.Model.PropertyDefinition activep = ServiceLocator.CPM.Model.GetProperty(authUserEntity, "IsActive");
                    activep.IsActive = true;
                    activep.IsSystemProperty = true;
                    activep.Type = Model.ConfigurationPack.Model.DataType.Boolean;
                    activep.DisplayType = Model.ConfigurationPack.Model.DisplayType.Boolean;
                    activep.DisplayNameShort = "Active";
                    activep.Order = 9;
                    ServiceLocator.CPM.Model.UpdateProperty(activep);

                    Model.ConfigurationPack.Model.PropertyDefinition expirydatep = ServiceLocator.CPM.Model.GetProperty(authUserEntity, "ExpiryDate");
                    expirydatep.IsActive = true;
                    expirydatep.IsSystemProperty = true;
                    expirydatep.Type = Model.ConfigurationPack.Model.DataType.DateTime;
                    expirydatep.DisplayType = Model.ConfigurationPack.Model.DisplayType.DateTime;
                    expirydatep.DisplayNameShort = "Expiry date";
                    expirydatep.Order = 11;
                    ServiceLocator.CPM.Model.UpdateProperty(expirydatep);

                    SetHistory("AuthUser_Form_1_30_2_X");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            return UpgradeStatus.Ok;
        }

        protected UpgradeStatus UpgradeTo_1_32_0_X(bool doUpgrade)
        {
            // This reset runs before the first IsUpgradePending check, so it also happens in check
            // mode.
            ServiceLocator.ResetToSystemLevel();

            if (IsUpgradePending("BGS_Provider_Credentials"))
            {
                if (doUpgrade)
                {
                    Model.ConfigurationPack.Model.EntityDefinition authUser = ServiceLocator.CPM.Model.GetEntity("AuthUser");
                    // Unlike the other entity lookups in this method, a missing AuthUser entity is
                    // reported as an UpgradeException with IncorrectCPMConfig rather than
                    // surfacing as a null dereference.
                    if (authUser == null) throw new UpgradeException(UpgradeException.ErrorType.IncorrectCPMConfig, "Could not find AuthUser EntityDefinition");

                    Model.ConfigurationPack.Model.PropertyDefinition authUserBGSWMSUsername = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(authUser, "WMSProviderBGSUsername", 255, Model.ConfigurationPack.Model.DisplayType.ShortText);
                    authUserBGSWMSUsername.IsSystemProperty = true;
                    Model.ConfigurationPack.Model.PropertyDefinition authUserBGSWMSPassword = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(authUser, "WMSProviderBGSPassword", 255, Model.ConfigurationPack.Model.DisplayType.Password);
                    authUserBGSWMSPassword.IsSystemProperty = true;
                    ServiceLocator.CPM.Model.AddProperty(authUserBGSWMSUsername);
                    ServiceLocator.CPM.Model.AddProperty(authUserBGSWMSPassword);

                    // After the two properties are added, the service cache is cleared and the
                    // locator reset, so later reads within this run start from the changed
                    // AuthUser model.
                    ServiceLocator.ServiceCache.ClearAll();
                    ServiceLocator.ResetToSystemLevel();

                    // The logged-in user's in-memory WMS provider credentials are cleared only
                    // when there is a current user. With none, the step still completes and
                    // records its key.
                    if (ServiceLocator.Manager.Auth.HasCurrentUser)
                    {
                        ServiceLocator.Manager.Auth.CurrentUser.WMSProviderUsername = null;
                        ServiceLocator.Manager.Auth.CurrentUser.WMSProviderPassword = null;
                    }

                    SetHistory("BGS_Provider_Credentials");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            if (IsUpgradePending("GeoMod_Help_Url"))
            {
                if (doUpgrade)
                {
                    ServiceLocator.CPM.Option.SetOption(OptionKey.UserGuideURLGeoMod, "http://help.vendor.example/Content/Pages/GeoTechModule.htm");

                    SetHistory("GeoMod_Help_Url");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            if (IsUpgradePending("PicklistSetPart1"))
            {
                if (doUpgrade)
                {
                    // The pick-list set entity is found by the CLR type name of
                    // PickListSetDefinition, so renaming that class changes which entity this call
                    // looks up.
                    Model.ConfigurationPack.Model.EntityDefinition pickListSetEntity = ServiceLocator.CPM.Model.GetEntity(typeof(PickListSetDefinition).Name);
                    Model.ConfigurationPack.Model.EntityDefinition projectEntity = ServiceLocator.CPM.Model.GetEntity("Project");

                    // Adds an optional reference from Project to the pick-list set. The property
                    // this creates is then fetched back and used to build the new form field.
                    ServiceLocator.CPM.Model.AddRefernce(projectEntity, pickListSetEntity, ConfigurationPack.Model.ModelCPM.ReferenceFieldSetting.Optional, true);
                    var modelprop = ServiceLocator.CPM.Model.GetReferencePropertyForEntity(projectEntity, pickListSetEntity);

                    FormDefinition projectForm;
                    ServiceLocator.CPM.Form.Load("Project", out projectForm);
                    // If the Project form shows uui_ConfigPack directly, that field is repointed
                    // to show ConfigPack.Name instead. A form without that field is left alone.
                    var projectConfigPackFormfield = projectForm.FormFieldDefinitions.FirstOrDefault(x => x.EntityName == "Project" && x.PropertyName == "uui_ConfigPack");
                    if (projectConfigPackFormfield != null)
                    {
                        projectConfigPackFormfield.EntityName = "ConfigPack";
                        projectConfigPackFormfield.PropertyName = "Name";
                        ServiceLocator.CPM.Form.UpdateField(projectForm, projectConfigPackFormfield);
                    }
                    // Index 3.3M is a decimal literal, so the new field can take a position
                    // between indices 3 and 4 without other fields being renumbered.
                    var pickListSetFormField = new FormFieldDefinition(projectForm, modelprop)
                    {
                        Availability = GridColumnMode.ViewAndEdit,
                        Header = "Picklist Set",
                        Index = 3.3M,
                        SectionName = "Configurations",
                        Visibility = GridColumnMode.ViewAndEdit
                    };
                    ServiceLocator.CPM.Form.AddField(projectForm, pickListSetFormField);

                    ServiceLocator.Audit.ApplyTriggers();

                    SetHistory("PicklistSetPart1");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            // For the excluded product code, the condition stops before IsUpgradePending is
            // evaluated. The key is never recorded there, and the block is skipped on every run
            // without returning UpgradeRequired.
            if (ServiceLocator.ProductCode != Model.License.ProductCode.CIVIL3D_EXTENSION && IsUpgradePending("BGS_AGS_WMS_Layer_Sys"))
            {
                if (doUpgrade)
                {
                    // The layer's name and URI come from ServiceLocator.CPM.Map. The layer is
                    // saved before the tooltip theme that refers to its Id through
                    // uui_MapLayerDefinition.
                    var layer = new Model.ConfigurationPack.Map.WmsMapLayerDefinition
                    {
                        Name = ServiceLocator.CPM.Map.BgsAgsName,
                        Uri = ServiceLocator.CPM.Map.BgsAgsUri,
                    };
                    ServiceLocator.CPM.Map.SaveMapLayerDefinition(layer);

                    var tooltipTheme = new Model.ConfigurationPack.Map.ToolTipMapLayerTheme
                    {
                        Name = "Default ToolTip",
                        uui_MapLayerDefinition = layer.Id
                    };
                    ServiceLocator.CPM.Map.SaveMapLayerTheme(tooltipTheme);

                    SetHistory("BGS_AGS_WMS_Layer_Sys");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            //Windows authentication
            if (IsUpgradePending("Active_Directory_Authentication"))
            {
                if (doUpgrade)
                {
                    //add the fields to the AuthUser
                    Model.ConfigurationPack.Model.EntityDefinition authUserEntity = ServiceLocator.CPM.Model.GetEntity("AuthUser");

                    // Domain and DomainUsername are both given Order 2. WindowsAuthentication is
                    // made non-nullable and gets no explicit Order.
                    Model.ConfigurationPack.Model.PropertyDefinition domain = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(authUserEntity, "Domain", 255, Model.ConfigurationPack.Model.DisplayType.DomainList, "Windows Authentication Domain");
                    domain.Order = 2;
                    ServiceLocator.CPM.Model.AddProperty(domain);

                    Model.ConfigurationPack.Model.PropertyDefinition domainUsername = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(authUserEntity, "DomainUsername", 255, Model.ConfigurationPack.Model.DisplayType.DomainUsernameList, "Windows Authentication Username");
                    domainUsername.Order = 2;
                    ServiceLocator.CPM.Model.AddProperty(domainUsername);

                    Model.ConfigurationPack.Model.PropertyDefinition windowsAuthentication = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyBoolean(authUserEntity, "WindowsAuthentication");
                    windowsAuthentication.DisplayNameShort = "Windows Authentication";
                    windowsAuthentication.IsNullable = false;
                    ServiceLocator.CPM.Model.AddProperty(windowsAuthentication);

                    //remove the fields from the grid, they should only be on the form view
                    foreach (var grid in ServiceLocator.CPM.Grid.Load(authUserEntity, true))
                    {
                        // The two domain columns are removed from each AuthUser grid returned by
                        // Load, leaving them for the form; the WindowsAuthentication column is not
                        // removed from the grids.
                        ServiceLocator.CPM.Grid.DeleteColumn(grid, domain);
                        ServiceLocator.CPM.Grid.DeleteColumn(grid, domainUsername);
                    }

                    //update the fields to be system properties
                    var domainProperty = ServiceLocator.CPM.Model.GetProperty("AuthUser", "Domain");
                    // The properties are read back by entity and property name after AddProperty,
                    // and IsSystemProperty is set through UpdateProperty rather than on the
                    // objects built above.
                    domainProperty.IsSystemProperty = true; ;
                    ServiceLocator.CPM.Model.UpdateProperty(domainProperty);

                    var domainUsernameProperty = ServiceLocator.CPM.Model.GetProperty("AuthUser", "DomainUsername");
                    domainUsernameProperty.IsSystemProperty = true; ;
                    ServiceLocator.CPM.Model.UpdateProperty(domainUsernameProperty);

                    var windowsAuthenticationProperty = ServiceLocator.CPM.Model.GetProperty("AuthUser", "WindowsAuthentication");
                    windowsAuthenticationProperty.IsSystemProperty = true; ;
                    ServiceLocator.CPM.Model.UpdateProperty(windowsAuthenticationProperty);

                    //default the option to false
                    ServiceLocator.CPM.Option.SetOption(OptionKey.WindowsAuthenticationEnabled, "false");

                    //default the administrator to not be windowsAuthenticated
                    var q = new DirectSQLQuery($"UPDATE COR_AuthUser SET WindowsAuthentication = 'false' WHERE Username = 'administrator'");
                    // Raw SQL sets the flag only for the row whose Username is administrator, and
                    // it relies on the column added by CriticalUpgrade_1_32_0_0. Other users' rows
                    // are not touched.
                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);


                    //make password nullable
                    var passwordProperty = ServiceLocator.CPM.Model.GetProperty("AuthUser", "Password");
                    // Password becomes nullable in the model, so an AuthUser can be saved without
                    // a password once Windows authentication is available.
                    passwordProperty.IsNullable = true;
                    ServiceLocator.CPM.Model.UpdateProperty(passwordProperty);

                    SetHistory("Active_Directory_Authentication");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            return UpgradeStatus.Ok;
        }

        /// <summary>
        /// 1.34.0
        /// </summary>
        protected UpgradeStatus UpgradeTo_1_34_0_X(bool doUpgrade)
        {
            // The office step runs in a fixed order. It builds the Office entity and its
            // properties, adjusts its grid, and adds pick lists; it then replaces Project's text
            // Office property with a reference and migrates the old values; finally it updates the
            // Project grid and form, builds the Office form and saves an example office.
            if (IsUpgradePending("Office_Joint_Venture"))
            {
                if (doUpgrade)
                {
                    // create office entity
                    var officeEntity = new Model.ConfigurationPack.Model.EntityDefinition(ModelNames.Office.EntityName, "Office")
                    {
                        Description = "Office",
                    };

                    // Name is marked as the key column and made non-nullable.
                    var officeName = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(officeEntity, "Name", 255, Model.ConfigurationPack.Model.DisplayType.ShortText);
                    officeName.IsKeyColumn = true;
                    officeName.IsNullable = false;

                    // Both address properties allow 4000 characters, the same limit applied when
                    // migrated addresses are appended further down.
                    var officeAddress = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(officeEntity, "OfficeAddress", 4000, Model.ConfigurationPack.Model.DisplayType.LongText, "Office Address");
                    var poastalAddress = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(officeEntity, "PostalAddress", 4000, Model.ConfigurationPack.Model.DisplayType.LongText, "Postal Address");
                    var regionProperty = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyPickList(officeEntity, "Region");
                    var countryProperty = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyPickList(officeEntity, "Country");
                    var telephoneProperty = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(officeEntity, "Telephone", 255, Model.ConfigurationPack.Model.DisplayType.ShortText);
                    var faxProperty = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(officeEntity, "Fax", 255, Model.ConfigurationPack.Model.DisplayType.ShortText);
                    var emailProperty = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(officeEntity, "Email", 255, Model.ConfigurationPack.Model.DisplayType.ShortText);
                    var websiteProperty = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(officeEntity, "Website", 255, Model.ConfigurationPack.Model.DisplayType.ShortText);
                    var managerProperty = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(officeEntity, "Manager", 255, Model.ConfigurationPack.Model.DisplayType.ShortText);
                    var logoProperty = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyImage(officeEntity, "Logo");

                    // The entity is added with a grid and a null parent before any of its
                    // properties are added.
                    ServiceLocator.CPM.Model.AddEntityWithGrid(officeEntity, null);
                    ServiceLocator.CPM.Model.AddProperty(officeName);
                    ServiceLocator.CPM.Model.AddProperty(officeAddress);
                    ServiceLocator.CPM.Model.AddProperty(poastalAddress);
                    ServiceLocator.CPM.Model.AddProperty(regionProperty);
                    ServiceLocator.CPM.Model.AddProperty(countryProperty);
                    ServiceLocator.CPM.Model.AddProperty(telephoneProperty);
                    ServiceLocator.CPM.Model.AddProperty(faxProperty);
                    ServiceLocator.CPM.Model.AddProperty(emailProperty);
                    ServiceLocator.CPM.Model.AddProperty(websiteProperty);
                    ServiceLocator.CPM.Model.AddProperty(managerProperty);
                    ServiceLocator.CPM.Model.AddProperty(logoProperty);

                    // remove logo image from grid
                    ServiceLocator.CPM.Grid.LoadDefaultGridForEntityName(officeEntity.EntityName, out var officeGrid);
                    // The default Office grid is made editable and its Logo column removed,
                    // leaving the image for the Office form built further down.
                    officeGrid.IsReadOnly = false;
                    ServiceLocator.CPM.Grid.DeleteColumn(officeGrid, logoProperty);
                    ServiceLocator.CPM.Grid.Update(officeGrid);

                    // add country picklist
                    var countryPicklistGroup = new PickListGroupDefinition("Office - Country");
                    // Each pick-list definition binds one Office property to its own group, and
                    // the group is added before the definition that refers to it.
                    var countryPicklistDefinition = new PickListDefinition(officeEntity.EntityName, "Country", countryPicklistGroup);

                    ServiceLocator.CPM.PickList.AddPickListGroup(countryPicklistGroup);
                    ServiceLocator.CPM.PickList.AddPickListDefinition(countryPicklistDefinition);

                    // Country gets two entries, and the example office below uses one of their
                    // Ids; the Region group is created with no entries.
                    var ukCountry = new PickList("UK", "United Kingdom", countryPicklistGroup);
                    var usaCountry = new PickList("USA", "United States of America", countryPicklistGroup);

                    ServiceLocator.CPM.PickList.AddPickList(ukCountry);
                    ServiceLocator.CPM.PickList.AddPickList(usaCountry);

                    // add region picklist
                    var regionPicklistGroup = new PickListGroupDefinition("Office - Region");
                    var regionPicklistDefinition = new PickListDefinition(officeEntity.EntityName, "Region", regionPicklistGroup);

                    ServiceLocator.CPM.PickList.AddPickListGroup(regionPicklistGroup);
                    ServiceLocator.CPM.PickList.AddPickListDefinition(regionPicklistDefinition);

                    // migrate offices
                    var projects = ServiceLocator.Manager.Project.GetAllProjects().Where(office => !string.IsNullOrWhiteSpace(office.Get<string>("Office")));
                    var projectEntity = ServiceLocator.CPM.Model.GetEntity("Project");
                    var oldOfficeProperty = ServiceLocator.CPM.Model.GetProperty(projectEntity, "Office");
                    // The old text Office property is deleted after the projects with a non-blank
                    // Office value were selected. The Where filter is deferred, so Any() and the
                    // foreach below each run it over what GetAllProjects returned.
                    if (oldOfficeProperty != null) ServiceLocator.CPM.Model.DeleteProperty(oldOfficeProperty, true);

                    // The reference from Project to Office is added and the locator reset before
                    // the migration loop, which writes uui_Office on each project.
                    ServiceLocator.CPM.Model.AddRefernce(projectEntity, officeEntity, ConfigurationPack.Model.ModelCPM.ReferenceFieldSetting.Optional, true);
                    ServiceLocator.Reset(true);

                    if (projects.Any())
                    {
                        foreach (var project in projects)
                        {
                            // For each project, the project-level CompanyAddress option is read
                            // with raw SQL, ignoring rows marked for deletion. Its value, or an
                            // empty string when there is no row, becomes the address text to
                            // migrate.
                            var officeOptionQuery = SQLCriteria.For<OptionDefinition>();
                                officeOptionQuery.Sql = "From CPM_OptionDefinition WHERE (sysAction is NULL OR sysAction != 'delete') AND Project = @projectId and [Key] = @key";
                                officeOptionQuery.AddParameter("@projectId", project.Id);
                                officeOptionQuery.AddParameter("@key", OptionKey.CompanyAddress);
                            var officeOption = ServiceLocator.DirectSQLManager.Load<OptionDefinition>(officeOptionQuery);

                            var miscOffice = officeOption?.Value ?? string.Empty;

                            var originalOffice = project.Get<string>("Office");
                            // An existing office with the same name is reused; otherwise a new
                            // Office row is inserted with this project's address text.
                            var officeModel = ServiceLocator.Manager.Office.GetOfficeFromName(originalOffice);
                            if (officeModel == null)
                            {
                                // generate a new model
                                officeModel = new DynamicModel(ModelNames.Office.EntityName);
                                officeModel.Set<string>("Name", originalOffice);
                                officeModel.Set<string>("OfficeAddress", miscOffice);

                                // The new office is written with DirectSQLManager.Insert, not
                                // through ServiceLocator.Manager.Model.Save, which is used later
                                // for the example office.
                                ServiceLocator.DirectSQLManager.Insert(officeModel);
                            }
                            else
                            {
                                // append the data
                                var maxLength = 4000;

                                // Text is appended only when the existing address is under 4000
                                // characters, does not already contain the text, and the text is
                                // not blank. For example, existing "A" with "B" becomes "A; B"; an
                                // empty existing address with "B" becomes "; B"; and 3999
                                // characters plus "; " and a 10-character address give 4011, cut
                                // back to 4000.
                                var existingData = officeModel.Get<string>("OfficeAddress") ?? string.Empty;
                                if (existingData.Length < maxLength && !existingData.Contains(miscOffice) && !string.IsNullOrWhiteSpace(miscOffice))
                                {
                                    var newData = $"{existingData}; {miscOffice}";
                                    officeModel.Set<string>("OfficeAddress", newData.Length > maxLength ?  newData.Substring(0, maxLength) : newData);
                                }

                                // The office row is updated even when nothing was appended.
                                ServiceLocator.DirectSQLManager.Update(officeModel);
                            }

                            // update the project
                            var projectModel = ServiceLocator.Manager.Project.GetProject(project.Id);
                            // The project is re-read by Id, and its uui_Office is set to the
                            // office's Id before it is saved.
                            projectModel.Set<Guid>("uui_Office", officeModel.Id);
                            ServiceLocator.DirectSQLManager.Update(projectModel);
                        }
                    }

                    // add a logo to the project
                    var projectLogoProperty = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyImage(projectEntity, "Logo");
                    ServiceLocator.CPM.Model.AddProperty(projectLogoProperty);

                    // show the office on the project grid and hide the logo
                    ServiceLocator.CPM.Grid.LoadDefaultGridForEntityName("Project", out var projectGrid);
                    // The new Project grid column is built from the metadata of the Office
                    // entity's Name property and placed at index 997 with the header Office.
                    var projectOfficeColumn = new GridColumnDefinition(ServiceLocator.Manager.Model.GetPropertyDefinitionMetadata(officeName))
                    {
                        Availability = GridColumnMode.ViewAndEdit,
                        Visibility = GridColumnMode.ViewAndEdit,
                        Index = 997,
                        Header = "Office",
                        uui_GridDefinition = projectGrid.Id
                    };
                    ServiceLocator.CPM.Grid.AddColumn(projectGrid, projectOfficeColumn);
                    ServiceLocator.CPM.Grid.DeleteColumn(projectGrid, projectLogoProperty);

                    // add the office to the project form and move the logo to its own section
                    var projectForm = ServiceLocator.CPM.Form.Load(projectEntity, true).FirstOrDefault();
                    // The field is built on the first Project form returned, using the reference
                    // property that AddRefernce created above.
                    var officeReferenceProperty = ServiceLocator.CPM.Model.GetReferencePropertyForEntity(projectEntity, officeEntity);
                    var projectOfficeField = new FormFieldDefinition(projectForm, officeReferenceProperty)
                    {
                        Availability = GridColumnMode.ViewAndEdit,
                        Header = "Office",
                        Index = 9,
                        Visibility = GridColumnMode.ViewAndEdit
                    };
                    ServiceLocator.CPM.Form.AddField(projectForm, projectOfficeField);

                    // The Logo field is expected to be on the Project form already, after the Logo
                    // property was added above. If it is not, projectLogoField is null and setting
                    // Index throws.
                    var projectLogoField = projectForm.FormFieldDefinitions.FirstOrDefault(def => def.PropertyName == "Logo");
                    projectLogoField.Index = 15;
                    projectLogoField.SectionName = "Logo";
                    ServiceLocator.CPM.Form.UpdateField(projectForm, projectLogoField);

                    // create the office form
                    var officeForm = new FormDefinition("Office", officeEntity);
                    // Index values 0 to 10 carry the layout of the Office form. The AddField calls
                    // below run in a different order, and only the Logo field gets its own
                    // section.
                    var officeNameField = new FormFieldDefinition(officeForm, officeName) { Index = 0 };
                    var managerField = new FormFieldDefinition(officeForm, managerProperty) { Index = 1 };
                    var countryField = new FormFieldDefinition(officeForm, countryProperty) { Index = 2 };
                    var regionField = new FormFieldDefinition(officeForm, regionProperty) { Index = 3 };
                    var officeAddressField = new FormFieldDefinition(officeForm, officeAddress) { Index = 4 };
                    var postalAddressField = new FormFieldDefinition(officeForm, poastalAddress) { Index = 5 };
                    var telephoneField = new FormFieldDefinition(officeForm, telephoneProperty) { Index = 6 };
                    var faxField = new FormFieldDefinition(officeForm, faxProperty) { Index = 7 };
                    var websiteField = new FormFieldDefinition(officeForm, websiteProperty) { Index = 8 };
                    var emailField = new FormFieldDefinition(officeForm, emailProperty) { Index = 9 };
                    var logoField = new FormFieldDefinition(officeForm, logoProperty) { Index = 10, SectionName = "Logo" };

                    ServiceLocator.CPM.Form.AddForm(officeForm);
                    ServiceLocator.CPM.Form.AddField(officeForm, officeNameField);
                    ServiceLocator.CPM.Form.AddField(officeForm, officeAddressField);
                    ServiceLocator.CPM.Form.AddField(officeForm, postalAddressField);
                    ServiceLocator.CPM.Form.AddField(officeForm, regionField);
                    ServiceLocator.CPM.Form.AddField(officeForm, countryField);
                    ServiceLocator.CPM.Form.AddField(officeForm, telephoneField);
                    ServiceLocator.CPM.Form.AddField(officeForm, faxField);
                    ServiceLocator.CPM.Form.AddField(officeForm, emailField);
                    ServiceLocator.CPM.Form.AddField(officeForm, websiteField);
                    ServiceLocator.CPM.Form.AddField(officeForm, managerField);
                    ServiceLocator.CPM.Form.AddField(officeForm, logoField);

                    // add the logo
                    var logoStream = ServiceLocator.GetResourceStream(Assembly.GetExecutingAssembly(),
                        "CydariaExampleOfficeLogo.png");

                    // The whole embedded logo is read into a byte array sized to the stream
                    // length. That length is cast to int, so the resource must be smaller than
                    // int.MaxValue bytes.
                    var length = (int)logoStream.Length;
                    var logo = new byte[length];
                    logoStream.Read(logo, 0, length);

                    // create a default example office
                    var exampleOffice = new DynamicModel(ModelNames.Office.EntityName)
                    {
                        ["Name"] = "Cydaria",
                        ["OfficeAddress"] =  $"1 Example Street,{Environment.NewLine}Sample Park,{Environment.NewLine}Sampletown,{Environment.NewLine}AB1 2CD",
                        ["PostalAddress"] = $"1 Example Street,{Environment.NewLine}Sample Park,{Environment.NewLine}Sampletown,{Environment.NewLine}AB1 2CD",
                        [ConfigurationPack.Model.ModelCPM.AddIdPrefixToPropertyName("Country")] = ukCountry.Id,
                        ["Telephone"] = "01234 567890",
                        ["Fax"] = "01234 567891",
                        ["Email"] = "sales@vendor.example",
                        ["Website"] = "http://www.vendor.example",
                        ["Manager"] = "Cydaria Staff",
                        ["Logo"] = logo,
                    };

                    // Task.Run moves the asynchronous save onto a thread-pool thread, and .Result
                    // blocks until it finishes, so the wait does not depend on resuming on the
                    // caller's synchronization context. A failure surfaces as an
                    // AggregateException, and the discard drops the save's return value.
                    _ = Task.Run(async () => await ServiceLocator.Manager.Model.Save(exampleOffice)).Result;

                    SetHistory("Office_Joint_Venture");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            if (IsUpgradePending("Active_Directory_Enhancement"))
            {
                if (doUpgrade)
                {
                    // The Account Details form is loaded by name. All three Windows-authentication
                    // fields must be on it, because each FirstOrDefault result is dereferenced
                    // without a check.
                    ServiceLocator.CPM.Form.Load("Account Details", out var accountDetailsForm);

                    // Need to hide the new AD properties from being added to the Account Details control.
                    // Must be explicitly removed from the field list otherwise the setting read only setting has no affect.
                    var domain = accountDetailsForm.FormFieldDefinitions.Where(x => x.PropertyName == "Domain").FirstOrDefault();
                    domain.IsReadonly = true;
                    ServiceLocator.CPM.Form.DeleteField(accountDetailsForm, domain);

                    var domainUsername = accountDetailsForm.FormFieldDefinitions.Where(x => x.PropertyName == "DomainUsername").FirstOrDefault();
                    domainUsername.IsReadonly = true;
                    ServiceLocator.CPM.Form.DeleteField(accountDetailsForm, domainUsername);

                    var windowsAuthentication = accountDetailsForm.FormFieldDefinitions.Where(x => x.PropertyName == "WindowsAuthentication").FirstOrDefault();
                    windowsAuthentication.IsReadonly = true;
                    // WindowsAuthentication stays on the form but becomes read-only, while Domain
                    // and DomainUsername are removed from the form.
                    ServiceLocator.CPM.Form.UpdateField(accountDetailsForm, windowsAuthentication);

                    ServiceLocator.CPM.Option.SetOption(OptionKey.ActiveDirectoryAuthenticationLogAuditEvents, "false");

                    SetHistory("Active_Directory_Enhancement");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            //will only run on SQL2016 SP1 and higher systems
            if (IsUpgradePending("SQL2016_CompatibilityLevel"))
            {
                if (doUpgrade)
                {
                    // The batch changes the compatibility level only when the server's
                    // product-version string starts with 13 and the current database is not
                    // already at 130. A version string of 13.0.x matches, while 15.0.x or 9.00.x
                    // does not. The database name goes through quotename, so a name with spaces or
                    // brackets still forms a valid ALTER DATABASE statement.
                    string sql = @"

	                    if exists( SELECT compatibility_level FROM sys.databases WHERE
		                    SUBSTRING(Convert(nvarchar(255),SERVERPROPERTY('productversion')),1,2)  = '13'
		                    and name = DB_NAME()
		                    and compatibility_level != 130
		                    )
	                    BEGIN
		                    declare @sql varchar(255)
		                    set @sql='alter database '+quotename(db_name())+' SET COMPATIBILITY_LEVEL = 130';
		                    exec(@sql)			
	                    END

                    ";

                    // SQL Server does not allow ALTER DATABASE inside a multi-statement
                    // transaction, so this batch is passed as a plain string.
                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(sql); // Don't use transaction
                    // The key is recorded whether or not the level changed, so a database on a
                    // server that did not match is not checked again.
                    SetHistory("SQL2016_CompatibilityLevel");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            return UpgradeStatus.Ok;
        }

        /// <summary>
        /// 1.36.0
        /// </summary>
        protected UpgradeStatus UpgradeTo_1_36_0_X(bool doUpgrade)
        {
            if (IsUpgradePending("Office_keyId"))
            {
                if (doUpgrade)
                {
                    // Relies on the Office entity created in the 1.34.0 step; if GetEntity
                    // returned null, the next line would throw.
                    var officeEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.Office.EntityName);
                    // Replaces the KeyId that the column default assigned with a fixed value given
                    // as a literal.
                    officeEntity.KeyId = new Guid("e618d0e3-ba95-4a90-a225-f825c97d6fdd");
                    ServiceLocator.CPM.Model.UpdateEntity(officeEntity);

                    SetHistory("Office_keyId");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            var addBgsRolesToGroupsUpgradeKey = "AddBgsRolesToGroups_1_36_0_X";
            if (IsUpgradePending(addBgsRolesToGroupsUpgradeKey))
            {
                if (doUpgrade)
                {
                    // The two fixed group ids are compared with == further down, so only the
                    // second group receives the extra layer-management role.
                    var bgsMisDbManager = Guid.Parse("2ef75cc6-2d7a-4af5-9950-a60500e8cad9");
                    var geotechManager = Guid.Parse("022179ff-d0e8-4ff0-b94c-a60500e8cad9");

                    //Add the roles that new permissions groups should have: CAN_UPLOAD_BGS_DATA, CAN_DOWNLOAD_BGS_DATA, CAN_QUEUE_IMPORTS.
                    //The geotechnical manager group should also have the role: CAN_MANAGE_GEOTECHNICAL_LAYERS.
                    foreach (var targetGroup in new Model.Auth.AuthGroup[] {
                        ServiceLocator.Manager.Auth.GetGroupById(bgsMisDbManager),
                        ServiceLocator.Manager.Auth.GetGroupById(geotechManager)})
                    {
                        // Groups that are missing or marked deleted are skipped without error, and
                        // the key is still recorded, so the roles are not added if such a group
                        // appears later.
                        if (targetGroup == null || targetGroup.sysAction == Model.SysAction.delete)
                        {
                            continue;
                        }
                        var groupId = targetGroup.Id;
                        
                        // Roles are matched by Id, so a role already present is not added twice.
                        // For example, a group holding only the upload role gains the download and
                        // queue roles, modified becomes true, and the full list is persisted.
                        var roles = ServiceLocator.Manager.Auth.GetRolesForGroup(groupId).ToList();
                        bool modified = false;
                        if (!roles.Exists(r => r.Id == Auth.AuthRoleConstants.CAN_UPLOAD_BGS_DATA.Id))
                        {
                            roles.Add(Auth.AuthRoleConstants.CAN_UPLOAD_BGS_DATA);
                            modified = true;
                        }
                        if (!roles.Exists(r => r.Id == Auth.AuthRoleConstants.CAN_DOWNLOAD_BGS_DATA.Id))
                        {
                            roles.Add(Auth.AuthRoleConstants.CAN_DOWNLOAD_BGS_DATA);
                            modified = true;
                        }
                        if (!roles.Exists(r => r.Id == Auth.AuthRoleConstants.CAN_QUEUE_IMPORTS.Id))
                        {
                            roles.Add(Auth.AuthRoleConstants.CAN_QUEUE_IMPORTS);
                            modified = true;
                        }

                        if (groupId == geotechManager)
                        {
                            if (!roles.Exists(r => r.Id == Auth.AuthRoleConstants.CAN_MANAGE_GEOTECHNICAL_LAYERS.Id))
                            {
                                roles.Add(Auth.AuthRoleConstants.CAN_MANAGE_GEOTECHNICAL_LAYERS);
                                modified = true;
                            }
                        }

                        // Only groups that changed are written, and the write passes the whole
                        // role list, existing roles included.
                        if (modified)
                        {
                            ServiceLocator.Manager.Auth.PersistRolesForGroup(groupId, roles);
                        }
                    }

                    SetHistory(addBgsRolesToGroupsUpgradeKey);
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            const string TestTypeEntityRolesUpgradeKey = "1_36_0_X_TestTypeEntityRoles";
            if (IsUpgradePending(TestTypeEntityRolesUpgradeKey))
            {
                if (doUpgrade)
                {
                    var testTypeEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.TestType.EntityName);
                    var canManageLabsRole = Auth.AuthRoleConstants.CAN_MANAGE_LABS.Id;

                    // Create, edit and delete on the test-type entity all require the same
                    // lab-management role Id.
                    testTypeEntity.uui_CanCreateRole = canManageLabsRole;
                    testTypeEntity.uui_CanEditRole = canManageLabsRole;
                    testTypeEntity.uui_CanDeleteRole = canManageLabsRole;
                    ServiceLocator.CPM.Model.UpdateEntity(testTypeEntity);

                    SetHistory(TestTypeEntityRolesUpgradeKey);
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            const string compatibilityUpgradeKey = "1_36_0_X_Civil_Compatibility_2_22_0_X";
            if (IsUpgradePending(compatibilityUpgradeKey))
            {
                if (doUpgrade)
                {
                    CivilCompitabilityUpgrade_2_22_0_0();

                    SetHistory(compatibilityUpgradeKey);
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            return UpgradeStatus.Ok;
        }

        /// <summary>
        /// 2.4.0
        /// </summary>
        protected UpgradeStatus UpgradeTo_2_4_0_X(bool doUpgrade)
        {
            if (IsUpgradePending("DocumentsMetadataGridDefinition"))
            {
                if (doUpgrade)
                {
                    // The entity is a system view with TablePrefix VIEW. Its name comes from
                    // nameof(ModelNames.LinkedDocumentsMetadata), so renaming that member renames
                    // the entity created here, and the 10.0.0 step fetches it by the same
                    // expression.
                    var documentsMetadataEntity = new Model.ConfigurationPack.Model.EntityDefinition(nameof(ModelNames.LinkedDocumentsMetadata))
                    {
                        Title = "Documents",
                        IsSystemView = true,
                        TablePrefix = "VIEW"
                    };

                    var documentName = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(documentsMetadataEntity, ModelNames.LinkedDocumentsMetadata.NAME, 255, Model.ConfigurationPack.Model.DisplayType.ShortText);
                    var documentDescription = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(documentsMetadataEntity, ModelNames.LinkedDocumentsMetadata.DESCRIPTION, 400, Model.ConfigurationPack.Model.DisplayType.LongText);
                    var documentExtension = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(documentsMetadataEntity, ModelNames.LinkedDocumentsMetadata.EXTENSION, 255, Model.ConfigurationPack.Model.DisplayType.ShortText);
                    var documentFileSize = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyIntegar(documentsMetadataEntity, ModelNames.LinkedDocumentsMetadata.FILESIZE, "File Size");
                    documentFileSize.DisplayType = Model.ConfigurationPack.Model.DisplayType.Number;
                    var documentVersion = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyIntegar(documentsMetadataEntity, ModelNames.LinkedDocumentsMetadata.VERSION, null);
                    var documentCategory = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(documentsMetadataEntity, ModelNames.LinkedDocumentsMetadata.CATEGORY_VALUE, 255, Model.ConfigurationPack.Model.DisplayType.ShortText, "Category");
                    var documentStatus = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(documentsMetadataEntity, ModelNames.LinkedDocumentsMetadata.STATUS_VALUE, 255, Model.ConfigurationPack.Model.DisplayType.ShortText, "Status");
                    var documentFSETReference = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(documentsMetadataEntity, ModelNames.LinkedDocumentsMetadata.FILE_FSET_REFERENCE, 255, Model.ConfigurationPack.Model.DisplayType.ShortText, "Reference");
                    var documentUploadedDate = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyDateTime(documentsMetadataEntity, ModelNames.LinkedDocumentsMetadata.DATE_UPLOADED, Model.ConfigurationPack.Model.DisplayType.Date);
                    documentUploadedDate.DisplayNameShort = "Date Uploaded";
                    var documentUploadedUser = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(documentsMetadataEntity, ModelNames.LinkedDocumentsMetadata.USER_UPLOADED, 255, Model.ConfigurationPack.Model.DisplayType.ShortText, "Uploaded By");
                    var documentSecured = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyBoolean(documentsMetadataEntity, ModelNames.LinkedDocumentsMetadata.SECURED);
                    documentSecured.DisplayNameShort = "Secure";
                    var documentIncludeInAGSExport = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyBoolean(documentsMetadataEntity, ModelNames.LinkedDocumentsMetadata.INCLUDE_IN_AGS_EXPORT);
                    documentIncludeInAGSExport.DisplayNameShort = "AGS Export";
                    var documentReportOutput = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyBoolean(documentsMetadataEntity, ModelNames.LinkedDocumentsMetadata.REPORT_OUTPUT);
                    documentReportOutput.DisplayNameShort = "Report Output";
                    var documentObjectId = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyGuid(documentsMetadataEntity, ModelNames.LinkedDocumentsMetadata.OBJECT_ID);
                    documentObjectId.DisplayType = Model.ConfigurationPack.Model.DisplayType.None;
                    var documentEntity = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyString(documentsMetadataEntity, nameof(ModelNames.LinkedDocumentsMetadata.EntityName), 255, Model.ConfigurationPack.Model.DisplayType.None);

                    var parentEntity = ServiceLocator.CPM.Model.GetEntity("Project");
                    ServiceLocator.CPM.Model.AddEntityWithGrid(documentsMetadataEntity, parentEntity);   // Fine to have views with primary key parents

                    // Order starts at 1 and follows the array below, so Name gets 1, Description
                    // 2, and EntityName, the last entry, 15.
                    int index = 1;
                    var properties = new Model.ConfigurationPack.Model.PropertyDefinition[] {
                        documentName,
                        documentDescription,
                        documentExtension,
                        documentFileSize,
                        documentVersion,
                        documentCategory,
                        documentStatus,
                        documentFSETReference,
                        documentUploadedDate,
                        documentUploadedUser,
                        documentSecured,
                        documentIncludeInAGSExport,
                        documentReportOutput,
                        documentObjectId,
                        documentEntity };

                    foreach (var item in properties)
                    {
                        // Order is set just before each AddProperty call, so the stored order
                        // matches the array position.
                        item.Order = index;
                        ServiceLocator.CPM.Model.AddProperty(item);

                        index += 1;
                    }

                    // Takes the first grid Load returns for the new entity; if Load returns none,
                    // indexing with [0] throws.
                    var documentStandardGrid = ServiceLocator.CPM.Grid.Load(documentsMetadataEntity, true)[0];
                    foreach (var item in documentStandardGrid.GridColumnDefinitions)
                    {
                        // Only columns that were ViewAndEdit become View, for both visibility and
                        // availability; columns with any other visibility keep their settings. The
                        // result is that no column stays editable.
                        if (item.Visibility == Model.ConfigurationPack.Grid.GridColumnMode.ViewAndEdit)
                        {
                            item.Visibility = Model.ConfigurationPack.Grid.GridColumnMode.View;
                            item.Availability = Model.ConfigurationPack.Grid.GridColumnMode.View;
                        }
                    }
                    ServiceLocator.CPM.Grid.UpdateColumns(documentStandardGrid);

                    SetHistory("DocumentsMetadataGridDefinition");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }

            return UpgradeStatus.Ok;
        }

		/// <summary>
		/// 10.0.0
		/// </summary>
		private UpgradeStatus UpgradeTo_10_0_0_X(bool doUpgrade)
		{
			// Set the user roles to manage office entities
			if (IsUpgradePending("10_0_0_X_OfficeEntityRoles"))
			{
				if (doUpgrade)
				{
					// Relies on the Office entity from the 1.34.0 step; all three role columns are
					// set to the office-management role Id.
					var officeEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.Office.EntityName);
					var canManageOfficesRole = Auth.AuthRoleConstants.CAN_MANAGE_OFFICES.Id;

					officeEntity.uui_CanCreateRole = canManageOfficesRole;
					officeEntity.uui_CanEditRole = canManageOfficesRole;
					officeEntity.uui_CanDeleteRole = canManageOfficesRole;
					ServiceLocator.CPM.Model.UpdateEntity(officeEntity);

					SetHistory("10_0_0_X_OfficeEntityRoles");
				}
				else
				{
					return UpgradeStatus.UpgradeRequired;
				}
			}

			// Add UserUploaded column to the documents metadata entity
			if (IsUpgradePending("10_0_0_X_DocumentsMetadataUpdate"))
			{
				if (doUpgrade)
				{
					// Fetches the entity by the same nameof expression the 2.4.0 step used to
					// create it, so this step depends on that one having run.
					var documentEntity = ServiceLocator.CPM.Model.GetEntity(nameof(ModelNames.LinkedDocumentsMetadata));
					var documentUploaded = Model.ConfigurationPack.Model.PropertyDefinition.NewPropertyGuid(documentEntity, ModelNames.LinkedDocumentsMetadata.USER_UPLOADED_ID);
					documentUploaded.DisplayType = Model.ConfigurationPack.Model.DisplayType.None;

					ServiceLocator.CPM.Model.AddProperty(documentUploaded);

					SetHistory("10_0_0_X_DocumentsMetadataUpdate");
				}
				else
				{
					return UpgradeStatus.UpgradeRequired;
				}
			}

			return UpgradeStatus.Ok;
		}

        /// <summary>
        /// Adds the property to every XML mapping of the given type, creating the group mapping for the entity when it has none.
        /// </summary>
        private void AddToXMLMappings(XMLMappingType mappingType, HolebaseSI.Model.ConfigurationPack.Model.EntityDefinition entity, HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition property, string groupName, string fieldName)
        {
            foreach (XMLMappingDefinition mapping in ServiceLocator.CPM.XMLMapping.GetMappingsForType(mappingType, true))
            {
                if (string.IsNullOrWhiteSpace(ServiceLocator.CPM.XMLMapping.GetSourceGroup(mapping, entity)) && !ServiceLocator.CPM.Manager.IsSystemLevel(entity))
                {
                    ServiceLocator.CPM.XMLMapping.UpdateGroup(mapping, null, groupName, entity);
                }

                string sourceField = ServiceLocator.CPM.XMLMapping.GetSourceField(mapping, property);
                ServiceLocator.CPM.XMLMapping.UpdateField(mapping, property, groupName, sourceField, fieldName);
            }
        }

		/// <summary>
		/// Removes the old default map image documents from each config pack.
		/// </summary>
		private void RemoveOldDefaultMapImageDocuments_1_18_0_X()
        {
            ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.RemoveOldDefaultMapImageDocuments_1_18_0_X, 0);

            ServiceLocator.Manager.Project.CloseProject();

            List<ConfigPack> configPacks = ServiceLocator.CPM.Manager.GetAllConfigPacks();
            for (int i = 0; i < configPacks.Count; i++)
            {
                ConfigPack configPack = configPacks[i];
                ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.RemoveOldDefaultMapImageDocuments_1_18_0_X, i, configPacks.Count, 0);

                try
                {
                    ServiceLocator.Reset(false, configPack.Id);
                    ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.RemoveOldDefaultMapImageDocuments_1_18_0_X, i, configPacks.Count, 20);
                }
                catch (Exception e)
                {
                    Log.Error("could not open config pack : {0}", e, configPack.Id);
                    continue;
                }

                try
                {
                    DeleteDocument("DefaultBorehole", Model.Documents.DocumentType.PointMarker);
                    ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.RemoveOldDefaultMapImageDocuments_1_18_0_X, i, configPacks.Count, 40);

                    DeleteDocument("SelectedDefaultBorehole", Model.Documents.DocumentType.PointMarker);
                    ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.RemoveOldDefaultMapImageDocuments_1_18_0_X, i, configPacks.Count, 60);

                    DeleteDocument("BoreholeSmall", Model.Documents.DocumentType.PointMarker);
                    ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.RemoveOldDefaultMapImageDocuments_1_18_0_X, i, configPacks.Count, 80);

                    DeleteDocument("SelectedBoreholeSmall", Model.Documents.DocumentType.PointMarker);
                    ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.RemoveOldDefaultMapImageDocuments_1_18_0_X, i, configPacks.Count, 100);
                }
                catch (Exception e)
                {
                    Log.Error("could not delete old map images from config pack : {0}", e, configPack.Id);
                }
            }

            ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.RemoveOldDefaultMapImageDocuments_1_18_0_X, 100);
        }

        private void AddDefaultMapImageDocuments_1_18_0_X()
        {
            List<ConfigPack> configPacks = ServiceLocator.CPM.Manager.GetAllConfigPacks();
            int configPackCount = 0; int progress = configPacks.Count + 1;

            ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.AddDefaultMapImageDocuments_1_18_0_X, configPackCount, progress, 25);

            ServiceLocator.Manager.Project.CloseProject();
            ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.AddDefaultMapImageDocuments_1_18_0_X, configPackCount, progress, 50);

            //remove default point
            DeleteDocument("DefaultPoint", Model.Documents.DocumentType.PointMarker);
            DeleteDocument("SelectedDefaultPoint", Model.Documents.DocumentType.PointMarker);

            LoadDefaultMappingImages();
            LoadProjectPickListImages();

            ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.AddDefaultMapImageDocuments_1_18_0_X, configPackCount, progress, 100);

            foreach (ConfigPack configPack in configPacks)
            {
                ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.AddDefaultMapImageDocuments_1_18_0_X, configPackCount, progress, 25);
                configPackCount += 1;

                ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.AddDefaultMapImageDocuments_1_18_0_X, configPackCount, progress, 50);
                Project.ResourceReader.ReadResources(configPack.Id, null, new Model.Documents.DocumentType[] { Model.Documents.DocumentType.template_images, Model.Documents.DocumentType.mapImagesSelected });
                ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.AddDefaultMapImageDocuments_1_18_0_X, configPackCount, progress, 75);

                ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.AddDefaultMapImageDocuments_1_18_0_X, configPackCount, progress, 100);
            }
        }

        private void ResetAllMapDatasetThemes_1_18_0_X()
        {
            // ==============================================
            //  ASSUMPTION - a project is not open at this point
            // ==============================================

            ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.ResetSystemMapDatasetThemes_1_18_0_X1, 0);

            ServiceLocator.Manager.Project.CloseProject();
            ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.ResetSystemMapDatasetThemes_1_18_0_X1, 15);

            ICollection<Model.Map.MapDataset> mapDatasets;
            ServiceLocator.Manager.Map.LoadMapDatasets(out mapDatasets);
            int count = 0;

            //do all system datasets
            foreach (Model.Map.MapDataset mapset in mapDatasets)
            {
                try
                {
                    ServiceLocator.Manager.Map.ResetMapLayerThemes(mapset);
                }
                catch (Exception e)
                {
                    Log.Error("reset map dataset themes for system map dataset {0}", e, mapset.MapDatasetIndex);
                }
            }

            ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.ResetSystemMapDatasetThemes_1_18_0_X1, 100);

            List<Guid> projectIds = ServiceLocator.Manager.Project.GetActiveProjectids();
            //do all projects, but include system projects as well
            for (int i = 0; i < projectIds.Count; i++)
            {
                Guid project = projectIds[i];

                try
                {
                    ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.ResetProjectMapDatasetThemes_1_18_0_X, i, projectIds.Count, 0);

                    ServiceLocator.Manager.Project.OpenProject(project);

                    try
                    {
                        //reset the system mapdatasets too
                        ServiceLocator.Manager.Map.LoadMapDatasets(out mapDatasets);
                        count = 0;

                        foreach (Model.Map.MapDataset mapset in mapDatasets)
                        {
                            try
                            {
                                if (mapset.IsProjectLevel)
                                {
                                    ServiceLocator.Manager.Map.ResetMapLayerThemes(mapset);
                                }

                                //update progress
                                decimal progress = (95M * ((decimal)count++ / (decimal)(mapDatasets.Count)));
                                ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.ResetProjectMapDatasetThemes_1_18_0_X, i, projectIds.Count, (int)progress);
                            }
                            catch (Exception e)
                            {
                                Log.Error("reset map dataset themes for system map dataset {0}", e, mapset.MapDatasetIndex);
                            }
                        }
                        ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.ResetProjectMapDatasetThemes_1_18_0_X, i, projectIds.Count, 95);
                    }
                    catch (Exception e)
                    {
                        Log.Error("reset map dataset themes for project {0}", e, project);
                    }

                    ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.ResetProjectMapDatasetThemes_1_18_0_X, i, projectIds.Count, 98);

                    ServiceLocator.Manager.Project.CloseProject();
                    ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.ResetProjectMapDatasetThemes_1_18_0_X, i, projectIds.Count, 100);
                }
                catch (Exception e)
                {
                    Log.Error("open / close project {0}", e, project);
                }
            }

            ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.ResetProjectMapDatasetThemes_1_18_0_X, 100);
        }

        private void UpgradeViewsAndLogs_1_18_0_X()
        {
            //update the views
            string[] views = new String[]{
                //geology views
                @"Cydaria.HolebaseSI.StartupData.StartupScripts.Views.Geology.ClassificationbyGeology.hbc",
                @"Cydaria.HolebaseSI.StartupData.StartupScripts.Views.Geology.CompactionbyGeology.hbc",
                @"Cydaria.HolebaseSI.StartupData.StartupScripts.Views.Geology.Contaminate by Geology.hbc",
                @"Cydaria.HolebaseSI.StartupData.StartupScripts.Views.Geology.gradingbygeology.hbc",
                @"Cydaria.HolebaseSI.StartupData.StartupScripts.Views.Geology.samplesbygeology.hbc",
                @"Cydaria.HolebaseSI.StartupData.StartupScripts.Views.Geology.SPTbyGeology.hbc",
                @"Cydaria.HolebaseSI.StartupData.StartupScripts.Views.Geology.TriaxialEffectiveStressbyGeology.hbc",
                @"Cydaria.HolebaseSI.StartupData.StartupScripts.Views.Geology.TriaxialTotalStressbyGeology.hbc",

                //summary views
                @"Cydaria.HolebaseSI.StartupData.StartupScripts.Views.Summary.ContaminationSummary.hbc",

                 //validation views
                @"Cydaria.HolebaseSI.StartupData.StartupScripts.Views.Validation.missing legend codes.hbc",
                @"Cydaria.HolebaseSI.StartupData.StartupScripts.Views.Validation.OverlappingGeology.hbc",
            };

            //got through each config pack doing them
            List<ConfigPack> allConfigPacks = ServiceLocator.CPM.Manager.GetAllConfigPacks();
            double progressTarget = allConfigPacks.Count * views.Length;
            double progress = 1;

            foreach (ConfigPack configPack in allConfigPacks)
            {
                //open the config pack
                ServiceLocator.Reset(false, configPack.Id);

                //check borehole entity exists
                if (ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName) != null)
                {
                    for (int i = 0; i < views.Length; i++)
                    {
                        //update progress
                        var progressPercent = (progress++ / progressTarget) * 100;
                        ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.UpgradingConfigurationPacks, Convert.ToInt32(progressPercent));

                        MemoryStream memory = new MemoryStream(ServiceLocator.GetBinaryFromDataProject(views[i]));
                        ServiceLocator.CPM.ComponentImport.Import(memory, false);
                    }
                }

                ReplaceDocument("Borehole Log", Model.Documents.DocumentType.boreholeLog_templates,
                "Cydaria.HolebaseSI.StartupData.BoreholeLogTemplates.Boreholes.Borehole Log.xml", false, true);
                ReplaceDocument("Combined Log", Model.Documents.DocumentType.boreholeLog_templates,
                "Cydaria.HolebaseSI.StartupData.BoreholeLogTemplates.Boreholes.Combined Log.xml", false, true);
                ReplaceDocument("CPT Geology Log", Model.Documents.DocumentType.boreholeLog_templates,
                "Cydaria.HolebaseSI.StartupData.BoreholeLogTemplates.Boreholes.CPT Geology Log.xml", false, true);
                ReplaceDocument("CPT Pore Pressure Log", Model.Documents.DocumentType.boreholeLog_templates,
                "Cydaria.HolebaseSI.StartupData.BoreholeLogTemplates.Boreholes.CPT Pore Pressure Logg.xml", false, true);
                ReplaceDocument("Dynamic Probe Log", Model.Documents.DocumentType.boreholeLog_templates,
                "Cydaria.HolebaseSI.StartupData.BoreholeLogTemplates.Boreholes.Dynamic Probe Log.xml", false, true);
                ReplaceDocument("Rotary Core Log", Model.Documents.DocumentType.boreholeLog_templates,
                "Cydaria.HolebaseSI.StartupData.BoreholeLogTemplates.Boreholes.Rotary Core Log.xml", false, true);
                ReplaceDocument("Trial Pit Log", Model.Documents.DocumentType.boreholeLog_templates,
                "Cydaria.HolebaseSI.StartupData.BoreholeLogTemplates.Boreholes.Trial Pit Log.xml", false, true);

            }
        }

        /// <summary>
        /// Removes the generated postfix from the custom dictionary words of every config pack
        /// </summary>
        private static void UpgradeDictionaries_1_18_0_X()
        {
            List<ConfigPack> allConfigPacks = ServiceLocator.CPM.Manager.GetAllConfigPacks();
            double progressTarget = allConfigPacks.Count;
            double progress = 1;

            foreach (ConfigPack configPack in allConfigPacks)
            {
                //update progress
                var progressPercent = (progress++ / progressTarget) * 100;
                ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.UpgradingConfigurationPacks, Convert.ToInt32(progressPercent));

                //open the config pack
                ServiceLocator.Reset(false, configPack.Id);

                HashSet<string> oldCustomWords = ServiceLocator.CPM.Dictionary.GetCustomWords();
                HashSet<string> newCustomWords = new HashSet<string>();
                foreach (string oldCustomWord in oldCustomWords)
                {
                    //remove generated postfix
                    var newCustomWord = oldCustomWord.Split(':')[0];

                    newCustomWords.Add(newCustomWord);
                }

                ServiceLocator.CPM.Dictionary.SaveCustomWords(newCustomWords);
            }
        }

        private void DeleteViews()
        {
            foreach (Model.ConfigurationPack.Model.EntityDefinition view in ServiceLocator.CPM.Model.GetAllViewEntities())
            {
                if (ServiceLocator.CPM.Manager.CanEdit(view))
                {
                    ServiceLocator.CPM.Model.DeleteEntity(view, false);
                }
            }
        }

        private void DirectSQLManager_IndexRebuildProgress(object o, PrcoessEventArgs e)
        {
            ServiceLocator.SendFeedback(ValidationMessages.UpgradeResources.OptimisingDatabase, e.PercentComplete);
        }

        /// <summary>
        /// Reads an XML resource, stores it as the Default mapping of the given type, and fills the
        /// configuration model from it. The XML is parsed before anything is saved, so an
        /// unreadable resource throws XmlException with nothing changed.
        /// </summary>
        protected void LoadXMLMapping(string resource, XMLMappingType type)
        {
            var mapping = ServiceLocator.GetFromDataProject(resource);
            var xmlMapping = new System.Xml.XmlDocument();

            xmlMapping.LoadXml(mapping);

            //name and save the mapping
            XMLMappingDefinition xmlMappingDef = new XMLMappingDefinition()
            {
                Name = "Default",
                Type = type
            };

            //set the config pack
            ServiceLocator.CPM.Manager.SetConfigPackId(xmlMappingDef);

            //check if a mapping with this name already exists, if it does delete it
            XMLMappingDefinition existingMapping = ServiceLocator.CPM.XMLMapping.GetMapping(xmlMappingDef.Name, xmlMappingDef.Type);
            // An existing mapping with the same name and type is deleted first, so repeated loads
            // do not leave two Default mappings of one type.
            if (existingMapping != null)
            {
                ServiceLocator.CPM.XMLMapping.DeleteMapping(existingMapping);
            }

            //save the mapping
            ServiceLocator.CPM.XMLMapping.Save(xmlMappingDef);

            //convert the cpm and xml
            ServiceLocator.CPM.XMLMapping.XMLToCPM(xmlMappingDef, xmlMapping);
        }

        private void SetPickListImage(HolebaseSI.Model.PickList pl, byte[] data)
        {
            if (pl != null)
            {
                Model.Documents.Document doc = ServiceLocator.Manager.Document.GetDocument(pl.Value, Model.Documents.DocumentType.mapImages);

                //delete existing one if it exists
                if (doc != null)
                {
                    ServiceLocator.Manager.Document.DeleteDocument(doc);
                }

                //create the new document
                doc = new Model.Documents.Document()
                {
                    Name = pl.Value,
                    Type = Model.Documents.DocumentType.mapImages,
                };

                ServiceLocator.CPM.Manager.SetConfigPackId(doc);

                ServiceLocator.Manager.Document.SaveDocumentAsync(doc, data).Wait();

                //link it
                ServiceLocator.Manager.Document.LinkDocument(pl.Id, "PickList", doc);
            }
        }

        private static void LoadDefaultMappingImages()
        {
            #region default point

            byte[] point = ServiceLocator.GetBinaryFromDataProject("Cydaria.HolebaseSI.StartupData.MapImages.DefaultPoint.png");
            byte[] selectedPoint = ServiceLocator.GetBinaryFromDataProject("Cydaria.HolebaseSI.StartupData.MapImages.SelectedDefaultPoint.png");

            Model.Documents.Document defaultPoint = new Model.Documents.Document()
            {
                Name = "DefaultPoint",
                Type = Model.Documents.DocumentType.PointMarker
            };

            Model.Documents.Document defaultSelectedPoint = new Model.Documents.Document()
            {
                Name = "SelectedDefaultPoint",
                Type = Model.Documents.DocumentType.PointMarker
            };

            ServiceLocator.Manager.Document.SaveDocumentAsync(defaultPoint, point).Wait();
            ServiceLocator.Manager.Document.SaveDocumentAsync(defaultSelectedPoint, selectedPoint).Wait();

            #endregion default point
        }

        private void LoadProjectPickListImages()
        {
            List<PropertyDefinition> picklistPropertyDefinitions = new List<PropertyDefinition>();
            PropertyDefinition uiStatus = ServiceLocator.CPM.Model.GetProperty("Project", "uui_Status");
            PropertyDefinition uiCategory = ServiceLocator.CPM.Model.GetProperty("Project", "uui_Category");

            picklistPropertyDefinitions.Add(uiStatus);
            picklistPropertyDefinitions.Add(uiCategory);

            SetProjectPickListImages(picklistPropertyDefinitions);
        }

        /// <summary>
        /// Replaces the compatible versions of the Civil 3D extension in SYS_Compatibility.
        /// </summary>
        private void CivilCompitabilityUpgrade_2_22_0_0()
        {
            try
            {
                // Deletes every SYS_Compatibility row for the product named in the SQL and inserts
                // one new row with an Id from newid(). On success, exactly one row remains for
                // that product, whatever was there before.
                DirectSQLQuery q = new DirectSQLQuery(
                    @"DELETE FROM [dbo].[SYS_Compatibility] WHERE [Product] = 'CIVIL3D_EXTENSION';
INSERT [dbo].[SYS_Compatibility] ([Id], [Product], [Version]) VALUES (newid(), N'CIVIL3D_EXTENSION', 2022000000)");

                ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
            }
            catch (Exception e)
            {
                throw new HBBaseException("Error adding Civil_Interpretation_Compitability", e);
            }
        }

        #endregion Private/Protected Methods

        #endregion Protected Methods

        private sealed class AddToXMLMapping
        {
            public string PropertyName;
            public string FieldName;
            public XMLMappingType XMLMappingType;
        }
    }
}
