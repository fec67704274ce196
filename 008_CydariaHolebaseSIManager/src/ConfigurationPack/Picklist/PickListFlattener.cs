/*
 * Merges pick list groups and pick lists that share a KeyId across projects of one config pack
 * into single config-pack-level records, then tidies related rows with bulk SQL. FlattenPickLists
 * drives the work. For each duplicate group key it collects the old group ids and saves one
 * replacement group. It repoints document links, definitions and pick lists to that group, merges
 * duplicate pick lists inside it, and deletes the old groups. SQL batches then drop orphaned
 * groups and add missing group/definition pairs, SortDuplicateGroups folds groups together per
 * config pack, and a last batch realigns documents. ServiceLocator.Reset sets the config pack
 * context that the CPM model lookups read, so it must run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using System.Data;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Persistance;
using NHibernate.Criterion;
using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Picklist
{
    /// <summary>
    /// Keeps no fields; all working state lives in the database and in the DuplicatePickListGroup
    /// and DuplicatePickList objects built during each pass.
    /// </summary>
    public class PickListFlattener
    {
        /// <summary>
        /// The steps run in a fixed order: merge groups and their pick lists, run the cleanup SQL,
        /// call SortDuplicateGroups, then fix documents. Each later step reads rows the earlier
        /// ones rewrote.
        /// </summary>
        public void FlattenPickLists()
        {
            // The SQL starts at FROM because the projections below supply the selected columns. It
            // groups by KeyId, config pack and Name, and HAVING Count(g.Project) > 1 keeps keys
            // found in more than one project-scoped group. Example: groups with KeyId K in
            // projects A and B, both under pack C, give one row (K, C, Name). Packs named like
            // 'Auto generated' and rows whose sysAction is 'delete' are left out.
            var sql = SQLCriteria.For<DuplicatePickListGroup>();
            sql.Sql = @"
                
                FROM CPM_PickListGroupDefinition g
                INNER JOIN COR_Project p on p.Id = g.Project
                INNER JOIN CPM_ConfigPack c on c.Id = p.ConfigPack
                WHERE g.Project is not null		
				and c.Name not like '%Auto generated%'		
				and (g.sysAction != 'delete' or g.sysAction is null)								
                GROUP BY KeyId, C.Id, g.Name
                HAVING Count(g.Project) > 1

            ";
            // Each projection ties a SQL column to the property named by the lambda, so the
            // selected values fill the matching DuplicatePickListGroup properties.
            sql.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<DuplicatePickListGroup>(x => x.KeyId), "g.KeyId"));
            sql.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<DuplicatePickListGroup>(x => x.ConfigPackId), "c.Id"));
            sql.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<DuplicatePickListGroup>(x => x.Name), "g.Name"));
            // Each row stands for one key within one config pack that needs merging into a single
            // group.
            foreach (DuplicatePickListGroup duplicate in ServiceLocator.DirectSQLManager.List<DuplicatePickListGroup>(sql))
            {
                //we need to find the guids for the pick lists
                DirectSQLQuery query = new DirectSQLQuery(@"
                        SELECT distinct g.id FROM CPM_PickListGroupDefinition g
                        INNER JOIN COR_Project p on p.Id = g.Project
                        INNER JOIN CPM_ConfigPack c on c.Id = p.ConfigPack
                        WHERE g.KeyId = @KeyId AND c.Id = @ConfigPackId
						and (g.sysAction != 'delete' or g.sysAction is null)
                ");
                // This lookup matches on KeyId and config pack only, not on Name. Any non-deleted
                // project-scoped group with the same key in that pack is collected, even if its
                // name differs.
                query.AddParameter("@keyId", duplicate.KeyId);
                query.AddParameter("@ConfigPackId", duplicate.ConfigPackId);
                using (IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
                {
                    while (reader.Read())
                    {
                        // GetGuid(0) needs the id column to be a uniqueidentifier; the query
                        // returns only that one column.
                        Guid id = reader.GetGuid(0);
                        duplicate.PickListGroupIds.Add(id);
                    }
                }

                //create a new picklist
                var picklistGroup = new PickListGroupDefinition(duplicate.Name, null)
                {
                    uui_ConfigPack = duplicate.ConfigPackId,
                    KeyId = duplicate.KeyId,
                    DisableConfigPackIdReset = true
                };
                // Save assigns the Id read on the next line. The new group holds the config pack
                // directly instead of a project and keeps the shared KeyId, so it replaces the old
                // groups.
                ServiceLocator.Persistance.Save(picklistGroup);
                duplicate.NewPickListGroupId = picklistGroup.Id;

                ///we need to update all references that reference any of the duplicates and point them to the new PL
                foreach (Guid oldId in duplicate.PickListGroupIds)
                {
                    // Reset switches to the new group's config pack, because
                    // FlattenPickListsInGroup reads the CPM model for that pack. Each pass of this
                    // loop sends the full list of old ids to the helpers, not just oldId.
                    ServiceLocator.Reset(false,picklistGroup.uui_ConfigPack);
                    UpdateObjectDocLinks(duplicate.NewPickListGroupId, duplicate.PickListGroupIds);
                    UpdateGroupOnDefinitions(duplicate.NewPickListGroupId, duplicate.PickListGroupIds);
                    UpdateGroupOnPickLists(duplicate.NewPickListGroupId, duplicate.PickListGroupIds);
                    FlattenPickListsInGroup(picklistGroup);
                }
                // The old groups are deleted only after every link, definition and pick list has
                // been moved to the new group. Deleting them earlier would leave those rows
                // pointing at ids that no longer exist.
                DeleteOldPickListGroups(duplicate.PickListGroupIds);
            }
            // First, groups with no definition are deleted. Then groups with no definition in the
            // same config pack are deleted, where two null packs count as a match. Next, a group
            // named "Entity - Property" is inserted for each PickList-typed property that lacks a
            // definition, with the uui_ prefix removed. Example: Location.uui_Status gives
            // "Location - Status". Last, the definition insert finds that group by the same name
            // and pack, so the two INSERTs must stay in this order.
            var sql2 = @"

delete from CPM_PickListGroupDefinition where id not in (
 select picklistgroupdefinition from cpm_picklistdefinition
 );

delete from CPM_Picklistgroupdefinition where id not in(
Select g.Id from CPM_Picklistgroupdefinition g
INNER JOIN CPM_PickListDefinition d on g.id = d.PickListGroupDefinition
WHERE 
 (g.configpack = d.configpack or (g.configpack is null and d.ConfigPack is null))
 );


INSERT INTO CPM_PickListGroupDefinition (Name, ConfigPack)
SELECT prop.EntityName + ' - ' + replace(prop.PropertyName,'uui_','') as PropertyName , cp.Id
from CPM_PropertyDefinition prop
INNER JOIN CPM_EntityDefinition e on e.Id = prop.EntityDefinition
INNER JOIN CPM_ConfigPack cp on e.ConfigPack = cp.Id
LEFT JOIN CPM_PickListDefinition pl on prop.EntityName = pl.EntityName and 
replace(prop.PropertyName,'uui_','') = pl.PropertyName
AND pl.ConfigPack = cp.Id
WHERE prop.NHibernateType = 'PickList'
and pl.EntityName is null;



INSERT INTO CPM_PickListDefinition (EntityName, PropertyName, PickListGroupDefinition, ConfigPack)
SELECT prop.EntityName, replace(prop.PropertyName,'uui_','') as PropertyName , g.Id, g.ConfigPack
from CPM_PropertyDefinition prop
INNER JOIN CPM_EntityDefinition e on e.Id = prop.EntityDefinition
INNER JOIN CPM_PickListGroupDefinition g on g.Name =  prop.EntityName + ' - ' + replace(prop.PropertyName,'uui_','')
				AND g.ConfigPack = e.ConfigPack
LEFT JOIN CPM_PickListDefinition pl on prop.EntityName = pl.EntityName and 
replace(prop.PropertyName,'uui_','') = pl.PropertyName
AND pl.ConfigPack = g.ConfigPack
WHERE prop.NHibernateType = 'PickList'
and pl.EntityName is null;


			";
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(sql2);

            //NOW WE NEED TO SORT OUT PICK LISTS WITH THE SAME VALUE & DESCRIPTION WITHIN THE SAME GROUP  (post flattening duplicates)
            SortDuplicateGroups();
            
            // finally sort out documents with no links
            var sql3 =
    @"

			  UPDATE SYS_Document SET ConfigPack = p.ConfigPack, Project = null
			  FROM SYS_Document d
			  INNER JOIN [SYS_DocumentObjectLink] l on d.id = l.Document and l.EntityName = 'PickList'
			  INNER JOIN [CPM_PickList] p on p.Id = l.ObjectId
			  WHERE p.ConfigPack is not null

			  UPDATE [SYS_DocumentObjectLink] SET ConfigPack = p.ConfigPack, Project = null
			  FROM [SYS_DocumentObjectLink] l
			  INNER JOIN [CPM_PickList] p on p.Id = l.ObjectId
			  WHERE p.ConfigPack is not null and l.EntityName = 'PickList'

			  select * from [SYS_DocumentObjectLink] where objectId = 'a66698e5-705e-4edc-aaab-a3a3009a1f0c'

			  DELETE from [SYS_DocumentObjectLink] WHERE Id in (
	              select lk.Id from [SYS_DocumentObjectLink] lk
				  INNER JOIN SYS_Document dk on dk.Id = lk.Document
				  INNER JOIN (
	              select l.ObjectId, l.EntityName, d.Type, l.configpack from [SYS_DocumentObjectLink] l
				  INNER JOIN SYS_Document d on d.Id = l.Document and d.ConfigPack = l.ConfigPack	              
				  		WHERE (l.sysAction != 'delete' or l.sysAction is null)		  
				  GROUP BY l.ObjectId, l.EntityName, d.Type,l.configpack
	              HAVING (COUNT(*) > 1)
				  ) dup on dup.ObjectId = lk.ObjectId and dup.EntityName = lk.EntityName
				  and (dup.Type = dk.Type or (dup.Type is null and dk.Type is null))
				  and dup.configpack = lk.configpack
              )
              and Id NOT IN (
	              select MIN(Convert(nvarchar(255),l.Id)) as maxId from [SYS_DocumentObjectLink] l	
				  INNER JOIN SYS_Document d on d.Id = l.Document and d.ConfigPack = l.ConfigPack	              			  
				  WHERE (l.sysAction != 'delete' or l.sysAction is null)
	              GROUP BY l.ObjectId, l.EntityName, d.Type,  l.configpack
	              HAVING (COUNT(*) > 1)
              ) 

			delete from sys_document where id not in (select document from [SYS_DocumentObjectLink])

";

            // This batch moves pick-list documents and their links from projects to the pick
            // list's config pack. It then removes duplicate links per object, entity, document
            // type and pack, keeping the one whose id is smallest as a string. Finally it deletes
            // documents left with no link.
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(sql3);
        }


        private void UpdateGroupOnPickLists(Guid newId, List<Guid> oldIds)
        {
            DirectSQLQuery query = new DirectSQLQuery("UPDATE CPM_PickList SET PickListGroupDefinition = @newId WHERE PickListGroupDefinition = @oldId");
            query.AddParameter("@newId", newId);
            foreach (Guid oldId in oldIds)
            {
                query.AddParameter("@oldId", oldId);
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
            }
        }

        /// <summary>
        /// Definitions are repointed one old id at a time. After that, two definitions can share
        /// the same group, entity, property, project and pack, so the batch below removes the
        /// extras.
        /// </summary>
        private void UpdateGroupOnDefinitions(Guid newId, List<Guid> oldIds)
        {
            string sql = @"UPDATE CPM_PickListDefinition SET PickListGroupDefinition = @newId WHERE PickListGroupDefinition = @oldId";
            DirectSQLQuery query = new DirectSQLQuery(sql);
            query.AddParameter("@newId", newId);
            foreach (Guid oldId in oldIds)
            {
                query.AddParameter("@oldId", oldId);
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
            }

            // For each duplicate set, every row is deleted except the one whose id, converted to
            // nvarchar, is the greatest. Project and config pack count as equal when both are
            // null. Rows marked delete are ignored when finding duplicates.
            sql = @"

              DELETE from CPM_PickListDefinition WHERE Id in (
	              select pd.Id from CPM_PickListDefinition pd
				  INNER JOIN (
	              select PickListGroupDefinition, EntityName, PropertyName, project, configpack from CPM_PickListDefinition
				  WHERE (sysAction != 'delete' or sysAction is null)
	              GROUP BY PickListGroupDefinition, EntityName, PropertyName, project, configpack
	              HAVING (COUNT(*) > 1)
				  ) dup on dup.PickListGroupDefinition = pd.PickListGroupDefinition
				  and dup.EntityName = pd.EntityName and dup.PropertyName = pd.PropertyName
				  and (dup.project = pd.project or (dup.project is null and pd.project is null))
				  and (dup.configpack = pd.configpack or (dup.configpack is null and pd.configpack is null))
              )
              and Id NOT IN (
	              select Max(Convert(nvarchar(255),Id)) as maxId from CPM_PickListDefinition
			      WHERE (sysAction != 'delete' or sysAction is null)
	              GROUP BY PickListGroupDefinition, EntityName, PropertyName, project, configpack
	              HAVING (COUNT(*) > 1)
              )

            ";

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(sql);           
        }

        /// <summary>
        /// ObjectId in document links can hold the id of any entity, so this one helper repoints
        /// links for both merged groups and merged pick lists.
        /// </summary>
        private void UpdateObjectDocLinks(Guid newId, List<Guid> oldIds)
        {
            DirectSQLQuery query = new DirectSQLQuery("UPDATE [SYS_DocumentObjectLink] SET ObjectId = @newId WHERE ObjectId = @oldId");
            query.AddParameter("@newId", newId);
            foreach (Guid oldId in oldIds)
            {
                query.AddParameter("@oldId", oldId);
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
            }
        }

        /// <summary>
        /// Does the same merge one level down. Within this group it finds pick lists in projects
        /// that share KeyId, value, Description and config pack. It saves one replacement, moves
        /// document links, deletes the old rows and rewrites entity tables that store the old ids.
        /// </summary>
        private void FlattenPickListsInGroup(PickListGroupDefinition group)
        {
            var sql = SQLCriteria.For<DuplicatePickList>();
            
            sql.Sql = @"
                
                FROM CPM_PickList pl
                INNER JOIN COR_Project p on p.Id = pl.Project
                INNER JOIN CPM_ConfigPack c on c.Id = p.ConfigPack
                WHERE pl.Project is not null
                AND pl.PickListGroupDefinition = @groupId
				and (pl.sysAction != 'delete' or pl.sysAction is null)
                GROUP BY pl.KeyId, pl.value, pl.Description, C.Id
                HAVING Count(pl.Project) > 1

            ";
            sql.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<DuplicatePickList>(x => x.KeyId), "pl.KeyId"));
            sql.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<DuplicatePickList>(x => x.ConfigPackId), "c.Id"));
            sql.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<DuplicatePickList>(x => x.Value), "pl.value"));
            sql.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<DuplicatePickList>(x => x.Description), "pl.Description"));
            // The @groupId parameter is set on the criteria so the grouped query only counts pick
            // lists already moved into this group.
            sql.AddParameter("@groupId", group.Id);
            foreach (DuplicatePickList duplicate in ServiceLocator.DirectSQLManager.List<DuplicatePickList>(sql))
            {
                //we need to find the guids for the pick lists
                DirectSQLQuery query = new DirectSQLQuery(@"
                        SELECT distinct pl.id FROM CPM_PickList pl
                        INNER JOIN COR_Project p on p.Id = pl.Project
                        INNER JOIN CPM_ConfigPack c on c.Id = p.ConfigPack
                        WHERE pl.KeyId = @KeyId AND c.Id = @ConfigPackId
                        AND pl.PickListGroupDefinition = @groupId
                        AND (pl.value = @value or (pl.value is null and @value is null))
                        AND (pl.Description = @description or (pl.Description is null and @description is null))
						and (pl.sysAction != 'delete' or pl.sysAction is null)
                ");
                query.AddParameter("@keyId", duplicate.KeyId);
                query.AddParameter("@ConfigPackId", duplicate.ConfigPackId);
                query.AddParameter("@groupId", group.Id);
                // A null value is sent as DBNull so the query's explicit "is null" branch can
                // match, since a plain = never matches NULL in SQL.
                query.AddParameter("@value", (object)duplicate.Value ?? DBNull.Value);
                query.AddParameter("@description", (object)duplicate.Description ?? DBNull.Value);
                using (IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
                {
                    while (reader.Read())
                    {
                        Guid id = reader.GetGuid(0);
                        duplicate.PickListIds.Add(id);
                    }
                }

                //create a new picklist
                var picklist = new PickList(duplicate.Value, duplicate.Description, group)
                {
                    uui_ConfigPack = group.uui_ConfigPack,
                    uui_Project = group.uui_Project,
                    KeyId = duplicate.KeyId,
                    DisableConfigPackIdReset = true
                };
                // The new pick list takes the group's config pack and project. For groups made in
                // FlattenPickLists the project is null, so the merged pick list is
                // config-pack-level too.
                ServiceLocator.Persistance.Save(picklist);
                duplicate.NewPickListId = picklist.Id;

                ///we need to update all references that reference any of the duplicates and point them to the new PL
                UpdateObjectDocLinks(picklist.Id, duplicate.PickListIds);
                // The old pick lists are deleted before the entity tables are updated. Until
                // query2 runs for each definition, those tables still hold the deleted ids.
                DeleteOldPickLists(duplicate.PickListIds);
                // Each definition for this group in its config pack names an entity property whose
                // column stores pick list ids. Every such column has to be rewritten.
                var definitions = GetPickListDefinitionsForGroup(group);
                foreach (var definition in definitions)
                {
                    var entityDefinition = ServiceLocator.CPM.Model.GetEntity(definition);
                    // Only non-static entities get their tables updated; static ones are left
                    // alone.
                    if (entityDefinition.IsStatic == false)
                    {
                        PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(definition);
                        string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(propertyDefinition);
                        string propertyName = ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName);
                        // Table and column names cannot be SQL parameters, so they are put into
                        // the text in brackets. The column name has its id prefix removed first.
                        // Example: tableName T and property Status give "UPDATE [T] SET [Status] =
                        // @newId WHERE [Status] = @oldId".
                        DirectSQLQuery query2 = new DirectSQLQuery(string.Format("UPDATE [{0}] SET [{1}] = @newId WHERE [{1}] = @oldId", tableName,propertyName));
                        query2.AddParameter("@newId", picklist.Id);
                        foreach (Guid oldId in duplicate.PickListIds)
                        {
                            query2.AddParameter("@oldId", oldId);
                            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Filters by both group id and config pack, so only definitions in the group's own pack
        /// are returned.
        /// </summary>
        private List<PickListDefinition> GetPickListDefinitionsForGroup(PickListGroupDefinition group)
        {
            var criteria = DetachedCriteria.ForEntityName("PickListDefinition");
            criteria.Add(Restrictions.Eq("uui_pickListGroupDefinition", group.Id));
            criteria.Add(Restrictions.Eq("uui_ConfigPack", group.uui_ConfigPack));
            return ServiceLocator.Persistance.List<PickListDefinition>(criteria).ToList();
        }
        
        /// <summary>
        /// Runs one DELETE per id with the same command; an empty list does nothing.
        /// </summary>
        private void DeleteOldPickLists(List<Guid> oldIds)
        {
            DirectSQLQuery query = new DirectSQLQuery("DELETE FROM CPM_PickList WHERE Id = @oldId");
            foreach (Guid oldId in oldIds)
            {
                query.AddParameter("@oldId", oldId);
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
            }
        }

        /// <summary>
        /// Same pattern as DeleteOldPickLists, for group rows. The caller must repoint references
        /// before calling this.
        /// </summary>
        private void DeleteOldPickListGroups(List<Guid> oldIds)
        {
            DirectSQLQuery query = new DirectSQLQuery("DELETE FROM CPM_PickListGroupDefinition WHERE Id = @oldId");
            foreach (Guid oldId in oldIds)
            {
                query.AddParameter("@oldId", oldId);
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
            }
        }

        /// <summary>
        /// Two phases. First, for each config pack whose model has a Location entity, it maps each
        /// group from GetPickListGroupDefinitionsForProject to the ids of project groups in that
        /// pack that define the same entity and property. Second, it moves pick lists from each
        /// collected id to the mapped group and deletes the old group and its definitions.
        /// </summary>
        private void SortDuplicateGroups()
        {
            var configPacks = ServiceLocator.CPM.Manager.GetAllConfigPacks();
            var groups = new Dictionary<Guid, List<Guid>>();
            //Any there can be more than one PickList of the same description and value, but with
            //a unique guid because there might be many PPLs using the same PickList. We would actualy want
            //the PPL to use a single PL in this case so that the app does not display multiple entries 
            //for the same PL.
            foreach (var configPack in configPacks)
            {
                // Reset must come before the CPM model and pick list lookups, because they answer
                // for the current config pack.
                ServiceLocator.Reset(false, configPack.Id);
                if (ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName) != null)
                {
                    var pickListGroups = ServiceLocator.CPM.PickList.GetPickListGroupDefinitionsForProject();
                    foreach (var pickListGroup in pickListGroups)
                        //there can actualy be multiple versions of the same PickList in a pick list group, 1 per PL
                        //BUT they need to belong to the same CPM. In the same way the definition group does too.
                    {
                        // Dictionary.Add throws if the same group id shows up again, so group ids
                        // must be unique across all config packs.
                        groups.Add(pickListGroup.Id, new List<Guid>());
                        var pickListDefs = ServiceLocator.CPM.PickList.GetPickListDefinitionsForGroup(pickListGroup);
                        foreach (var pickListDef in pickListDefs)
                        {
                            var sql = @"

							SELECT g.Id FROM CPM_PickListGroupDefinition g
							INNER JOIN CPM_PickListDefinition pd on pd.PickListgroupDefinition = g.Id
							where g.project in (SELECT Id FROM COR_Project WHERE ConfigPack = @configPackId)
							and pd.EntityName = @entityName and pd.PropertyName = @propertyName
							and (g.sysAction != 'delete' or g.sysAction is null)
						";
                            DirectSQLQuery query = new DirectSQLQuery(sql);
                            query.AddParameter("@configPackId", configPack.Id);
                            query.AddParameter("@entityName", pickListDef.EntityName);
                            query.AddParameter("@propertyName", pickListDef.PropertyName);
                            using (IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
                            {
                                while (reader.Read())
                                {
                                    Guid id = reader.GetGuid(0);
                                    //For this PL group we need to see where the duplicates come from across the CPMs and group them together.
                                    groups[pickListGroup.Id].Add(id);
                                }
                            }
                        }


                    }
                }
            }
            // Merges run only after every config pack has been scanned, so the scan reads the data
            // before any changes.
            foreach (var group in groups)
            {
                // Pick lists are repointed before their old group is deleted, so no pick list is
                // left pointing at a removed group.
                var whatToDo = new DirectSQLQuery(@"

					UPDATE CPM_PickList SET PickListGroupDefinition = @newId WHERE PickListGroupDefinition = @oldId;
					DELETE FROM CPM_PickListGroupDefinition WHERE Id = @oldId;
					DELETE FROM CPM_PickListDefinition WHERE PickListGroupDefinition = @oldId;
					");

                whatToDo.AddParameter("@newId", group.Key);
                foreach (var groupId in group.Value)
                {
                    whatToDo.AddParameter("@oldId", groupId);
                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(whatToDo);
                }
            }
        }


        /// <summary>
        /// Finds groups, joined to their definitions, that pass the config pack filter built for
        /// alias PG and are defined for the property's entity and for its name with the id prefix
        /// removed.
        /// </summary>
        private IList<PickListGroupDefinition> GetDuplicateGroups(PropertyDefinition propertyDefinition)
        {
            string propertyName = ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName);
            var dc = DetachedCriteria.ForEntityName("PickListGroupDefinition", "PG");
            dc.CreateCriteria("PickListDefinition", "PD");
            dc.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria("PG", null, null));
            dc.Add(Restrictions.Eq("PD.EntityName", propertyDefinition.EntityName));
            dc.Add(Restrictions.Eq("PD.PropertyName", propertyName));
            return ServiceLocator.Persistance.List<PickListGroupDefinition>(dc);
        }

        /// <summary>
        /// Holds one grouped row of duplicate groups plus the ids found for it. The constructor
        /// creates the list so callers can Add without a null check.
        /// </summary>
        internal class DuplicatePickListGroup
        {
            public Guid KeyId { get; set; }
            public Guid ConfigPackId { get; set; }
            public List<Guid> PickListGroupIds { get; set; }
            public Guid NewPickListGroupId { get; set; }
            public string Name { get; set; }
            public DuplicatePickListGroup()
            {
                PickListGroupIds = new List<Guid>();
            }
        }

        /// <summary>
        /// Holds one grouped row of duplicate pick lists (key, pack, value, description) plus the
        /// ids found for it. The list is created in the constructor.
        /// </summary>
        internal class DuplicatePickList
        {
            public Guid KeyId { get; set; }
            public Guid ConfigPackId { get; set; }
            public List<Guid> PickListIds { get; set; }
            public Guid NewPickListId { get; set; }
            public string Value { get; set; }
            public string Description { get; set; }
            public DuplicatePickList()
            {
                PickListIds = new List<Guid>();
            }
        }

    }

}
