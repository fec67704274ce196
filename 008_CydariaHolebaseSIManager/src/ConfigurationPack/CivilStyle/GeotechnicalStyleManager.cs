/*
 * Reads, saves, updates, removes and exports geotechnical style groups with their styles, strip
 * styles, stick styles, and hatches with their components, all through the persistence layer
 * reached via ServiceLocator. Every write path first calls SetConfigPack, which tags each entity
 * with the current config pack id and clears its project, and most list queries add the config
 * pack filter criteria so they only see rows of that pack. Saves and updates run a uniqueness
 * check through IsNameValid. Updates and removals also run an IsEditable row-count query: a system
 * administrator may change any stored row, other users only unprotected rows or rows they created.
 * Parent-and-child writes persist the parent first, then pass the children to SaveStyles or
 * SaveHatchComponents, which delete, update and insert in that order and set the parent id on
 * inserted children. Failures inside the write blocks are rethrown as GeotechnicalStyleException
 * with an error type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HolebaseSI.Model.Common.Validation;
using NHibernate;
using NHibernate.Criterion;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.CivilStyle
{
    /// <summary>
    /// Encapsulates functions to manage geotechnical styles.
    /// </summary>
    public class GeotechnicalStyleManager
    {
        #region Validation

        /// <summary>
        /// Validates geotechnical style name and geotechnical style component names.
        /// </summary>
        /// <param name="geotechnicalStyle">the geotechnical style to be validated.</param>
        /// <returns>whether the name is valid.</returns>
        public Boolean IsNameValid(IGeotechnicalStyle geotechnicalStyle)
        {
            // Valid means the uniqueness check returned no errors. Calling this has the side
            // effect of Validate: the passed entity's config pack id is set and its project
            // cleared.
            return !Validate(geotechnicalStyle).HasValidationErrors;
        }

        /// <summary>
        /// Validates geotechnical style name and geotechnical style component names.
        /// </summary>
        /// <param name="geotechnicalStyle">the geotechnical style to be validated.</param>
        /// <returns>whether the name is valid.</returns>
        public ValidationErrors Validate(IGeotechnicalStyle geotechnicalStyle)
        {
            // set the config pack properties
            var geotechnicalStyleCastToCpmEntity = geotechnicalStyle as CPMEntity;
            // The as-cast yields null for a style that is not a CPMEntity, and SetConfigPack
            // ignores null. Tagging happens before the check, so ValidateIsUnique receives the
            // entity already carrying the current config pack id and no project.
            SetConfigPack(geotechnicalStyleCastToCpmEntity);

            // Uniqueness is judged by ServiceLocator.CPM.Manager; IsNameValid treats any reported
            // error as an invalid name.
            return ServiceLocator.CPM.Manager.ValidateIsUnique(geotechnicalStyleCastToCpmEntity);
        }

        /// <summary>
        /// Validates style name and style component names.
        /// </summary>
        /// <param name="style">the geotechnical style to be validated.</param>
        /// <returns>whether the name is valid.</returns>
        public ValidationErrors ValidateStyle(GeotechnicalStyle style)
        {
            return new ValidationErrors();
        }

        /// <summary>
        /// Validates geotechnical hatch component name.
        /// </summary>
        /// <param name="component">the geotechnical hatch component to be validated.</param>
        /// <returns>whether the name is valid.</returns>
        public ValidationErrors ValidateGeotechnicalHatchComponent(GeotechnicalHatchComponent component)
        {
            return new ValidationErrors();
        }

        /// <summary>
        /// Counts stored rows of the style's runtime type with the style's id. A system
        /// administrator only needs the row to exist; any other user also needs it to be
        /// unprotected or created by them. Example: a protected style created by another user
        /// counts 0 rows for a normal user, so the result is false, but 1 row for a system
        /// administrator. An entity not yet stored counts 0 and returns false. Groups, hatches,
        /// strip and stick styles all pass through here as IGeotechnicalStyle.
        /// </summary>
        public Boolean IsEditable(IGeotechnicalStyle style)
        {
            DetachedCriteria criteria;
            if (ServiceLocator.Manager.Auth.CurrentUserIsSysAdmin())
            {
                // No config pack filter is added in either branch, so the row is matched by id
                // alone.
                criteria = DetachedCriteria.For(style.GetType())
                    .Add(Restrictions.Eq(ModelNames.GetPropertyName<IGeotechnicalStyle>(x => x.Id), style.Id))
                    .SetProjection(Projections.RowCount());
            }
            else
            {
                criteria = DetachedCriteria.For(style.GetType())
                    .Add(Restrictions.Eq(ModelNames.GetPropertyName<IGeotechnicalStyle>(x => x.Id), style.Id))
                    .Add(Restrictions.Or(
                        Restrictions.Eq(ModelNames.GetPropertyName<IGeotechnicalStyle>(x => x.IsProtected), false),
                        Restrictions.Eq(ModelNames.GetPropertyName<IGeotechnicalStyle>(x => x.uui_CreatedBy), ServiceLocator.Manager.Auth.CurrentUserId)))
                    .SetProjection(Projections.RowCount());
            }

            // Ids are unique, so the count is 0 or 1. An empty result list becomes 0 through
            // FirstOrDefault and reads as not editable.
            return ServiceLocator.Persistance.List<int>(criteria).FirstOrDefault() == 1;
        }

        #endregion

        #region Style groups

        /// <summary>
        /// Gets all the geotechnical style groups.
        /// </summary>
        /// <returns>all geotechnical style groups.</returns>
        public IList<GeotechnicalStyleGroup> GetAndInitialiseGeotechnicalStyleGroups()
        {
            // Loads the filtered, name-ordered groups, then fills each group's DefaultStyle and
            // Styles with two further queries per group.
            IList<GeotechnicalStyleGroup> groups = GetAllGeotechnicalStyleGroups();
            InitialiseGeotechnicalStyleGroups(ref groups);
            return groups;
        }

        /// <summary>
        /// Overwrites DefaultStyle and Styles on each group from the database, replacing any
        /// in-memory values. Styles excludes the default style, so the default is held only in
        /// DefaultStyle. Example: a group storing styles A, B and C with default B ends with
        /// DefaultStyle = B and Styles = [A, C], ordered by Type. The list reference is never
        /// reassigned; only its items are changed.
        /// </summary>
        private void InitialiseGeotechnicalStyleGroups(ref IList<GeotechnicalStyleGroup> groups)
        {
            foreach (GeotechnicalStyleGroup group in groups)
            {
                group.DefaultStyle = GetGeotechnicalStyle(group.uui_DefaultStyle);
                group.Styles = GetGeotechnicalStyles(group.Id, group.uui_DefaultStyle);
            }
        }

        /// <summary>
        /// Gets all the geotechnical style groups.
        /// </summary>
        /// <returns>all geotechnical style groups.</returns>
        public IList<GeotechnicalStyleGroup> GetAllGeotechnicalStyleGroups()
        {
            // Filtered to the current config pack and sorted by Name ascending; the full export of
            // groups and GetAndInitialiseGeotechnicalStyleGroups both start from this list.
            DetachedCriteria criteria = DetachedCriteria.For<GeotechnicalStyleGroup>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .AddOrder(Order.Asc(ModelNames.GetPropertyName<GeotechnicalStyleGroup>(x => x.Name)));

            return ServiceLocator.Persistance.List<GeotechnicalStyleGroup>(criteria);
        }

        /// <summary>
        /// Gets the geotechnical style group with the given id.
        /// </summary>
        /// <param name="geotechnicalStyleGroupId">the id of the geotechnical style group.</param>
        /// <returns>the given geotechnical style group.</returns>
        public GeotechnicalStyleGroup GetGeotechnicalStyleGroup(Guid geotechnicalStyleGroupId)
        {
            // Loads by id under the entity name, with no config pack filter, unlike the lookup by
            // name.
            return ServiceLocator.Persistance.Load<GeotechnicalStyleGroup>("GeotechnicalStyleGroup", geotechnicalStyleGroupId);
        }

        /// <summary>
        /// Gets the geotechnical style group with the given name.
        /// </summary>
        /// <param name="geotechnicalStyleGroupName">the name of the geotechnical style group.</param>
        /// <returns>the given geotechnical style group.</returns>
        public GeotechnicalStyleGroup GetGeotechnicalStyleGroup(string geotechnicalStyleGroupName)
        {
            // Matches the exact Name within the current config pack.
            DetachedCriteria criteria = DetachedCriteria.For<GeotechnicalStyleGroup>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .Add(Restrictions.Eq(ModelNames.GetPropertyName<GeotechnicalStyleGroup>(x => x.Name), geotechnicalStyleGroupName));

            return ServiceLocator.Persistance.Load<GeotechnicalStyleGroup>(criteria);
        }

        /// <summary>
        /// Returns every style of the group, the default style included, ordered by Type. The
        /// diffing overload of SaveStyles uses this as the stored set to compare against.
        /// </summary>
        public IList<GeotechnicalStyle> GetGeotechnicalStyles(Guid geotechnicalStyleGroupId)
        {
            DetachedCriteria criteria = DetachedCriteria.For<GeotechnicalStyle>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .Add(Restrictions.Eq("uui_GeotechnicalStyleGroup", geotechnicalStyleGroupId))
                .AddOrder(Order.Asc("Type"));

            return ServiceLocator.Persistance.List<GeotechnicalStyle>(criteria);
        }

        /// <summary>
        /// Same query as the one-argument overload but leaves out the row whose id is
        /// defaultStyleId, giving the non-default styles that InitialiseGeotechnicalStyleGroups
        /// puts in Styles.
        /// </summary>
        public IList<GeotechnicalStyle> GetGeotechnicalStyles(Guid geotechnicalStyleGroupId, Guid defaultStyleId)
        {
            DetachedCriteria criteria = DetachedCriteria.For<GeotechnicalStyle>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .Add(Restrictions.Eq("uui_GeotechnicalStyleGroup", geotechnicalStyleGroupId))
                .Add(Restrictions.Not(Restrictions.IdEq(defaultStyleId)))
                .AddOrder(Order.Asc("Type"));

            return ServiceLocator.Persistance.List<GeotechnicalStyle>(criteria);
        }

        /// <summary>
        /// Loads by id without config pack filtering; InitialiseGeotechnicalStyleGroups uses it for
        /// a group's default style.
        /// </summary>
        public GeotechnicalStyle GetGeotechnicalStyle(Guid geotechnicalStyleId)
        {
            return ServiceLocator.Persistance.Load<GeotechnicalStyle>("GeotechnicalStyle", geotechnicalStyleId);
        }

        /// <summary>
        /// Removes the given geotechnical style groups.
        /// </summary>
        /// <param name="removedStyleGroupIds">the geotechnical style groups to remove.</param>
        public void RemoveStyleGroup(List<GeotechnicalStyleGroup> removedStyleGroupIds)
        {
            // Tags the passed groups with the current config pack before the editability checks.
            SetConfigPack(removedStyleGroupIds);

            try
            {
                // Groups failing IsEditable are skipped without error: their ids are not collected
                // and their styles stay. For each editable group, its styles, found by group id
                // within the config pack, are deleted before any group is deleted.
                List<Guid> groupIds = new List<Guid>();
                foreach (GeotechnicalStyleGroup group in removedStyleGroupIds)
                {
                    if (IsEditable(group))
                    {
                        groupIds.Add(group.Id);

                        DetachedCriteria cStyles = DetachedCriteria.For<GeotechnicalStyle>()
                            .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                            .Add(Restrictions.Eq(ModelNames.GetPropertyName<GeotechnicalStyle>(x => x.uui_GeotechnicalStyleGroup), group.Id));
                        IList<GeotechnicalStyle> styles = ServiceLocator.Persistance.List<GeotechnicalStyle>(cStyles);

                        if (styles != null && styles.Count > 0)
                        {
                            ServiceLocator.Persistance.Delete(styles.ToArray());
                        }
                    }
                }

                // The editable groups are reloaded by the collected ids within the current config
                // pack and deleted together in one call, instead of deleting the passed instances.
                DetachedCriteria cStyleGroups = DetachedCriteria.For<GeotechnicalStyleGroup>()
                    .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                    .Add(Restrictions.In(ModelNames.GetPropertyName<GeotechnicalStyleGroup>(x => x.Id), groupIds));
                IList<GeotechnicalStyleGroup> styleGroups = ServiceLocator.Persistance.List<GeotechnicalStyleGroup>(cStyleGroups);
                ServiceLocator.Persistance.Delete(styleGroups.ToArray());
            }
            catch (Exception ex)
            {
                // Any failure in the loop or the final delete, including one from IsEditable,
                // surfaces as FailedToDelete with the original exception inside.
                throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.FailedToDelete, "Error removing style group", ex);
            }
        }

        /// <summary>
        /// Saves the given geotechnical style group.
        /// </summary>
        /// <param name="styleGroup">the geotechnical style group to save.</param>
        /// <param name="newStyles">the new geotechnical styles.</param>
        public void SaveStyleGroup(GeotechnicalStyleGroup styleGroup, List<GeotechnicalStyle> newStyles)
        {
            // Both the group and the new styles are tagged, but the name check below validates
            // only the group.
            SetConfigPack(styleGroup);
            SetConfigPack(newStyles);
            if (IsNameValid(styleGroup))
            {
                try
                {
                    // Creation time is local DateTime.Now. The creator is left unchanged when
                    // there is no current user, whereas SaveHatch takes the user id as an
                    // argument.
                    styleGroup.CreatedOn = DateTime.Now;
                    if (ServiceLocator.Manager.Auth.HasCurrentUser)
                    {
                        styleGroup.uui_CreatedBy = ServiceLocator.Manager.Auth.CurrentUserId;
                    }

                    // The group is saved before its styles, so SaveStyles queries and assigns the
                    // group's Id after the save.
                    ServiceLocator.Persistance.Save(styleGroup);

                    // Goes through the diffing overload: passed styles already stored for the
                    // group count as updates, the rest as new, and stored styles missing from
                    // newStyles are deleted.
                    SaveStyles(styleGroup, newStyles);
                }
                catch (Exception ex)
                {
                    throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.FailedToInsert, "Error saving style group", ex);
                }
            }
            else
            {
                // A duplicate name is raised outside the try, so it arrives as NameExists and is
                // not wrapped.
                throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.NameExists,
                    string.Format("Geotechnical styles' group name '{0}' exists", styleGroup.Name));
            }
        }

        /// <summary>
        /// Replaces the given geotechnical style group.
        /// </summary>
        /// <param name="styleGroup">the geotechnical style group to save.</param>
        /// <param name="styles">the geotechnical styles.</param>
        public void ReplaceStyleGroup(GeotechnicalStyleGroup styleGroup, List<GeotechnicalStyle> styles)
        {
            // Takes the full intended style list and diffs it against the stored styles;
            // UpdateStyleGroup instead takes the three change lists explicitly.
            SetConfigPack(styleGroup);
            SetConfigPack(styles);
            if (IsNameValid(styleGroup))
            {
                try
                {
                    // The protected-group exception is thrown inside the try, so callers receive
                    // it as the inner exception of a FailedToInsert GeotechnicalStyleException.
                    if (IsEditable(styleGroup))
                    {
                        ServiceLocator.Persistance.Update(styleGroup);
                    }
                    else
                    {
                        throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.StyleGroupProtected, string.Format("Only geotechnical style groups which are not protected or created by the same user can be updated"));
                    }
                    // Runs only after the group update succeeded. Every stored style of the group,
                    // the default style included, that is not in styles is deleted; list
                    // membership uses the styles' Equals.
                    SaveStyles(styleGroup, styles);
                }
                catch (Exception ex)
                {
                    throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.FailedToInsert, "Error updating style group", ex);
                }
            }
            else
            {
                throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.NameExists,
                    string.Format("Geotechnical styles' group name '{0}' exists", styleGroup.Name));
            }
        }

        /// <summary>
        /// Updates the given geotechnical style group.
        /// </summary>
        /// <param name="styleGroup">the geotechnical style group to save.</param>
        /// <param name="newStyles">the new geotechnical styles.</param>
        /// <param name="updatedStyles">the updated geotechnical styles.</param>
        /// <param name="removedStyles">the removed geotechnical styles.</param>
        public void UpdateStyleGroup(GeotechnicalStyleGroup styleGroup,
            List<GeotechnicalStyle> newStyles, List<GeotechnicalStyle> updatedStyles, List<GeotechnicalStyle> removedStyles)
        {
            // All four lists are tagged, the styles about to be removed included, before the group
            // name check.
            SetConfigPack(styleGroup);
            SetConfigPack(newStyles);
            SetConfigPack(updatedStyles);
            SetConfigPack(removedStyles);

            if (IsNameValid(styleGroup))
            {
                try
                {
                    if (IsEditable(styleGroup))
                    {
                        ServiceLocator.Persistance.Update(styleGroup);
                    }
                    else
                    {
                        throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.StyleGroupProtected, string.Format("Only geotechnical style groups which are not protected or created by the same user can be updated"));
                    }

                    // The caller decides which styles are new, updated or removed; no comparison
                    // with stored rows is made here.
                    SaveStyles(styleGroup.Id, newStyles, updatedStyles, removedStyles);
                }
                catch (Exception ex)
                {
                    throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.FailedToInsert, "Error updating style group", ex);
                }
            }
            else
            {
                throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.NameExists,
                    string.Format("Geotechnical styles' group name '{0}' exists", styleGroup.Name));
            }
        }

        /// <summary>
        /// Returns all items that need to be exported as part of a style group export
        /// </summary>
        public Dictionary<Type, List<CPMEntity>> GetStyleGroupExportItems()
        {
            // Exports every group in the current config pack, sorted by Name.
            return GetExportItems(GetAllGeotechnicalStyleGroups().ToArray());
        }

        /// <summary>
        /// Returns all items that need to be exported as part of a style group export
        /// </summary>
        public Dictionary<Type, List<CPMEntity>> GetExportItems(params GeotechnicalStyleGroup[] groupsToExport)
        {
            // All five type keys are created up front, so consumers can index any of them even
            // when no group has such items.
            Dictionary<Type, List<CPMEntity>> exportItems = new Dictionary<Type, List<CPMEntity>>();
            exportItems.Add(typeof(GeotechnicalStyleGroup), new List<CPMEntity>());
            exportItems.Add(typeof(GeotechnicalStyle), new List<CPMEntity>());
            exportItems.Add(typeof(GeotechnicalStickStyle), new List<CPMEntity>());
            exportItems.Add(typeof(GeotechnicalStripStyle), new List<CPMEntity>());
            exportItems.Add(typeof(GeotechnicalPlanStripStyle), new List<CPMEntity>());

            IList<GeotechnicalStyleGroup> export = groupsToExport.ToList();
            // Reloads Styles and DefaultStyle from the database for each group, discarding
            // whatever the caller had set on them.
            InitialiseGeotechnicalStyleGroups(ref export);
            foreach (GeotechnicalStyleGroup group in export)
            {
                exportItems[typeof(GeotechnicalStyleGroup)].Add(group);
                exportItems[typeof(GeotechnicalStyle)].AddRange(group.Styles);
                // A working copy joins the non-default styles with the default so the stick and
                // strip styles of every style are collected. The default is added to the export
                // separately because Styles never contains it.
                List<GeotechnicalStyle> styles = new List<GeotechnicalStyle>(group.Styles);
                if (group.DefaultStyle != null)
                {
                    exportItems[typeof(GeotechnicalStyle)].Add(group.DefaultStyle);
                    styles.Add(group.DefaultStyle);
                }

                // Referenced stick and strip styles are loaded one query at a time and not
                // de-duplicated: if styles A and B both use the same stick style id, that stick
                // style is added twice.
                foreach (GeotechnicalStyle style in styles)
                {
                    if (style.StickStyle3d.HasValue)
                    {
                        GeotechnicalStickStyle stickStyle = GetStickStyle(style.StickStyle3d.Value);
                        exportItems[typeof(GeotechnicalStickStyle)].Add(stickStyle);
                    }
                    if (style.StripStyle2d.HasValue)
                    {
                        // GetStripStyle uses typeof(T).Name as the entity name, so this loads a
                        // GeotechnicalStripStyle entity while the plan variant below loads a
                        // GeotechnicalPlanStripStyle.
                        GeotechnicalStripStyle stripStyle = GetStripStyle<GeotechnicalStripStyle>(style.StripStyle2d.Value);
                        exportItems[typeof(GeotechnicalStripStyle)].Add(stripStyle);
                    }
                    if (style.PlanStripStyle2d.HasValue)
                    {
                        GeotechnicalPlanStripStyle stripStyle = GetStripStyle<GeotechnicalPlanStripStyle>(style.PlanStripStyle2d.Value);
                        exportItems[typeof(GeotechnicalPlanStripStyle)].Add(stripStyle);
                    }
                }
            }

            return exportItems;
        }
        #endregion

        #region Strip Style

        /// <summary>
        /// The generic constraints let one method serve both strip style types; the entity name
        /// passed to Load is the class name, for example GeotechnicalPlanStripStyle.
        /// </summary>
        public T GetStripStyle<T>(Guid id)
            where T : Entity, IGeotechnicalStyle, IGeotechnicalStripStyle, new()
        {
            return ServiceLocator.Persistance.Load<T>(typeof(T).Name, id);
        }

        public IList<T> GetStripStyles<T>()
            where T : Entity, IGeotechnicalStyle, IGeotechnicalStripStyle, new()
        {
            // Filtered to the current config pack and sorted by Name ascending.
            DetachedCriteria criteria = DetachedCriteria.For<T>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .AddOrder(Order.Asc(ModelNames.GetPropertyName<T>(x => x.Name)));

            return ServiceLocator.Persistance.List<T>(criteria);
        }

        /// <summary>
        /// Strip styles are tagged through the CPMEntity cast and persisted through the Entity
        /// cast. IsNameValid and IsEditable accept the strip style interface directly as an
        /// IGeotechnicalStyle.
        /// </summary>
        public void SaveStripStyle(IGeotechnicalStripStyle stripStyle)
        {
            SetConfigPack(stripStyle as CPMEntity);
            if (IsNameValid(stripStyle))
            {
                try
                {
                    // Stamps local creation time and, when there is a current user, the creator
                    // that IsEditable later compares against.
                    stripStyle.CreatedOn = DateTime.Now;
                    if (ServiceLocator.Manager.Auth.HasCurrentUser)
                    {
                        stripStyle.uui_CreatedBy = ServiceLocator.Manager.Auth.CurrentUserId;
                    }

                    ServiceLocator.Persistance.Save(stripStyle as Entity);
                }
                catch (Exception ex)
                {
                    throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.FailedToInsert, "Error saving Strip style", ex);
                }
            }
            else
            {
                // The message carries the runtime type name, which tells the two strip style kinds
                // apart.
                throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.NameExists,
                    string.Format("Geotechnical STRIP style component's name '{0}' exists ({1})", stripStyle.Name, stripStyle.GetType().Name));
            }
        }

        public void UpdateStripStyle(IGeotechnicalStripStyle stripStyle)
        {
            SetConfigPack(stripStyle as CPMEntity);
            if (IsNameValid(stripStyle))
            {
                try
                {
                    // A strip style that is protected and created by another user, or not yet
                    // stored, fails here. The StyleGroupProtected type is reused for strip styles
                    // and then wrapped as FailedToInsert by the catch below.
                    if (IsEditable(stripStyle))
                    {
                        ServiceLocator.Persistance.Update(stripStyle as Entity);
                    }
                    else
                    {
                        throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.StyleGroupProtected, string.Format("Only geotechnical strip styles which are not protected or created by the same user can be updated"));
                    }
                }
                catch (Exception ex)
                {
                    throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.FailedToInsert, "Error updating Strip style", ex);
                }
            }
            else
            {
                throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.NameExists,
                    string.Format("Geotechnical strip style component's group name '{0}' exists", stripStyle.Name));
            }
        }

        /// <summary>
        /// Deletes a single strip style only when IsEditable passes; a refusal is thrown inside the
        /// try and reaches callers wrapped as FailedToDelete. Styles that reference this strip
        /// style are not changed here.
        /// </summary>
        public void RemoveStripStyle(IGeotechnicalStripStyle stripStyle)
        {
            SetConfigPack(stripStyle as CPMEntity);
            try
            {
                if (IsEditable(stripStyle))
                {
                    ServiceLocator.Persistance.Delete(stripStyle as Entity);
                }
                else
                {
                    throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.StyleGroupProtected, string.Format("Only geotechnical strip styles which are not protected or created by the same user can be updated"));
                }
            }
            catch (Exception ex)
            {
                throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.FailedToDelete, "Error deleting strip style", ex);
            }

        }

        #endregion

        #region stick styles

        /// <summary>
        /// Loads by id under the entity name GeotechnicalStickStyle, without config pack filtering.
        /// </summary>
        public GeotechnicalStickStyle GetStickStyle(Guid id)
        {
            return ServiceLocator.Persistance.Load<GeotechnicalStickStyle>("GeotechnicalStickStyle", id);
        }

        public IList<GeotechnicalStickStyle> GetStickStyles()
        {
            // Filtered to the current config pack and sorted by Name ascending.
            DetachedCriteria criteria = DetachedCriteria.For<GeotechnicalStickStyle>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .AddOrder(Order.Asc(ModelNames.GetPropertyName<GeotechnicalStickStyle>(x => x.Name)));

            return ServiceLocator.Persistance.List<GeotechnicalStickStyle>(criteria);
        }

        /// <summary>
        /// Same flow as SaveStripStyle: tag with the config pack, check name uniqueness, stamp
        /// creation, save. A duplicate name is reported as NameExists outside the try.
        /// </summary>
        public void SaveStickStyle(GeotechnicalStickStyle stickStyle)
        {
            SetConfigPack(stickStyle);
            if (IsNameValid(stickStyle))
            {
                try
                {
                    stickStyle.CreatedOn = DateTime.Now;
                    if (ServiceLocator.Manager.Auth.HasCurrentUser)
                    {
                        stickStyle.uui_CreatedBy = ServiceLocator.Manager.Auth.CurrentUserId;
                    }

                    ServiceLocator.Persistance.Save(stickStyle);
                }
                catch (Exception ex)
                {
                    throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.FailedToInsert, "Error saving stick style", ex);
                }
            }
            else
            {
                throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.NameExists,
                    string.Format("Geotechnical STICK style component's name '{0}' exists", stickStyle.Name));
            }
        }

        /// <summary>
        /// Name check first, then IsEditable. Both failures raise GeotechnicalStyleException; the
        /// second is wrapped as FailedToInsert.
        /// </summary>
        public void UpdateStickStyle(GeotechnicalStickStyle stickStyle)
        {
            SetConfigPack(stickStyle);
            if (IsNameValid(stickStyle))
            {
                try
                {
                    if (IsEditable(stickStyle))
                    {
                        ServiceLocator.Persistance.Update(stickStyle);
                    }
                    else
                    {
                        throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.StyleGroupProtected, string.Format("Only geotechnical stick styles which are not protected or created by the same user can be updated"));
                    }
                }
                catch (Exception ex)
                {
                    throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.FailedToInsert, "Error updating stick style", ex);
                }
            }
            else
            {
                throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.NameExists,
                    string.Format("Geotechnical stick style component's group name '{0}' exists", stickStyle.Name));
            }
        }

        /// <summary>
        /// Removes one stick style after IsEditable passes; references to it from geotechnical
        /// styles are not cleared here.
        /// </summary>
        public void RemoveStickStyle(GeotechnicalStickStyle stickStyle)
        {
            SetConfigPack(stickStyle);
            try
            {
                if (IsEditable(stickStyle))
                {
                    ServiceLocator.Persistance.Delete(stickStyle);
                }
                else
                {
                    throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.StyleGroupProtected, string.Format("Only geotechnical stick styles which are not protected or created by the same user can be updated"));
                }
            }
            catch (Exception ex)
            {
                throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.FailedToDelete, "Error deleting stick style", ex);
            }
        }

        #endregion

        #region Hatch

        /// <summary>
        /// Gets all the geotechnical hatches.
        /// </summary>
        /// <returns>all geotechnical hatches.</returns>
        public IList<GeotechnicalHatch> GetAndInitialiseGeotechnicalHatches()
        {
            // Loads the filtered, name-ordered hatches and attaches each hatch's components, one
            // query per hatch.
            IList<GeotechnicalHatch> hatches = GetAllGeotechnicalHatches();
            InitialiseGeotechnicalHatches(ref hatches);
            return hatches;
        }

        /// <summary>
        /// Gets all the geotechnical hatches.
        /// </summary>
        /// <returns>all geotechnical hatches.</returns>
        public IList<GeotechnicalHatch> GetAllGeotechnicalHatches()
        {
            // Filtered to the current config pack and sorted by Name; GetHatchExportItems exports
            // this whole list.
            DetachedCriteria criteria = DetachedCriteria.For<GeotechnicalHatch>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .AddOrder(Order.Asc(ModelNames.GetPropertyName<GeotechnicalHatch>(x => x.Name)));

            return ServiceLocator.Persistance.List<GeotechnicalHatch>(criteria);
        }

        public IList<GeotechnicalHatch> GetGeotechnicalHatches(List<String> hatchNames)
        {
            // Names that differ only in case are dropped first, keeping the first spelling.
            // Example: ["Clay", "CLAY", "Sand"] becomes ["Clay", "Sand"], so the temporary table
            // holds each name once.
            IEnumerable<String> distinctHatchNames = hatchNames.Distinct(StringComparer.InvariantCultureIgnoreCase);

            // The temporary table, the join and the list all run on the same transaction against
            // the Main database. The using block disposes it after the result list has been built.
            using (var trans = new HBSQLTransaction(HBSQLTransaction.DBType.Main))
            {
                String tempTableName = ServiceLocator.DirectSQLManager.CreateTemporaryTable(distinctHatchNames, trans.Transaction);

                SQLCriteria criteria = SQLCriteria.For<GeotechnicalHatch>("h");
                criteria.Transaction = trans.Transaction;
                // The inner join on the temporary table's Value column keeps only hatches whose
                // Name matches a requested name. The config pack condition is then appended
                // against the same alias h.
                criteria.AddJoin("INNER JOIN [" + tempTableName + "] Temp ON Temp.[Value] = h.[" + ModelNames.GetPropertyName<GeotechnicalHatch>(x => x.Name) + "]");
                ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(GeotechnicalHatch), criteria, "h");
                criteria.AddOrder("h.[" + ModelNames.GetPropertyName<GeotechnicalHatch>(x => x.Name) + "]");

                return ServiceLocator.DirectSQLManager.List<GeotechnicalHatch>(criteria);
            }
        }

        /// <summary>
        /// Returns a non-generic list of the Name values of stored hatches in the current config
        /// pack that match any of the given names.
        /// </summary>
        public IList GetExistingGeotechnicalHatchNames(List<String> hatchNames)
        {
            DetachedCriteria criteria = DetachedCriteria.For<GeotechnicalHatch>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .Add(Restrictions.In(ModelNames.GetPropertyName<GeotechnicalHatch>(x => x.Name), hatchNames))
                .SetProjection(Projections.Property(ModelNames.GetPropertyName<GeotechnicalHatch>(x => x.Name)));

            return ServiceLocator.Persistance.List(criteria);
        }

        /// <summary>
        /// Replaces Components on every hatch with its stored components. It is public and is also
        /// used by GetAndInitialiseGeotechnicalHatches and the hatch export.
        /// </summary>
        public void InitialiseGeotechnicalHatches(ref IList<GeotechnicalHatch> hatches)
        {
            foreach (GeotechnicalHatch hatch in hatches)
            {
                hatch.Components = GetGeotechnicalHatchComponents(hatch.Id);
            }
        }

        /// <summary>
        /// Gets all the geotechnical hatch components for the given hatch.
        /// </summary>
        /// <param name="geotechnicalHatchId">the hatch id.</param>
        /// <returns>all the geotechnical hatch components.</returns>
        public IList<GeotechnicalHatchComponent> GetGeotechnicalHatchComponents(Guid geotechnicalHatchId)
        {
            // Components are filtered by parent hatch id and current config pack and sorted
            // ascending by their Order value.
            DetachedCriteria criteria = DetachedCriteria.For<GeotechnicalHatchComponent>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .Add(Restrictions.Eq(ModelNames.GetPropertyName<GeotechnicalHatchComponent>(x => x.uui_GeotechnicalHatch), geotechnicalHatchId))
                .AddOrder(Order.Asc(ModelNames.GetPropertyName<GeotechnicalHatchComponent>(x => x.Order)));

            return ServiceLocator.Persistance.List<GeotechnicalHatchComponent>(criteria);
        }

        /// <summary>
        /// Removes the given geotechnical hatches.
        /// </summary>
        /// <param name="removedHatchIds">the geotechnical hatches to remove.</param>
        public void RemoveHatch(List<GeotechnicalHatch> removedHatchIds)
        {
            // Follows the same flow as RemoveStyleGroup. Hatches failing IsEditable are skipped.
            // Each editable hatch's components are deleted first, then the editable hatches are
            // reloaded by id within the config pack and deleted together.
            SetConfigPack(removedHatchIds);
            try
            {
                List<Guid> hatchIds = new List<Guid>();
                foreach (GeotechnicalHatch hatch in removedHatchIds)
                {
                    if (IsEditable(hatch))
                    {
                        hatchIds.Add(hatch.Id);

                        DetachedCriteria componentsCriteria = DetachedCriteria.For<GeotechnicalHatchComponent>()
                            .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                            .Add(Restrictions.Eq(ModelNames.GetPropertyName<GeotechnicalHatchComponent>(x => x.uui_GeotechnicalHatch), hatch.Id));
                        IList<GeotechnicalHatchComponent> components = ServiceLocator.Persistance.List<GeotechnicalHatchComponent>(componentsCriteria);

                        if (components != null && components.Count > 0)
                        {
                            ServiceLocator.Persistance.Delete(components.ToArray());
                        }
                    }
                }

                DetachedCriteria hatchesCriteria = DetachedCriteria.For<GeotechnicalHatch>()
                            .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                            .Add(Restrictions.In(ModelNames.GetPropertyName<GeotechnicalHatch>(x => x.Id), hatchIds));
                IList<GeotechnicalHatch> hatches = ServiceLocator.Persistance.List<GeotechnicalHatch>(hatchesCriteria);
                ServiceLocator.Persistance.Delete(hatches.ToArray());
            }
            catch (Exception ex)
            {
                // The failure text from ex.ToString() becomes the message, and no inner exception
                // is attached here.
                throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.FailedToDelete, ex.ToString());
            }
        }

        /// <summary>
        /// Saves the given geotechnical hatch.
        /// </summary>
        /// <param name="hatch">the geotechnical hatch to save.</param>
        /// <param name="components">the geotechnical hatch's components.</param>
        /// <param name="currentUserId">The current user.</param>
        public void SaveHatch(GeotechnicalHatch hatch, IList<GeotechnicalHatchComponent> components, Guid? currentUserId)
        {
            // currentUserId is written as the creator exactly as given, null included, instead of
            // being read from the current user.
            SetConfigPack(hatch);
            SetConfigPack(components);
            if (IsNameValid(hatch))
            {
                try
                {
                    hatch.CreatedOn = DateTime.Now;
                    hatch.uui_CreatedBy = currentUserId;

                    ServiceLocator.Persistance.Save(hatch);
                    // Components are diffed against those stored for the hatch id. Passed
                    // components already stored count as updates, the others as new and get the
                    // hatch id, and stored components not in the list are deleted.
                    SaveHatchComponents(hatch.Id, components.ToList());
                }
                catch (Exception ex)
                {
                    throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.FailedToInsert, "Error saving Civil Hatch", ex);
                }
            }
            else
            {
                throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.NameExists,
                    string.Format("Geotechnical hatch name '{0}' exists", hatch.Name));
            }
        }

        /// <summary>
        /// Replaces the given geotechnical hatch.
        /// </summary>
        /// <param name="hatch">the geotechnical hatch to save.</param>
        /// <param name="components">the geotechnical hatch's components.</param>
        public void ReplaceHatch(GeotechnicalHatch hatch, List<GeotechnicalHatchComponent> components)
        {
            // Takes the complete intended component list; components stored for the hatch but
            // absent from it are deleted after the hatch update.
            SetConfigPack(hatch);
            SetConfigPack(components);
            if (IsNameValid(hatch))
            {
                try
                {
                    if (IsEditable(hatch))
                    {
                        ServiceLocator.Persistance.Update(hatch);
                    }
                    else
                    {
                        // Uses HatchProtected, where groups, strip and stick styles use
                        // StyleGroupProtected; the catch below still wraps it as FailedToInsert.
                        throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.HatchProtected, string.Format("Only geotechnical hatches which are not protected or created by the same user can be updated"));
                    }
                    SaveHatchComponents(hatch.Id, components);
                }
                catch (Exception ex)
                {
                    throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.FailedToInsert, "Error updating hatch", ex);
                }
            }
            else
            {
                throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.NameExists,
                    string.Format("Geotechnical hatch name '{0}' exists", hatch.Name));
            }
        }

        /// <summary>
        /// Updates the given geotechnical hatch.
        /// </summary>
        /// <param name="hatch">the geotechnical hatch to save.</param>
        /// <param name="newComponents">the new geotechnical hatch's components.</param>
        /// <param name="updatedComponents">the updated geotechnical hatch's components.</param>
        /// <param name="removedComponents">the removed geotechnical hatch's components.</param>
        public void UpdateHatch(GeotechnicalHatch hatch,
            List<GeotechnicalHatchComponent> newComponents, List<GeotechnicalHatchComponent> updatedComponents, List<GeotechnicalHatchComponent> removedComponents)
        {
            SetConfigPack(hatch);
            SetConfigPack(newComponents);
            SetConfigPack(updatedComponents);
            SetConfigPack(removedComponents);

            if (IsNameValid(hatch))
            {
                try
                {
                    if (IsEditable(hatch))
                    {
                        ServiceLocator.Persistance.Update(hatch);
                    }
                    else
                    {
                        throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.HatchProtected, string.Format("Only geotechnical hatches which are not protected or created by the same user can be updated"));
                    }

                    // The explicit lists are applied as given: removed first, then updated, then
                    // new ones with the hatch id as parent. Nothing is compared with stored rows.
                    SaveHatchComponents(hatch.Id, newComponents, updatedComponents, removedComponents);
                }
                catch (Exception ex)
                {
                    throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.FailedToInsert, "Error updating hatch", ex);
                }
            }
            else
            {
                throw new GeotechnicalStyleException(GeotechnicalStyleException.ErrorType.NameExists,
                    string.Format("Geotechnical hatch name '{0}' exists", hatch.Name));
            }
        }

        /// <summary>
        /// Generates a colour key for the import.
        /// Will go through all hatches and map to the most suitable colours
        /// </summary>
        /// <returns>a dictionary of hatches and their related colours</returns>
        public Dictionary<string, GeologyStyle> Get3DStickColours()
        {
            // Property names come from ModelNames and are used both as projected columns and as
            // their aliases, which the transformer below maps by name.
            string entityName = ModelNames.GetPropertyName<GeotechnicalHatch>(x => x.Name);
            string entityColour = ModelNames.GetPropertyName<GeotechnicalHatch>(x => x.Colour);
            string entityMaterial = ModelNames.GetPropertyName<GeotechnicalHatch>(x => x.Material);

            ProjectionList pl = Projections.ProjectionList();
            pl.Add(Projections.Property(entityName), entityName);
            pl.Add(Projections.Property(entityColour), entityColour);
            pl.Add(Projections.Property(entityMaterial), entityMaterial);

            //only choose those relevant to this config pack
            DetachedCriteria criteria = DetachedCriteria.For<GeotechnicalHatch>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .SetProjection(pl);

            // Maps each projected hatch alias to the GeologyStyle property it fills: Name to
            // Geology, Colour to Colour, Material to Material.
            Dictionary<String, String> alias = new Dictionary<string, string>();
            alias.Add(entityName, ModelNames.GetPropertyName<GeologyStyle>(x => x.Geology));
            alias.Add(entityColour, ModelNames.GetPropertyName<GeologyStyle>(x => x.Colour));
            alias.Add(entityMaterial, ModelNames.GetPropertyName<GeologyStyle>(x => x.Material));
            AliasResultTransformer<GeologyStyle> transform = new AliasResultTransformer<GeologyStyle>(alias);

            criteria.SetResultTransformer(transform);

            IList<GeologyStyle> list = ServiceLocator.Persistance.List<GeologyStyle>(criteria);
            // Keys compare without case, so hatches whose names differ only in case share one
            // entry, and the later row of the unordered result replaces the earlier. Example: rows
            // "Clay" then "CLAY" leave one entry holding the CLAY row.
            Dictionary<String, GeologyStyle> results = new Dictionary<string, GeologyStyle>(StringComparer.InvariantCultureIgnoreCase);
            if (list.Count > 0)
            {
                foreach (GeologyStyle geo in list)
                {
                    results[geo.Geology] = geo;
                }
            }
            return results;
        }

        /// <summary>
        /// Returns all items that need to be exported as part of a hatch export
        /// </summary>
        public Dictionary<Type, List<CPMEntity>> GetHatchExportItems()
        {
            // Exports every hatch in the current config pack together with all its components.
            return GetExportItems(GetAllGeotechnicalHatches().ToArray());
        }

        /// <summary>
        /// Returns all items that need to be exported as part of a hatch export
        /// </summary>
        public Dictionary<Type, List<CPMEntity>> GetExportItems(params GeotechnicalHatch[] hatchesToExport)
        {
            Dictionary<Type, List<CPMEntity>> exportItems = new Dictionary<Type, List<CPMEntity>>();
            // Both keys exist even when no hatches are passed, giving empty lists.
            exportItems.Add(typeof(GeotechnicalHatch), new List<CPMEntity>());
            exportItems.Add(typeof(GeotechnicalHatchComponent), new List<CPMEntity>());

            IList<GeotechnicalHatch> export = hatchesToExport.ToList();
            // Components are reloaded from the database here, replacing any the caller set on the
            // hatches.
            InitialiseGeotechnicalHatches(ref export);
            foreach (GeotechnicalHatch hatch in export)
            {
                exportItems[typeof(GeotechnicalHatch)].Add(hatch);
                exportItems[typeof(GeotechnicalHatchComponent)].AddRange(hatch.Components);
            }

            return exportItems;
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Tolerates a null collection and null items. Lists of any CPMEntity subtype, such as
        /// List&lt;GeotechnicalStyle&gt;, are accepted through IEnumerable covariance.
        /// </summary>
        private void SetConfigPack(IEnumerable<CPMEntity> cpmEntities)
        {
            if (cpmEntities != null)
            {
                foreach (CPMEntity cpmEntity in cpmEntities)
                {
                    SetConfigPack(cpmEntity);
                }
            }
        }

        /// <summary>
        /// Ties the entity to the current config pack and not to a project: uui_ConfigPack gets the
        /// current pack id and uui_Project is cleared.
        /// </summary>
        private void SetConfigPack(CPMEntity cpmEntity)
        {
            if (cpmEntity != null)
            {
                // disable the auto clearing of config pack
                cpmEntity.DisableConfigPackIdReset = true;

                cpmEntity.uui_ConfigPack = ServiceLocator.ConfigPackId.Value;
                cpmEntity.uui_Project = null;
            }
        }

        #region styles

        /// <summary>
        /// Removals run first, then updates, then inserts. Doing the deletes first clears old rows
        /// before the new ones are written. Only new styles get parentId set as their group.
        /// </summary>
        private void SaveStyles(Guid parentId, List<GeotechnicalStyle> newStyles, List<GeotechnicalStyle> updatedStyles, List<GeotechnicalStyle> removedStyles)
        {
            // Each batch is skipped when its list is null or empty, so callers may pass null for
            // any of the three lists.
            if (removedStyles != null && removedStyles.Count > 0)
            {
                ServiceLocator.Persistance.Delete(removedStyles.ToArray());
            }

            if (updatedStyles != null && updatedStyles.Count > 0)
            {
                ServiceLocator.Persistance.Update(updatedStyles.ToArray());
            }

            if (newStyles != null && newStyles.Count > 0)
            {
                foreach (GeotechnicalStyle style in newStyles)
                {
                    style.uui_GeotechnicalStyleGroup = parentId;
                }
                ServiceLocator.Persistance.Save(newStyles.ToArray());
            }
        }

        private void SaveStyles(GeotechnicalStyleGroup group, List<GeotechnicalStyle> styles)
        {
            // The stored set includes the default style because the overload without a
            // default-style exclusion is used.
            IList<GeotechnicalStyle> currentStyles = GetGeotechnicalStyles(group.Id);

            // Membership uses List.Contains and so the styles' Equals. Example: stored [A, B] and
            // passed [B, C] give new [C], updated [B] and removed [A].
            IEnumerable<GeotechnicalStyle> newStyles = styles.Where(s => !currentStyles.Contains(s));
            IEnumerable<GeotechnicalStyle> updatedStyles = styles.Where(s => currentStyles.Contains(s));
            IEnumerable<GeotechnicalStyle> removedStyles = currentStyles.Where(i => !styles.Contains(i));

            SaveStyles(group.Id, newStyles.ToList(), updatedStyles.ToList(), removedStyles.ToList());
        }

        #endregion

        #region hatches

        /// <summary>
        /// Same delete, update, insert order as the style version. Any list may be null or empty
        /// and is then skipped, and only inserted components get parentId as their hatch.
        /// </summary>
        private void SaveHatchComponents(Guid parentId, IList<GeotechnicalHatchComponent> newHatchComponents, IList<GeotechnicalHatchComponent> updatedHatchComponents, IList<GeotechnicalHatchComponent> removedHatchComponents)
        {
            if (removedHatchComponents != null && removedHatchComponents.Count > 0)
            {
                ServiceLocator.Persistance.Delete(removedHatchComponents.ToArray());
            }

            if (updatedHatchComponents != null && updatedHatchComponents.Count > 0)
            {
                ServiceLocator.Persistance.Update(updatedHatchComponents.ToArray());
            }

            if (newHatchComponents != null && newHatchComponents.Count > 0)
            {
                foreach (GeotechnicalHatchComponent comp in newHatchComponents)
                {
                    comp.uui_GeotechnicalHatch = parentId;
                }
                ServiceLocator.Persistance.Save(newHatchComponents.ToArray());
            }
        }

        private void SaveHatchComponents(Guid hatchId, List<GeotechnicalHatchComponent> hatches)
        {
            // Example: stored components [X, Y] and passed [Y, Z] give new [Z], updated [Y] and
            // removed [X]; membership uses the components' Equals.
            IList<GeotechnicalHatchComponent> currentHatches = GetGeotechnicalHatchComponents(hatchId);

            IEnumerable<GeotechnicalHatchComponent> newHatches = hatches.Where(s => !currentHatches.Contains(s));
            IEnumerable<GeotechnicalHatchComponent> updatedHatches = hatches.Where(s => currentHatches.Contains(s));
            IEnumerable<GeotechnicalHatchComponent> removedHatches = currentHatches.Where(i => !hatches.Contains(i));

            SaveHatchComponents(hatchId, newHatches.ToList(), updatedHatches.ToList(), removedHatches.ToList());
        }

        #endregion
        #endregion
    }
}
