/*
 * Stores and reads master template configuration. Master templates and strips are documents
 * handled by the document manager, while strip sets and their link tables are CPM_ rows reached
 * through direct SQL. Reads of strip sets all go through the private GetStripSets, which loads
 * strip set rows and their strip links in two config-pack-filtered queries and attaches the links
 * in order. Writes push id lists into temporary tables and run one batched SQL script to bring a
 * link table into line with them. Deletes mark rows with sysAction 'delete', and the export
 * methods build type-keyed dictionaries that are merged with
 * CPMImportFunctions.MergeExportDictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Documents;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.LogReportProfiles;
using Cydaria.HolebaseSI.Model.ConfigurationPack.MasterTemplate;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.MasterTemplate
{
    public class MasterTemplateCPM
    {
        /// <summary>
        /// Built from the link type's name at runtime, so it cannot be a const; SaveStipSet uses it
        /// for every statement on the strip-to-strip-set link table.
        /// </summary>
        private static string MASTERTEMPLATE_STRIPSET_STRIP_LINK_TABLE = "CPM_" + typeof(MasterTemplateStripSetStripLink).Name;
        /// <summary>
        /// Link table between master templates and strip sets; the same name is also written
        /// literally in the SQL of SetStripSetForMasterTemplate and the delete methods.
        /// </summary>
        private const string MASTERTEMPLATE_STRIPSET_LINK_TABLE = "CPM_MasterTemplateStripSetLink";

        /// <summary>
        /// Column name used as the WHERE field when GetMasterTemplateStripSetLinks is limited to
        /// one template.
        /// </summary>
        private const string MASTERTEMPLATE_FEILDNAME = "MasterTemplate";
      
        #region public queries

        public IEnumerable<Document> GetMasterTemplates()
        {
            return ServiceLocator.Manager.Document.GetDocuments(DocumentType.MasterTemplate);
        }

        /// <summary>
        /// No DocumentType is passed here, so any document id returns its document, not only master
        /// templates.
        /// </summary>
        public Document GetMasterTemplate(Guid id)
        {
            return ServiceLocator.Manager.Document.GetDocument(id);
        }


        public Document GetMasterTemplate(string name)
        {
            return ServiceLocator.Manager.Document.GetDocument(name, DocumentType.MasterTemplate);
        }

        /// <summary>
        /// A null filter leaves only the config pack filter that GetStripSets always appends.
        /// </summary>
        public IEnumerable<MasterTemplateStripSet> GetStripSets()
        {
            return GetStripSets(null);
        }

        /// <summary>
        /// Returns specific strip set
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public MasterTemplateStripSet GetStripSetByName(string name)
        {
            // Stays null when no strip set has the name, so callers must handle null.
            MasterTemplateStripSet r = null;
            // The column comes from the Name property through ModelNames, and the value is a
            // parameter. The "stripSet." alias is needed because GetStripSets applies this same
            // filter to both of its queries, and each has a stripSet alias.
            var stripSets = GetStripSets(new SQLFilter("stripSet." + ModelNames.GetPropertyName<MasterTemplateStripSet>(s => s.Name) + " = @name", "@name", name));
           
            // One match returns it, none returns null, and two or more throw
            // MasterTemplateCPMException.
            if (stripSets.Count() == 1)
            {
                r = stripSets.First();
            }
            else if (stripSets.Count() != 0)
            {
                throw new MasterTemplateCPMException("More than one Strip set returned for name : " + name);
            }
         
            return r;
        }

        /// <summary>
        /// Gets strip set by id
        /// </summary>
        /// <param name="id">Id of strip set to get</param>
        /// <returns>strip set with matching id</returns>
        public MasterTemplateStripSet GetStripSetForId(Guid id)
        {
            // Same zero/one/many rule as GetStripSetByName, but matched on the primary key.
            var sets = GetStripSets(new SQLFilter("stripSet.Id = @id", "@id", id));

            if (sets.Count() == 0)
                return null;
            else if (sets.Count() == 1)
                return sets.First();

            throw new MasterTemplateCPMException("More than one Strip set returned for id : " + id.ToString());
        }

        /// <summary>
        /// Returns the strip sets linked to a master template
        /// </summary>
        /// <param name="MasterTemplateId"></param>
        /// <returns></returns>
        public IEnumerable<MasterTemplateStripSet> GetStripSetsForMasterTemplate(Guid MasterTemplateId)
        {
            // Subquery picks the strip set ids linked to the template; the link table's strip set
            // column is named after the MasterTemplateStripSet type.
            string sql = "stripSet.Id in (SELECT " + typeof(MasterTemplateStripSet).Name + " FROM " + MASTERTEMPLATE_STRIPSET_LINK_TABLE + " WHERE MasterTemplate = @MasterTemplateId)";

            return GetStripSets(new SQLFilter(sql, "@MasterTemplateId", MasterTemplateId));
        }

        public MasterTemplateStripSet GetDefaultStripSet(Guid picklistId)
        {
            // The subquery over the picklist link table is built first so
            // AppendConfigPackFilterSQL adds its scope to the link rows. Only then is it wrapped
            // as "stripSet.Id in (...)" and the parameter added.
            var sql = new SQLFilter("SELECT " + typeof(MasterTemplateStripSet).Name + " FROM CPM_" + typeof(MasterTemplateStripSetPickListLink).Name + " WHERE " + typeof(PickList).Name + " = @PickListId");
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(MasterTemplateStripSetPickListLink), sql);
            sql.Sql = "stripSet.Id in (" + sql.Sql + ")";
            sql.AddParameter("@PickListId", picklistId);

            var stripSets = GetStripSets(sql);

            // A picklist with two default links in scope raises an exception instead of picking
            // one.
            if (stripSets.Count() == 0)
                return null;
            else if (stripSets.Count() == 1)
                return stripSets.First();

            throw new MasterTemplateCPMException("More than one Strip set returned for picklist : " + picklistId.ToString());
        }


        public Document GetStrip(Guid id)
        {
            return ServiceLocator.Manager.Document.GetDocument(id);
        }


        public IEnumerable<Document> GetStrips()
        {
            return ServiceLocator.Manager.Document.GetDocuments(DocumentType.MasterTemplateStrip);
        }

        /// <summary>
        /// Strip documents are fetched by the uui_Strip ids held in the set's link entries.
        /// </summary>
        public IEnumerable<Document> GetStripsForStripSet(MasterTemplateStripSet stripSet)
        {
            return ServiceLocator.Manager.Document.GetDocuments(stripSet.Strips.Select(strip => strip.uui_Strip));
        }
        #endregion

        #region Public manipulation

        /// <summary>
        /// Adds two rules on top of the uniqueness check: the set needs at least one strip, and
        /// every width must be above zero. For widths 10, 0 and -2, one NegativeStripWidthMultiple
        /// error is added, not one per bad strip.
        /// </summary>
        public HolebaseSI.Model.Common.Validation.ValidationErrors ValidateStripSet(MasterTemplateStripSet stripSet)
        {
            HolebaseSI.Model.Common.Validation.ValidationErrors r = ServiceLocator.CPM.Manager.ValidateIsUnique(stripSet);

            if (!stripSet.Strips.Any())
                r.Add(new HolebaseSI.Model.Common.Validation.ValidationError(MasterStripSetResources.NoStrips, HolebaseSI.Model.Common.Validation.ValidationStatus.Error));

            if (stripSet.Strips.Any(strip => strip.Width <= 0))
                r.Add(new HolebaseSI.Model.Common.Validation.ValidationError(MasterStripSetResources.NegativeStripWidthMultiple, HolebaseSI.Model.Common.Validation.ValidationStatus.Error));
             
            return r;
        }

        /// <summary>
        /// Validation runs before any database work, so an invalid set throws
        /// HBValidationFailedException and nothing is written.
        /// </summary>
        public void SaveStipSet(MasterTemplateStripSet stripSet)
        {
            var validationErrors = ValidateStripSet(stripSet);

            if (validationErrors.Any())
                throw new Common.Exceptions.HBValidationFailedException("Strip set " + stripSet.ToString() + " failed validation", validationErrors);

            // The transaction is committed only in the finally block, and only when saved is true;
            // on failure it is left uncommitted.
            using (var tran = new HBSQLTransaction(HBSQLTransaction.DBType.Main))
            {
                // Upload strips to temorary table - this will be much quicker than sending lots of sql updates
                List<KeyValuePair<Guid, decimal>> stripCol = new List<KeyValuePair<Guid, decimal>>();
                // Each strip becomes a pair of Key = strip id and Value = width, which become the
                // Key and Value columns of the temporary table.
                foreach (var strip in stripSet.Strips)
                    stripCol.Add(new KeyValuePair<Guid, decimal>(strip.uui_Strip, strip.Width) );

                // Created inside the same transaction so the script below can join to it.
                var tableName = ServiceLocator.DirectSQLManager.CreateTemporaryTable(stripCol , tran.Transaction);
                var saved = false;
                try
                {
                    // One round trip updates widths of strips already linked, runs the link
                    // delete, removes temp rows already linked so they are not inserted twice, and
                    // inserts the rest. New rows get [Order] from ROW_NUMBER over the temp table
                    // Id, so two new strips get 1 and 2. The final SELECT returns how many strip
                    // set rows already have this id.
                    var sql = new DirectSQLQuery(@"
                    -- Update existing strips
                    UPDATE " + MASTERTEMPLATE_STRIPSET_STRIP_LINK_TABLE + " SET [Width] = t.[Value] " + @"
                    FROM " + MASTERTEMPLATE_STRIPSET_STRIP_LINK_TABLE + @" s
                    INNER JOIN [" + tableName + "] t on t.[Key] = s.[Strip] and s." + typeof(MasterTemplateStripSet).Name + @" = @StripSetId;
                    
                    -- DELETE unrequired strip link
                    DELETE FROM " + MASTERTEMPLATE_STRIPSET_STRIP_LINK_TABLE + @" 
                    FROM " + MASTERTEMPLATE_STRIPSET_STRIP_LINK_TABLE + @" s
                    INNER JOIN [" + tableName + "] t on t.[Key] != s.[Strip] and s." + typeof(MasterTemplateStripSet).Name + @" = @StripSetId;

                    -- DELETE strips from temp table which are already in link table
                    DELETE FROM [" + tableName + @"]       
                    FROM [" + tableName + @"] t
                    INNER JOIN " + MASTERTEMPLATE_STRIPSET_STRIP_LINK_TABLE + " s on t.[Key] = s.[Strip]" + @"
                    WHERE s." + typeof(MasterTemplateStripSet).Name + @" = @StripSetId;

                    -- INSERT new links
                    INSERT INTO " + MASTERTEMPLATE_STRIPSET_STRIP_LINK_TABLE + @" (" + typeof(MasterTemplateStripSet).Name + @", Strip, [Order], ConfigPack, Project, [sysUser], [sysDate], [sysAction], [Width])
                    SELECT @StripSetId, t.[Key], ROW_NUMBER() Over (ORDER BY Id), @configPack, @project, @sysUser, getdate(), @sysAction, t.[Value] FROM [" + tableName + @"] t                    
                    ORDER BY Id

                    ---Check if strip set already exists
                    SELECT Count(Id) FROM CPM_" + typeof(MasterTemplateStripSet).Name + @" WHERE Id = @StripSetId
            ", tran.Transaction);

                    // @project is null, so the link rows written here carry only the current
                    // config pack.
                    sql.AddParameter("@StripSetId", stripSet.Id);
                    sql.AddParameter("@configPack", ServiceLocator.ConfigPackId);
                    sql.AddParameter("@project", null);
                    sql.AddParameter("@sysUser", ServiceLocator.Manager.Auth.CurrentUserId);
                    sql.AddParameter("@sysAction", SysAction.insert.ToString());

                    // The count from the script's last SELECT decides the path: 0 means the strip
                    // set row is new and is inserted, otherwise it is updated. Either way it runs
                    // in the same transaction as the link changes.
                    if ((int)ServiceLocator.DirectSQLManager.ExecuteScalar(sql) == 0)
                    {
                        ServiceLocator.DirectSQLManager.Insert(tran.Transaction, new Entity[] { stripSet });
                    }
                    else
                    {
                        ServiceLocator.DirectSQLManager.Update(tran.Transaction, new Entity[] { stripSet });
                    }
                    // Set only after the set row is written; the finally block reads it to decide
                    // whether to commit.
                    saved = true;
                }
                catch (Exception e)
                {
                    // Any failure, including from the script, is rethrown wrapped, and the
                    // transaction is not committed.
                    throw new MasterTemplateCPMException("Error saving Strip Set", e);
                }
                finally
                {
                    // The temporary table is dropped on every path, before the commit.
                    ServiceLocator.DirectSQLManager.DeleteTable(tran.Transaction, tableName);
                    if (saved)
                        tran.Transaction.Commit();
                }

            }

           
        }

        /// <summary>
        /// Makes the template's strip set links match the given list, using session rows in
        /// SYS_Temporary instead of a temporary table and without a transaction.
        /// </summary>
        public void SetStripSetForMasterTemplate(Guid masterTemplateId, List<MasterTemplateStripSet> stripSets)
        {
            IEnumerable<Guid> stripSetIds = stripSets.Select(s => s.Id );

            // Upload strip relations to temp tble for session - this will be much quicker than sending multiple sql statements over.
            var tempGuid = ServiceLocator.DirectSQLManager.CreateTemporarySession(stripSetIds);

            try
            {
                // Example: links A and B exist and the list is B and C. A's link is deleted, B's
                // session row is removed because it is already linked, and C is inserted.
                var sql = new Persistance.DirectSQLQuery(@"
                    -- DELETE unrequired strip link
                    DELETE FROM CPM_MasterTemplateStripSetLink 
                    FROM CPM_MasterTemplateStripSetLink l
                    WHERE l.MasterTemplate = @MasterTemplateId AND NOT EXISTS (SELECT 1 FROM SYS_Temporary t WHERE t.[Session] = @session and t.[Key] = l.[" + typeof(MasterTemplateStripSet).Name + @"]);

                    -- DELETE strips from temp table which are already in link table
                    DELETE FROM SYS_Temporary       
                    FROM SYS_Temporary t
                    INNER JOIN CPM_MasterTemplateStripSetLink l on t.[Session] = @session and t.[Key] = l.[" + typeof(MasterTemplateStripSet).Name + @"] 
                    WHERE l.MasterTemplate = @MasterTemplateId;

                    -- INSERT new links
                    INSERT INTO CPM_MasterTemplateStripSetLink (MasterTemplate, " + typeof(MasterTemplateStripSet).Name + @",ConfigPack, Project, [sysUser], [sysDate], [sysAction])
                    SELECT @MasterTemplateId, t.[Key], @configPack, @project, @sysUser, getdate(), @sysAction FROM SYS_Temporary t
                    WHERE t.[Session] = @session 
            ");
                // The session guid keeps each statement to this call's rows in the shared
                // SYS_Temporary table.
                sql.AddParameter("@session", tempGuid);
                sql.AddParameter("@MasterTemplateId", masterTemplateId);
                sql.AddParameter("@configPack", ServiceLocator.ConfigPackId);
                sql.AddParameter("@project", null);
                sql.AddParameter("@sysUser", ServiceLocator.Manager.Auth.CurrentUserId);
                // Written as the literal "insert", where the other writers use
                // SysAction.insert.ToString().
                sql.AddParameter("@sysAction", "insert");

                ServiceLocator.DirectSQLManager.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                // Failures are rethrown wrapped; session rows are still removed by the finally
                // block.
                throw new MasterTemplateCPMException("Error linking master template to  Strip Set", ex);
            }

            finally
            {
                // Runs on success and failure so no session rows are left behind.
                ServiceLocator.DirectSQLManager.DeleteTemperaryItems(tempGuid);
            }

        }

        #endregion

        #region public saving

        public void SaveStrip(Document strip, XmlDocument stripContent)
        {
            // Blocks on the async save; Task.Wait rethrows any failure wrapped in an
            // AggregateException.
            ServiceLocator.Manager.Document.SaveDocumentAsync(strip, stripContent).Wait();
        }

        public void SaveMasterTemplate(Document masterTemplate, XmlDocument templateContent)
        {
            ServiceLocator.Manager.Document.SaveDocumentAsync(masterTemplate, templateContent).Wait();
        }
        #endregion

        #region Default strip set

        /// <summary>
        /// Removes the picklist's default strip set link only in the current scope (project or
        /// config pack), chosen by GetFilter.
        /// </summary>
        public void RemoveDefaultStripSet(PickList pickList)
        {
            // Empty when there is neither a current project nor a config pack, and then the delete
            // matches the picklist's rows in every scope.
            string filterValueAndSql = GetFilter();

            DirectSQLQuery sql = new DirectSQLQuery();
            string sqlFilter = @"
                DELETE FROM CPM_" + typeof(MasterTemplateStripSetPickListLink).Name + @" WHERE " + typeof(PickList).Name + @" = @pickListId
                " + filterValueAndSql + @";
            ";
            // Adds the picklist, scope, user and action parameters shared with SetDefaultStripSet.
            var query = GetPicklistQueryWithDefaultParameters(pickList, sqlFilter);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
        }

        /// <summary>
        /// Replaces the default: the same scoped delete as RemoveDefaultStripSet, then an insert of
        /// the new link, run as one batch.
        /// </summary>
        public void SetDefaultStripSet(PickList pickList, MasterTemplateStripSet stripSet)
        {
            string filterValueAndSql = GetFilter();
           
            DirectSQLQuery sql = new DirectSQLQuery();
            string sqlFilter = @"
                DELETE FROM CPM_" + typeof(MasterTemplateStripSetPickListLink).Name + @" WHERE " + typeof(PickList).Name + @" = @pickListId
                " + filterValueAndSql + @";

                INSERT INTO CPM_" + typeof(MasterTemplateStripSetPickListLink).Name + @" (" + typeof(MasterTemplateStripSet).Name + @", " + typeof(PickList).Name + @", project, configPack, sysAction, sysDate, sysUser)
                VALUES (@stripSetId, @pickListId, @project, @configPack, @sysAction, getdate(), @sysUser);
            ";

            // The insert takes @project and @configPack from the current scope, so the new row
            // matches the scope the delete cleared.
            var query = GetPicklistQueryWithDefaultParameters(pickList, sqlFilter);
            // Needed only by the INSERT; the shared helper doesn't add it.
            query.AddParameter("@stripSetId", stripSet.Id);


            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
        }

        #endregion

        #region deletes

        /// <summary>
        /// Marks the template's strip set links as deleted and clears its reference in log report
        /// templates before deleting the document itself.
        /// </summary>
        public void DeleteMasterTemplate(Guid masterTemplateId)
        {
            DirectSQLQuery sql = new DirectSQLQuery(@"
                            
                UPDATE [CPM_MasterTemplateStripSetLink] SET sysAction = 'delete' WHERE MasterTemplate = @MasterTemplateId;
                UPDATE CPM_" + typeof(LogReportTemplate).Name + " SET " + typeof(Document).Name + " = null WHERE " + typeof(Document).Name + " = @MasterTemplateId;\r\n            \r\n            ");

            sql.AddParameter("@MasterTemplateId", masterTemplateId);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(sql);

            ServiceLocator.Manager.Document.DeleteDocument(masterTemplateId);
        }

        /// <summary>
        /// Marks the strip set and its rows in all three link tables as deleted, and clears log
        /// report templates that point to it. Strip documents are not deleted.
        /// </summary>
        public void DeleteStripSet(MasterTemplateStripSet stripSet)
        {
            DirectSQLQuery sql = new DirectSQLQuery(@"
            
                UPDATE [CPM_" + typeof(MasterTemplateStripSet).Name + @"] SET sysAction = 'delete' WHERE Id = @stripSetId;
                UPDATE [CPM_" + typeof(MasterTemplateStripSetPickListLink).Name + @"] SET sysAction = 'delete' WHERE " + typeof(MasterTemplateStripSet).Name + @" = @stripSetId;
                UPDATE [CPM_MasterTemplateStripSetLink] SET sysAction = 'delete' WHERE " + typeof(MasterTemplateStripSet).Name + @" = @stripSetId;
                UPDATE [CPM_" + typeof(MasterTemplateStripSetStripLink).Name + @"] SET sysAction = 'delete' WHERE " + typeof(MasterTemplateStripSet).Name + @" = @stripSetId;

                UPDATE CPM_" + typeof(LogReportTemplate).Name + " SET " + typeof(MasterTemplateStripSet).Name + " = null WHERE " + typeof(MasterTemplateStripSet).Name + " = @stripSetId;\r\n            ");

            sql.AddParameter("@stripSetId", stripSet.Id);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(sql);
        }
        #endregion
        #region Exports

        /// <summary>
        /// Gets exportable items for specific master templates
        /// </summary>
        /// <param name="masterTemplateIds">ids of masterTemplates to export</param>
        /// <returns>Dictionary of item types against exportable entities</returns>
        public Dictionary<Type, List<CPMEntity>> GetExportItems(IEnumerable<Guid> masterTemplateIds)
        {
            // Keys are added up front so the indexed Adds below never hit a missing key, and an
            // empty id list still returns all three keys.
            var dictionaryToReturn = new Dictionary<Type, List<CPMEntity>>();
            
            dictionaryToReturn.Add(typeof(MasterTemplateStripSet), new List<CPMEntity>());
            dictionaryToReturn.Add(typeof(MasterTemplateStripSetLink), new List<CPMEntity>());

            dictionaryToReturn.Add(typeof(Document), new List<CPMEntity>());

            var masterTemplates = ServiceLocator.Manager.Document.GetDocuments(masterTemplateIds);


            foreach (var masterTemplate in masterTemplates)
            {
                dictionaryToReturn[typeof(Document)].Add(masterTemplate);

                // Each template's strip sets go through the strip set overload, which adds the
                // sets and their strip documents.
                var stripSets = GetStripSetsForMasterTemplate(masterTemplate.Id);
                var templateResult = GetExportItems(stripSets);

                CPMImportFunctions.MergeExportDictionaries(dictionaryToReturn, templateResult);

                // The template's own link rows are exported so an import can rebuild which sets
                // belong to which template.
                var masterTemplateStripSetLinkResults = GetMasterTemplateStripSetLinks(masterTemplate.Id);
                foreach (var result in masterTemplateStripSetLinkResults)
                {
                    dictionaryToReturn[typeof(MasterTemplateStripSetLink)].Add(result);
                }
            }

            return dictionaryToReturn;
        }

        /// <summary>
        /// Gets all the export items for the given master template strip sets
        /// </summary>
        /// <param name="stripSets"></param>
        /// <returns></returns>
        public Dictionary<Type, List<CPMEntity>> GetExportItems(IEnumerable<MasterTemplateStripSet> stripSets)
        {
            // Both keys exist even when stripSets is empty.
            var dictionaryToReturn = new Dictionary<Type, List<CPMEntity>>();

            dictionaryToReturn.Add(typeof(MasterTemplateStripSet), new List<CPMEntity>());
            dictionaryToReturn.Add(typeof(Document), new List<CPMEntity>());

            foreach ( var stripSet in stripSets)
            {
                dictionaryToReturn[typeof(MasterTemplateStripSet)].Add(stripSet);

                // Strip documents go under the Document key next to the master template documents
                // added by the caller.
                dictionaryToReturn[typeof(Document)].AddRange(ServiceLocator.Manager.Document.GetDocuments(stripSet.Strips.Select(strip => strip.uui_Strip)));
            }
                        
            return dictionaryToReturn;
        }

       
        /// <summary>
        /// Gets CPM entities for exporting
        /// </summary>
        /// <returns></returns>
        public Dictionary<Type, List<CPMEntity>> GetExportItems()
        {
            // Exports everything in scope: all template and strip documents from the document
            // manager, all strip sets, and all template-to-set links.
            var dictionaryToReturn = new Dictionary<Type, List<CPMEntity>>();

            var masterTemplates = ServiceLocator.Manager.Document.GetExportItems(DocumentType.MasterTemplate);
            var strips = ServiceLocator.Manager.Document.GetExportItems(DocumentType.MasterTemplateStrip);

            dictionaryToReturn.Add(typeof(MasterTemplateStripSet), new List<CPMEntity>());
            dictionaryToReturn.Add(typeof(MasterTemplateStripSetLink), new List<CPMEntity>());


            // The null-filter overload, so only the config pack filter limits which sets are
            // exported.
            IEnumerable<MasterTemplateStripSet> stripSets = GetStripSets();
            foreach (MasterTemplateStripSet stripSet in stripSets)
            {
                dictionaryToReturn[typeof(MasterTemplateStripSet)].Add(stripSet);
            }

            IEnumerable<MasterTemplateStripSetLink> stripSetLinkDetails = GetMasterTemplateStripSetLinks();
            foreach (var stripSetLinkDetail in stripSetLinkDetails)
            {
                dictionaryToReturn[typeof(MasterTemplateStripSetLink)].Add(stripSetLinkDetail);
            }

            // The document manager's export dictionaries are merged in last.
            CPMImportFunctions.MergeExportDictionaries(dictionaryToReturn, masterTemplates);
            CPMImportFunctions.MergeExportDictionaries(dictionaryToReturn, strips);

            return dictionaryToReturn;
        }
        #endregion

        #region private query members
        /// <summary>
        /// Gets list of StripSetId's and StripId's and widths
        /// </summary>
        /// <returns></returns>
        private IEnumerable<MasterTemplateStripSet> GetStripSets(SQLFilter filter)
        {
            // The first query loads strip set rows, limited by config pack and the caller's
            // filter.
            SQLCriteria stripSetSql = SQLCriteria.For<MasterTemplateStripSet>("stripSet");
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(MasterTemplateStripSet), stripSetSql);
            stripSetSql.AddWhere(filter);
                       

            // The second query loads strip links joined to their strip set, with config pack
            // filters on both aliases and the same caller filter. Filters must therefore refer
            // only to the stripSet alias.
            SQLCriteria strComponetsSql = SQLCriteria.For<MasterTemplateStripSetStripLink>("link");

            strComponetsSql.AddJoin("INNER JOIN CPM_" + typeof(MasterTemplateStripSet).Name + @" stripSet on stripSet.Id = link." + typeof(MasterTemplateStripSet).Name);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(MasterTemplateStripSet), strComponetsSql, "stripSet");
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(MasterTemplateStripSetStripLink), strComponetsSql, "link");

            strComponetsSql.AddWhere(filter);
            // Ordering by link.[Order] makes each set's Strips list come out in the stored order.
            strComponetsSql.AddOrder("link.[Order]");
            

            var stripSets =  ServiceLocator.DirectSQLManager.List<MasterTemplateStripSet>(stripSetSql);
            var stripComponentLinks = ServiceLocator.DirectSQLManager.List<MasterTemplateStripSetStripLink>(strComponetsSql);

            // Links are matched to sets in memory by uui_MasterTemplateStripSet. Where keeps the
            // query order, so the strips of each set stay ordered.
            foreach (var stripSet in stripSets)
            {
                var components = stripComponentLinks.Where(s => s.uui_MasterTemplateStripSet == stripSet.Id);

                stripSet.Strips.AddRange(components);
            }


            return stripSets;
        }

        /// <summary>
        /// Builds the query with the parameters shared by the default strip set methods; the scope
        /// values match the clause GetFilter returns.
        /// </summary>
        private DirectSQLQuery GetPicklistQueryWithDefaultParameters(PickList pickList, string sql)
        {
            var query = new DirectSQLQuery(sql);

            query.AddParameter("@pickListId", pickList.Id);

            // When a project is open, @configPack is null so new rows belong to the project alone,
            // matching GetFilter's "ConfigPack IS NULL".
            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {
                query.AddParameter("@configPack", null);
            }
            else
            {
                query.AddParameter("@configPack", ServiceLocator.ConfigPackId);
            }

            query.AddParameter("@project", ServiceLocator.Manager.Project.CurrentProjectID);
            query.AddParameter("@sysUser", ServiceLocator.Manager.Auth.CurrentUserId);
            query.AddParameter("@sysAction", SysAction.insert.ToString());

            return query;
        }

        /// <summary>
        /// Returns the scope clause appended to the default link delete: project scope when a
        /// project is open, otherwise config pack scope, otherwise empty.
        /// </summary>
        private string GetFilter()
        {
            string filterValueAndSql = string.Empty;

            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {
                filterValueAndSql = "AND Project = @project AND ConfigPack IS NULL";
            }
            else if (ServiceLocator.ConfigPackId.HasValue)
            {
                filterValueAndSql = "AND ConfigPack = @configPack AND Project IS NULL";
            }
            return filterValueAndSql;
        }
        

        /// <summary>
        /// Gets list of Master Template and Strip Set Links
        /// </summary>
        /// <returns></returns>
        private IEnumerable<MasterTemplateStripSetLink> GetMasterTemplateStripSetLinks(Guid? masterTemplate = null)
        {
            // The "ssl" alias is what the config pack filter below refers to.
            SQLCriteria crit = SQLCriteria.For<MasterTemplateStripSetLink>("ssl");

            // Without a template id, links for every template in scope are returned, as
            // GetExportItems() needs.
            if(masterTemplate.HasValue)
            {
                crit.AddWhere(MASTERTEMPLATE_FEILDNAME, masterTemplate.Value);
            }

            // The join to SYS_Document lets the Document config pack filter on "d" exclude links
            // whose template document is out of scope.
            crit.AddJoin(@"INNER JOIN SYS_Document d ON d.Id = ssl.MasterTemplate");

            //Append CPM filters for links and documents
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(MasterTemplateStripSetLink), crit, "ssl");
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(Document), crit, "d");

            return ServiceLocator.DirectSQLManager.List<MasterTemplateStripSetLink>(crit);
        }
        #endregion

    }
}
