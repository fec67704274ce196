/*
 * Reads, validates, saves and deletes graph series style definitions and the links that tie a
 * picklist to a style, and resolves which style applies to given picklists or locations. Style and
 * link reads go through NHibernate DetachedCriteria scoped by the config pack filter, while writes
 * and the bulk lookups use the direct SQL manager. Bulk lookups copy the requested ids into
 * SYS_Temporary rows tagged with a fresh session Guid, join against them, then delete those rows,
 * so StoreTemporaryIds must run before the query and DeleteTemporaryIds after it. Saving a link
 * first hard-deletes the picklist's existing links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Reporting.Graphing;
using Cydaria.HolebaseSI.Model.Persistance;
using NHibernate.Criterion;
using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;
using NHibernate.Transform;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Reporting
{
    /// <summary>
    /// Holds no instance fields; every member works through ServiceLocator services, so separate
    /// instances behave the same.
    /// </summary>
    public class ReportingCPM
    {
        private static readonly string SERIES_TYPE_NAME = typeof (GraphSeriesStyleDefinition).Name;

        /// <summary>
        /// A location or style whose sysAction is null is kept, as with the other queries.
        /// Only active styles are returned.
        /// </summary>
        private const string LOCATION_STYLE_QUERY =
            @"from [COR_LocationDetails] [location]
                                                      inner join [CPM_GraphSeriesStyleDefinition] [style] on [style].[Id] = [location].[GraphSeriesStyleDefinition]
                                                      where ([style].[sysAction] <> 'delete' or [style].[sysAction] is null)
                                                        and [style].[IsActive] = 1 
                                                        and ([location].[sysAction] <> 'delete' or [location].[sysAction] is null)
                                                        and [location].[Id] in (select [Key] from [SYS_Temporary] [t] where [t].[Session] = @session)";

        /// <summary>
        /// Removes the picklist's link rows outright instead of marking their sysAction, and
        /// carries no config pack filter, so that picklist's links in any pack are removed.
        /// </summary>
        private const string HARD_DELETE_LINK = "delete from [CPM_PickListStyleLink] where [PickList] = @picklist";

        private const string PICKLIST_STYLE_QUERY = @"from [CPM_PickListStyleLink] [link] 
                                                      inner join [CPM_GraphSeriesStyleDefinition] [style] on [style].[Id] = [link].[Style] 
                                                      where ([link].[sysAction] <> 'delete' or [link].[sysAction] is null)
                                                        and ([style].[sysAction] <> 'delete' or [style].[sysAction] is null)
                                                        and [style].[IsActive] = 1 
                                                        and [link].[PickList] in (select [Key] from [SYS_Temporary] [t] where [t].[Session] = @session)";

        /// <summary>
        /// Same join as PICKLIST_STYLE_QUERY but keyed on the style side, with the link rows as the
        /// result; GetStyleLinks appends the config pack filter on the "link" alias.
        /// </summary>
        private const string LINK_QUERY_STYLES = @"from [CPM_PickListStyleLink] [link] 
                                                      inner join [CPM_GraphSeriesStyleDefinition] [style] on [style].[Id] = [link].[Style] 
                                                      where ([link].[sysAction] <> 'delete' or [link].[sysAction] is null)
                                                        and ([style].[sysAction] <> 'delete' or [style].[sysAction] is null)
                                                        and [style].[IsActive] = 1 
                                                        and [link].[Style] in (select [Key] from [SYS_Temporary] [t] where [t].[Session] = @session)";

        /// <summary>
        /// Get the details of the defined graph series styles.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<GraphSeriesStyleDefinition> GetGraphSeriesStyles()
        {
            // Returns null, not an empty sequence, when the read fails with an HBBaseException, so
            // callers see null rather than an empty list on failure.
            try
            {
                var detachedCriteria = GetBaseQuery();

                return ServiceLocator.Persistance.List<GraphSeriesStyleDefinition>(detachedCriteria);
            }
            catch (HBBaseException ex)
            {
                Log.Error("Cannot read graph styles.", ex);
                return null;
            }
        }

        /// <summary>
        /// Get the defined graph series style names.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetGraphSeriesStyleNames()
        {
            try
            {
                var detachedCriteria = GetBaseQuery();
                // Projecting only Name turns each row into a string, which is why List<string> is
                // requested; on failure an empty sequence is returned instead of null.
                detachedCriteria.SetProjection(Projections.Property("Name"));

                return ServiceLocator.Persistance.List<string>(detachedCriteria);
            }
            catch (HBBaseException ex)
            {
                Log.Error("Cannot read graph style names.", ex);
                return Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// Get the details of the defined graph series style.
        /// </summary>
        /// <returns>null if not found.</returns>
        public GraphSeriesStyleDefinition GetStyle(string name)
        {
            try
            {
                var detachedCriteria = GetBaseQuery();
                // Matches by equality on the property name resolved from the lambda, within the
                // current config pack.
                detachedCriteria.Add(Restrictions.Eq(ModelNames.GetPropertyName<GraphSeriesStyleDefinition>(source => source.Name), name));

                return ServiceLocator.Persistance.Load<GraphSeriesStyleDefinition>(detachedCriteria);
            }
            catch (HBBaseException ex)
            {
                Log.Error("Cannot locate style by name {0}", ex, name);
                return null;
            }
        }

        /// <summary>
        /// Get the details of the defined graph series style.
        /// </summary>
        /// <returns>null if not found.</returns>
        public GraphSeriesStyleDefinition GetStyle(Guid? id)
        {
            GraphSeriesStyleDefinition style;

            // A null id returns null without touching the database; a failed lookup is logged and
            // also yields null, so callers cannot tell the two apart.
            if (id.HasValue)
            {
                try
                {
                    var detachedCriteria = GetBaseQuery();
                    detachedCriteria.Add(Restrictions.IdEq(id));

                    style = ServiceLocator.Persistance.Load<GraphSeriesStyleDefinition>(detachedCriteria);
                }
                catch (HBBaseException ex)
                {
                    Log.Error("Cannot locate style by id {0}", ex, id);
                    style = null;
                }
            }
            else
                return null;

            return style;
        }

        /// <summary>
        /// Get the basic details of the defined graph series styles.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BasicGraphSeriesStyle> GetBasicGraphSeriesStyles()
        {
            try
            {
                var detachedCriteria = GetBaseQuery();
                // The aliases Id and Name must match property names on BasicGraphSeriesStyle,
                // since AliasToBean copies each aliased column into the property of that name.
                detachedCriteria.SetProjection(Projections.ProjectionList()
                    .Add(Projections.Alias(Projections.Id(), "Id"))
                    .Add(Projections.Alias(Projections.Property("Name"), "Name")));

                detachedCriteria.SetResultTransformer(Transformers.AliasToBean<BasicGraphSeriesStyle>());

                return ServiceLocator.Persistance.List<BasicGraphSeriesStyle>(detachedCriteria);
            }
            catch (HBBaseException ex)
            {
                Log.Error("Cannot read graph style names.", ex);
                return Enumerable.Empty<BasicGraphSeriesStyle>();
            }
        }

        /// <summary>
        /// Save a link. There can only be one link per picklist so any current links are deleted.
        /// </summary>
        /// <param name="link"></param>
        public void SavePicklistStyleLink(PickListStyleLink link)
        {
            // Validation runs before anything is deleted, so an invalid link leaves the picklist's
            // current link in place.
            var errors = ValidateStyleLink(link);

            if (errors.HasValidationErrors)
                throw new HBValidationFailedException("Link is not valid", errors);

            // Old links are removed before the insert; if the delete fails, nothing is inserted
            // and an HBBaseException is thrown. The link's config pack id is used as supplied
            // here, unlike in TryLinkPicklistToStyle.
            if (TryDeleteStyleLink(link.uui_PickList))
            {
                ServiceLocator.DirectSQLManager.Insert(link);
            }
            else
            {
                throw new HBBaseException("Cannot delete existing links for picklist: " + link.uui_PickList);
            }
        }

        /// <summary>
        /// Create a link. There can only be one link per picklist so any current links are deleted.
        /// </summary>
        /// <param name="picklist"></param>
        /// <param name="style"></param>
        /// <returns>false if any error occurs.</returns>
        public bool TryLinkPicklistToStyle(Guid picklist, Guid style)
        {
            // Unlike SavePicklistStyleLink, neither the picklist nor the style is checked for
            // existence. A failed delete returns false without inserting, and a failed insert
            // returns false after the old links are already gone.
            try
            {
                if (TryDeleteStyleLink(picklist))
                {
                    var link = new PickListStyleLink
                        {
                            uui_PickList = picklist,
                            uui_Style = style
                        };

                    // The config pack id is set before Insert so the stored row carries the
                    // current pack's id.
                    ServiceLocator.CPM.Manager.SetConfigPackId(link);
                    ServiceLocator.DirectSQLManager.Insert(link);

                    return true;
                }

                return false;
            }
            catch (HBBaseException ex)
            {
                Log.Error("Cannot save link for {0} to {1}", ex, picklist, style);
                return false;
            }
        }

        /// <summary>
        /// Delete all links from the specified picklist.
        /// </summary>
        /// <param name="picklist"></param>
        /// <returns>false if any error occurs.</returns>
        public bool TryDeleteStyleLink(Guid picklist)
        {
            try
            {
                var query = new DirectSQLQuery(HARD_DELETE_LINK);
                query.AddParameter("@picklist", picklist);

                // Returns true whether or not any rows existed, so a picklist with no link still
                // counts as success.
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);

                return true;
            }
            catch (HBBaseException ex)
            {
                Log.Error("Cannot remove style link for {0}", ex, picklist);
                return false;
            }
        }

        /// <summary>
        /// Get the picklist links of the specified styles, or all links if no styles are given.
        /// </summary>
        /// <param name="styles"></param>
        /// <returns></returns>
        public IEnumerable<PickListStyleLink> GetStyleLinks(params GraphSeriesStyleDefinition[] styles)
        {
            // An empty array means all links, not none: the base link query for the current config
            // pack is returned without any style filter.
            if (styles.Length == 0)
                return ServiceLocator.Persistance.List<PickListStyleLink>(GetLinkBaseQuery());

            // The style ids go into SYS_Temporary under a new session Guid that the query's
            // @session parameter selects, so the id list is never inlined into the SQL.
            var session = StoreTemporaryIds(styles.Select(style => style.Id));

            var query = SQLCriteria.For<PickListStyleLink>("link");
            query.Sql = LINK_QUERY_STYLES;

            query.AddParameter("@session", session);

            // The filter is appended against the "link" alias given to SQLCriteria.For, so the two
            // names must stay the same.
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof (PickListStyleLink), query, "link");

            var links = ServiceLocator.DirectSQLManager.List<PickListStyleLink>(query);

            // The temporary rows are removed only after the links have been read into links.
            DeleteTemporaryIds(session);

            return links;
        }

        /// <summary>
        /// Finds non-deleted links in the current pack whose PickList is among the picklists of the
        /// given group, using a subquery that projects those picklists' ids.
        /// </summary>
        public IEnumerable<PickListStyleLink> GetStylesForPicklistGroup(PickListGroupDefinition groupId)
        {
            var query = GetLinkBaseQuery();

            var picklistInQuery = DetachedCriteria.For<PickList>()
                .Add(Restrictions.Eq("PickListGroupDefinition", groupId))
                .SetProjection(Projections.Id());

            query.Add(Subqueries.PropertyIn("PickList", picklistInQuery));

            return ServiceLocator.Persistance.List<PickListStyleLink>(query);
        }

        /// <summary>
        /// Shared by GetStyleLinks and GetStylesForPicklistGroup; restricts to the current config
        /// pack and drops rows whose sysAction equals delete.
        /// </summary>
        private static DetachedCriteria GetLinkBaseQuery()
        {
            var detachedCriteria = DetachedCriteria.For<PickListStyleLink>();
            detachedCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            detachedCriteria.Add(Restrictions.Not(Restrictions.Eq("sysAction", SysAction.delete)));

            return detachedCriteria;
        }

        /// <summary>
        /// Get the basic details of the linked styles for the specified picklists.
        /// </summary>
        /// <param name="picklists"></param>
        /// <returns></returns>
        public IEnumerable<BasicStyleLink> GetStyleLinksForPicklists(IEnumerable<Guid> picklists)
        {
            // This query carries no config pack filter, so links from any pack are returned for
            // the given picklists.
            var detachedCriteria = DetachedCriteria.For<PickListStyleLink>();
            detachedCriteria.Add(Restrictions.Not(Restrictions.Eq("sysAction", SysAction.delete)));
            // The picklist ids are copied into an array for the IN restriction, which enumerates
            // the input once.
            detachedCriteria.Add(Restrictions.In("PickList", picklists.ToArray()));

            // The aliases Style and PickList must match BasicStyleLink property names for
            // AliasToBean to fill them.
            detachedCriteria.SetProjection(Projections.ProjectionList()
                .Add(Projections.Alias(Projections.Property("Style"), "Style"))
                .Add(Projections.Alias(Projections.Property("PickList"), "PickList")));

            detachedCriteria.SetResultTransformer(Transformers.AliasToBean<BasicStyleLink>());

            return ServiceLocator.Persistance.List<BasicStyleLink>(detachedCriteria);
        }

        /// <summary>
        /// Get the details of the linked styles for the specified picklists.
        /// </summary>
        /// <param name="picklists"></param>
        /// <returns></returns>
        public Dictionary<Guid, GraphSeriesStyleDefinitionForSource> GetStylesForPicklist(IEnumerable<Guid> picklists)
        {
            // The result is keyed by picklist id; a picklist with no active linked style is absent
            // from the dictionary rather than mapped to null.
            return GetStylesForSource(PICKLIST_STYLE_QUERY, "[link].[PickList]", picklists);
        }

        /// <summary>
        /// Shared path for picklist and location lookups: the caller's SQL supplies the from and
        /// where clauses, sourceIdProjection names the column that becomes Source, and
        /// AddStyleProjections adds the style columns. Example: ids {P1, P2} where only P1 links to
        /// active style S give a dictionary with one entry, P1 to S's details. Two rows with the
        /// same Source make ToDictionary throw an ArgumentException.
        /// </summary>
        private Dictionary<Guid, GraphSeriesStyleDefinitionForSource> GetStylesForSource(string sql, string sourceIdProjection, IEnumerable<Guid> ids)
        {
            // Stored first because the SQL's subquery reads the ids from SYS_Temporary by session.
            var session = StoreTemporaryIds(ids);

            var query = SQLCriteria.For<GraphSeriesStyleDefinition>();
            query.Sql = sql;

            query.Projections.Add(new SQLProjection("Source", sourceIdProjection));
            AddStyleProjections(query);

            query.AddParameter("@session", session);

            var styles = ServiceLocator.DirectSQLManager.List<GraphSeriesStyleDefinitionForSource>(query);

            DeleteTemporaryIds(session);

            return styles.ToDictionary(style => style.Source);
        }

        /// <summary>
        /// Removes every SYS_Temporary row written under this session and leaves rows from other
        /// sessions untouched.
        /// </summary>
        private static void DeleteTemporaryIds(Guid session)
        {
            var query = new DirectSQLQuery("delete from [SYS_Temporary] where [Session] = @session");

            query.AddParameter("@session", session);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
        }

        /// <summary>
        /// Each alias must match a property of the row type being filled; colours are read as
        /// separate red, green and blue columns for the line, the marker fill and the marker
        /// outline.
        /// </summary>
        private static void AddStyleProjections(SQLCriteria query)
        {
            query.Projections.Add(new SQLProjection("Id", "[style].[Id]"));
            query.Projections.Add(new SQLProjection("Name", "[style].[Name]"));
            query.Projections.Add(new SQLProjection("LinePattern", "[style].[LinePattern]"));
            query.Projections.Add(new SQLProjection("LineColourRed", "[style].[LineColourRed]"));
            query.Projections.Add(new SQLProjection("LineColourGreen", "[style].[LineColourGreen]"));
            query.Projections.Add(new SQLProjection("LineColourBlue", "[style].[LineColourBlue]"));
            query.Projections.Add(new SQLProjection("MarkerFillRed", "[style].[MarkerFillRed]"));
            query.Projections.Add(new SQLProjection("MarkerFillGreen", "[style].[MarkerFillGreen]"));
            query.Projections.Add(new SQLProjection("MarkerFillBlue", "[style].[MarkerFillBlue]"));
            query.Projections.Add(new SQLProjection("MarkerOutlineRed", "[style].[MarkerOutlineRed]"));
            query.Projections.Add(new SQLProjection("MarkerOutlineGreen", "[style].[MarkerOutlineGreen]"));
            query.Projections.Add(new SQLProjection("MarkerOutlineBlue", "[style].[MarkerOutlineBlue]"));
            query.Projections.Add(new SQLProjection("MarkerStyle", "[style].[MarkerStyle]"));
        }

        /// <summary>
        /// A fresh Guid per call keeps concurrent lookups from reading each other's ids, and all
        /// rows go to one Insert call as an array. Duplicate ids become duplicate rows, which the
        /// IN subquery tolerates.
        /// </summary>
        private static Guid StoreTemporaryIds(IEnumerable<Guid> ids)
        {
            var session = Guid.NewGuid();
            var temporary = ids.Select(picklist => new Temporary(picklist, session)).ToArray();

            ServiceLocator.DirectSQLManager.Insert(temporary);

            return session;
        }

        /// <summary>
        /// Get the details of the linked styles for the specified locations.
        /// </summary>
        /// <param name="locations"></param>
        /// <returns></returns>
        public Dictionary<Guid, GraphSeriesStyleDefinitionForSource> GetStylesForLocation(IEnumerable<Guid> locations)
        {
            // Joins the style referenced by each location's GraphSeriesStyleDefinition column; a
            // location whose style is inactive or marked for deletion is left out of the
            // dictionary.
            return GetStylesForSource(LOCATION_STYLE_QUERY, "[location].[Id]", locations);
        }

        /// <summary>
        /// Validates the incoming styles against the stored ones as a whole set: stored styles with
        /// the same Id are replaced by the incoming version, every style gets the common checks,
        /// and each style sharing a name with another gets NameInUse. Example: stored A(id1) and
        /// B(id2), with incoming id2 renamed A, give both id1 and id2 a NameInUse error. Only
        /// styles with errors appear as keys, and stored styles can be among them.
        /// </summary>
        public Dictionary<Guid, ValidationErrors> ValidateGraphStyles(IEnumerable<GraphSeriesStyleDefinition> styles)
        {
            // Goes through ServiceLocator.CPM.Reporting rather than this instance, and loads every
            // style the base query returns.
            var existingStyles = ServiceLocator.CPM.Reporting.GetGraphSeriesStyles().ToList();
            existingStyles.RemoveAll(x => styles.Any(s => s.Id == x.Id));
            existingStyles.AddRange(styles);

            // GroupBy uses default string equality, so names that differ only in case do not clash
            // here.
            var groupedByName = existingStyles.GroupBy(s => s.Name);

            var errorDictionary = new Dictionary<Guid, ValidationErrors>();

            ValidationErrors errors = null;

            foreach (var style in existingStyles)
            {
                errors = ValidateGraphSeriesStyleCommon(style);
                if (errors.HasValidationErrors)
                {
                    if (!errorDictionary.ContainsKey(style.Id))
                    {
                        errorDictionary[style.Id] = new ValidationErrors();
                    }
                    errorDictionary[style.Id].AddRange(errors);
                }
            }

            foreach (var group in groupedByName)
            {
                if (group.Count() > 1)
                {
                    foreach (var groupItem in group)
                    {
                        if (!errorDictionary.ContainsKey(groupItem.Id))
                        {
                            errorDictionary[groupItem.Id] = new ValidationErrors();
                        }
                        errorDictionary[groupItem.Id].Add(new ValidationError(ReportingResources.NameInUse));
                    }
                }
            }

            return errorDictionary;
        }

        /// <summary>
        /// Uniqueness is checked only once the name is non-blank; any existing style with the same
        /// name fails, including the style itself, so this suits new styles only.
        /// </summary>
        public ValidationErrors ValidateGraphSeriesStyleForInsert(GraphSeriesStyleDefinition style)
        {
            var errors = ValidateGraphSeriesStyleCommon(style);

            // Check for existing style of the same name.
            if (!errors.HasValidationErrors)
            {
                if (GetStyle(style.Name) != null)
                    errors.Add(new ValidationError(ReportingResources.NameInUse));
            }

            return errors;
        }

        /// <summary>
        /// A match with the same Id is the style itself, so keeping an unchanged name passes while
        /// taking another style's name fails.
        /// </summary>
        public ValidationErrors ValidateGraphSeriesStyleForUpdate(GraphSeriesStyleDefinition style)
        {
            var errors = ValidateGraphSeriesStyleCommon(style);

            if (!errors.HasValidationErrors)
            {
                var checkStyle = GetStyle(style.Name);
                if (checkStyle != null && checkStyle.Id != style.Id)
                    errors.Add(new ValidationError(ReportingResources.NameInUse));
            }

            return errors;
        }

        /// <summary>
        /// The only common rule is a non-blank name: null, empty and whitespace-only names all give
        /// InvalidName.
        /// </summary>
        public ValidationErrors ValidateGraphSeriesStyleCommon(GraphSeriesStyleDefinition style)
        {
            var validationErrors = new ValidationErrors();

            if (string.IsNullOrWhiteSpace(style.Name))
                validationErrors.Add(new ValidationError(ReportingResources.InvalidName));

            return validationErrors;
        }

        public void SaveStyle(GraphSeriesStyleDefinition style)
        {
            // The config pack id is assigned before validation and insert; if validation fails, an
            // HBValidationFailedException is thrown and nothing is inserted.
            ServiceLocator.CPM.Manager.SetConfigPackId(style);

            var errors = ValidateGraphSeriesStyleForInsert(style);
            if (errors.HasValidationErrors)
                throw new HBValidationFailedException("Cannot save style", errors);

            ServiceLocator.DirectSQLManager.Insert(style);
        }

        public void UpdateStyle(GraphSeriesStyleDefinition style)
        {
            // The config pack id is not assigned here, so the style's existing value is written as
            // is.
            var errors = ValidateGraphSeriesStyleForUpdate(style);
            if (errors.HasValidationErrors)
                throw new HBValidationFailedException("Cannot update style", errors);

            ServiceLocator.DirectSQLManager.Update(style);
        }

        /// <summary>
        /// Insert and update any graph series styles included in the collection.
        /// </summary>
        /// <param name="styles"></param>
        public bool TrySaveStyles(IEnumerable<GraphSeriesStyleDefinition> styles)
        {
            // The null check sits outside the try, so a null argument throws rather than returning
            // false.
            if (styles == null)
            {
                throw new HBBaseException("styles cannot be null.");
            }

            try
            {
                // A style with no sysAction is treated as new and inserted; any sysAction value
                // marks it as existing and it is updated. No validation runs here, and the input
                // is enumerated twice.
                var newStyles = styles.Where(style => !style.sysAction.HasValue).ToArray();
                var existingStyles = styles.Where(style => style.sysAction.HasValue).ToArray();

                Log.Debug("Found {0} new styles.", newStyles.Length);
                Log.Debug("Found {0} existing styles.", existingStyles.Length);

                foreach (var style in newStyles)
                {
                    ServiceLocator.CPM.Manager.SetConfigPackId(style);
                }

                // Inserts run before updates; an HBBaseException during the inserts skips the
                // updates and returns false.
                ServiceLocator.DirectSQLManager.Insert(newStyles);
                ServiceLocator.DirectSQLManager.Update(existingStyles);

                return true;
            }
            catch (HBBaseException ex)
            {
                Log.Error("Cannot save styles", ex);
                return false;
            }
        }

        public void DeleteStyles(IEnumerable<GraphSeriesStyleDefinition> styles)
        {
            // Copied into an array once so the emptiness check and both deletes use the same
            // items; the early return matters because GetStyleLinks with no styles returns every
            // link in the pack.
            var styleArray = styles.ToArray();
            if (styleArray.Length == 0)
                return;
            // Links are fetched before anything is deleted and are removed first, so no link is
            // left pointing at a deleted style. An empty styles collection deletes nothing.
            var linkArray = GetStyleLinks(styleArray).ToArray();

            ServiceLocator.Persistance.Delete(linkArray);
            ServiceLocator.Persistance.Delete(styleArray);
        }

        /// <summary>
        /// Delete any graph series styles included in the collection.
        /// </summary>
        /// <param name="styles"></param>
        public bool TryDeleteStyles(IEnumerable<GraphSeriesStyleDefinition> styles)
        {
            // Unlike DeleteStyles, no picklist links are fetched or removed before the styles are
            // deleted. A null argument throws before the try.
            if (styles == null)
            {
                throw new HBBaseException("styles cannot be null.");
            }

            try
            {
                ServiceLocator.Persistance.Delete(styles.ToArray());

                return true;
            }
            catch (HBBaseException ex)
            {
                Log.Error("Cannot delete styles", ex);
                return false;
            }
        }

        public ValidationErrors ValidateStyleLink(PickListStyleLink link)
        {
            // Both checks always run, so a link with a missing picklist and a missing style
            // reports two errors. The style check uses GetStyle by id, which is scoped to the
            // config pack and has no IsActive filter.
            var pickList = ServiceLocator.CPM.PickList.GetFromId(link.uui_PickList);
            var errors = new ValidationErrors();

            if (pickList == null)
                errors.Add(new ValidationError(string.Format(ReportingResources.PicklistMissing, link.uui_PickList)));

            if (GetStyle(link.uui_Style) == null)
                errors.Add(new ValidationError(string.Format(ReportingResources.StyleMissing, link.uui_Style)));

            return errors;
        }

        /// <summary>
        /// Get the graph series styles and all their linked styles.
        /// </summary>
        /// <returns></returns>
        public Dictionary<Type, List<CPMEntity>> GetExportItems(params GraphSeriesStyleDefinition[] styles)
        {
            var exportItems = new Dictionary<Type, List<CPMEntity>>();

            var styleType = typeof (GraphSeriesStyleDefinition);
            var linkType = typeof (PickListStyleLink);
            // Both type keys are added up front so the result always has style and link entries,
            // even when they are empty.
            exportItems.Add(styleType, new List<CPMEntity>());
            exportItems.Add(linkType, new List<CPMEntity>());

            //get all the styles are less linked styles
            GraphSeriesStyleDefinition[] styles2 = null;
            if (styles.Length == 0)
            {
                // With no styles given, every style the base query returns is exported.
                styles2 = ServiceLocator.CPM.Reporting.GetGraphSeriesStyles().ToArray();
            }
            else
            {
                styles2 = styles;
            }

            // Links for the chosen styles lead to their picklists and those picklists' groups,
            // whose export items are fetched here and merged into this dictionary last.
            var styleLinks = GetStyleLinks(styles2);
            var pickListIds = styleLinks.Select(link => link.uui_PickList);
            var pickListGroups = ServiceLocator.CPM.PickList.GetGroupsForPicklists(pickListIds);

            var pickListExportItems = ServiceLocator.CPM.PickList.GetExportItems(pickListIds, pickListGroups.ToArray());

            exportItems[styleType].AddRange(styles2);
            exportItems[linkType].AddRange(styleLinks);

            // Merging happens after the style and link lists are filled, and exportItems is the
            // dictionary returned.
            CPMImportFunctions.MergeExportDictionaries(exportItems, pickListExportItems);
            return exportItems;
        }


        /// <summary>
        /// Scopes styles to the current config pack only; unlike the SQL queries above, it adds no
        /// sysAction or IsActive restriction, so callers that add filters start from that set.
        /// </summary>
        private DetachedCriteria GetBaseQuery()
        {
            var detachedCriteria = DetachedCriteria.For<GraphSeriesStyleDefinition>();
            detachedCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            return detachedCriteria;
        }
    }
}
