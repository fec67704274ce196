/*
 * Turns property definitions into display metadata and into lists of selectable values, and builds
 * dynamic models that are either loaded or pre-filled with defaults. The overloads that take
 * interface definitions first resolve the concrete definition through ServiceLocator.CPM.Model and
 * then delegate. GetPropertyDefinitionDereferences picks a source of choices from the
 * system-property flag, the display type and the data type. The sources are audit users, audit
 * actions, trigger themes, Yes/No, distinct column values, rows of a referenced entity, and pick
 * lists. Each item is wrapped by the matching GetPropertyDefinitionDereference overload.
 * GetDynamicModel loads a model by id, or else seeds a new one from the project id, filter values
 * and evaluated default expressions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using Cydaria.HolebaseSI.Model.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Functions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Microsoft.SqlServer.Types;

namespace Cydaria.HolebaseSI.Manager.Model
{
    public partial class ModelManager: IDisposable
    {
        

        /// <summary>
        /// Returns false for view entities and for the Project and ConfigPack entities, which are
        /// matched by name. Every other entity returns true. The view check needs the full entity,
        /// so it is resolved from the model first.
        /// </summary>
        public bool IsDocumentAware(IEntityDefinition iEntityDefinition)
        {
            if (ServiceLocator.CPM.Model.GetEntity(iEntityDefinition).IsView)
            {
                return false;
            }

            if (iEntityDefinition.EntityName == "Project" || iEntityDefinition.EntityName == "ConfigPack")
            {
                return false;
            }

            return true;
        }

        public PropertyDefinitionMetadata GetPropertyDefinitionMetadata(IPropertyDefinition iPropertyDefinition)
        {
            return GetPropertyDefinitionMetadata(ServiceLocator.CPM.Model.GetProperty(iPropertyDefinition));
        }

        public PropertyDefinitionMetadata GetPropertyDefinitionMetadata(PropertyDefinition propertyDefinition)
        {
            // The fallback display name joins entity and property with an underscore: entity
            // "Borehole" and property "Depth" give "Borehole_Depth". A non-blank DisplayNameShort,
            // trimmed, replaces it.
            var name = (propertyDefinition.EntityName + "_" + propertyDefinition.PropertyName).Trim();
            if (!String.IsNullOrWhiteSpace(propertyDefinition.DisplayNameShort))
            {
                name = propertyDefinition.DisplayNameShort.Trim();
            }

            string alias = ServiceLocator.Manager.Model.GetAlias(propertyDefinition);

            Type type = GetType(propertyDefinition);
            string format;

            if (string.IsNullOrWhiteSpace(propertyDefinition.DisplayFormat))
            {
                format = "{0}";
            }
            else
            {
                // The doubled braces are escapes, so a DisplayFormat of "N2" becomes the composite
                // format "{0:N2}", ready for a later string.Format call. A blank DisplayFormat
                // gives the plain "{0}".
                format = string.Format("{{0:{0}}}", propertyDefinition.DisplayFormat);
            }

            // These are dynamic so that each case can store bounds of its own CLR type: DateTime,
            // decimal or int.
            dynamic maxValue = null;
            dynamic minValue = null;


            switch (propertyDefinition.Type)
            {
                case DataType.DateTime:
                    maxValue = DateTime.MaxValue;
                    // The lower bound is SqlDateTime.MinValue, which is later than
                    // DateTime.MinValue, so the minimum matches what a SQL Server datetime column
                    // can hold. The upper bound stays DateTime.MaxValue.
                    minValue = (DateTime)System.Data.SqlTypes.SqlDateTime.MinValue;
                    break;
                case DataType.Decimal:
                    maxValue = decimal.MaxValue;
                    minValue = decimal.MinValue;
                    break;
                case DataType.Integer:
                    maxValue = int.MaxValue;
                    minValue = int.MinValue;
                    break;
                // These types keep both bounds null. Any DataType not listed here throws
                // NotImplementedException, so a new enum member needs a case both here and in
                // GetType.
                case DataType.Boolean:
                case DataType.String:
                case DataType.Image:
                case DataType.Guid:
                case DataType.PickList:
                case DataType.BoreholeCADDefinition:
                case DataType.QuickList:
                case DataType.TimeSpan:
                case DataType.Geometry:
                    break;
                default:
                    throw new NotImplementedException();
            }

            UnitDefinition unitDefinition = null;
            UnitDefinition secondaryUnitDefinition = null;
            // Units are resolved only while a project is open; otherwise both unit definitions are
            // passed as null. The secondary unit is looked up only when the nullable
            // uui_SecondaryUnitDefinition has a value.
            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {
                unitDefinition = ServiceLocator.CPM.Unit.GetUnitDefinition(propertyDefinition);

                if (propertyDefinition.uui_SecondaryUnitDefinition != null)
                {
                    secondaryUnitDefinition = ServiceLocator.CPM.Unit.GetUnitDefinition(propertyDefinition.uui_SecondaryUnitDefinition.Value);
                }
            }


            return new PropertyDefinitionMetadata(
                propertyDefinition,
                name,
                alias,
                type,
                format,
                maxValue,
                minValue,
                unitDefinition,
                secondaryUnitDefinition);
        }

        /// <summary>
        /// Maps the stored DataType to the CLR type of its values. Guid, BoreholeCADDefinition and
        /// PickList all map to Guid because they hold ids. Image maps to byte[] and Geometry to
        /// SqlGeometry. Unlisted types throw.
        /// </summary>
        protected static Type GetType(PropertyDefinition propertyDefinition)
        {
            Type type = null;
            switch (propertyDefinition.Type)
            {
                case DataType.Boolean:
                    type = typeof(Boolean);
                    break;
                case DataType.DateTime:
                    type = typeof(DateTime);
                    break;
                case DataType.Decimal:
                    type = typeof(Decimal);
                    break;
                case DataType.Guid:
                case DataType.BoreholeCADDefinition:
                case DataType.PickList:
                    type = typeof(Guid);
                    break;
                case DataType.Integer:
                    type = typeof(int);
                    break;
                case DataType.String:
                    type = typeof(string);
                    break;
                case DataType.TimeSpan:
                    type = typeof(TimeSpan);
                    break;
                case DataType.Image:
                    type = typeof(byte[]);
                    break;
                case DataType.Geometry:
                    type = typeof(SqlGeometry);
                    break;
                default:
                    throw new NotImplementedException();
            }

            return type;
        }

        public PropertyDefinitionDereferences GetPropertyDefinitionDereferences(IPropertyDefinition iPropertyDefinition, FilterGroup filterGroup = null, object existingValue = null)
        {
            return GetPropertyDefinitionDereferences(ServiceLocator.CPM.Model.GetProperty(iPropertyDefinition), filterGroup, existingValue);
        }

        public PropertyDefinitionDereferences GetPropertyDefinitionDereferences(PropertyDefinition propertyDefinition, FilterGroup filterGroup = null, object existingValue = null)
        {
            // The list starts with an "Empty" entry so the user can choose "not set". The cast to
            // object picks the general overload, because a bare null would match several
            // reference-type overloads. The Boolean branch removes this entry.
            var propertyDefinitionDereferenceList = new List<PropertyDefinitionDereference> { GetPropertyDefinitionDereference((object)null) };

            // For the audit user column, the choices are the users who hold audit records on this
            // entity. Select with the method group resolves to the AuthUserBasicDetails overload.
            if (propertyDefinition.IsSystemProperty && propertyDefinition.PropertyName.Equals(ModelNames.Audit.SysUser))
            {
                var users = ServiceLocator.Manager.Auth.GetUsersWhoHaveAuditOnEntity(propertyDefinition);
                propertyDefinitionDereferenceList.AddRange(users.Select(GetPropertyDefinitionDereference));
            }
            else if (propertyDefinition.IsSystemProperty && propertyDefinition.PropertyName.Equals(ModelNames.Audit.SysAction))
            {
                // Only insert and update are offered here, although the SysAction converter also
                // handles delete and hardDelete.
                propertyDefinitionDereferenceList.AddRange(new[] { SysAction.insert, SysAction.update }.Select(GetPropertyDefinitionDereference));
            }
            else
            {
                SQLBuilder keyBuilder = null;
                // A key column with a caller filter gets a query for this property's values under
                // that filter. The query uses data criteria only, with pick lists treated as their
                // stored values. The branches below use it to limit the choices to values present
                // in the filtered data.
                if (propertyDefinition.IsKeyColumn && filterGroup != null)
                {
                    var searchDefinition = new SearchDefinition(propertyDefinition) { FilterGroup = filterGroup };
                    var criteria = new Criteria(searchDefinition)
                    {
                        IncludeDataCriteria = true,
                        IncludeGroupCount = false,
                        IncludeFilteredCountCriteria = false,
                        IncludeMainEntityId = false,
                        IncludeTotalCountCriteria = false,
                        TreatPickListAs = TreatPickListAs.Value
                    };
                    criteria.Projections.Add(new Projection(propertyDefinition));
                    keyBuilder = ServiceLocator.Manager.Model.Build(criteria).SQLBuilder;
                }

                // A Trigger display type takes precedence over the data type: the choices are the
                // trigger-set themes registered under the property name.
                switch (propertyDefinition.DisplayType)
                {
                    case DisplayType.Trigger:
                        var triggerSetThemes = ServiceLocator.CPM.TriggerSet.GetTriggerSetThemesForName(propertyDefinition.PropertyName);
                        propertyDefinitionDereferenceList.AddRange(triggerSetThemes.Select(GetPropertyDefinitionDereference));
                        break;
                    default:
                        switch (propertyDefinition.Type)
                        {
                            case DataType.Boolean:
                                // The "Empty" entry is dropped, so a Boolean property offers
                                // exactly two choices: Yes and No.
                                propertyDefinitionDereferenceList.Clear();
                                propertyDefinitionDereferenceList.Add(GetPropertyDefinitionDereference(true));
                                propertyDefinitionDereferenceList.Add(GetPropertyDefinitionDereference(false));
                                break;
                            case DataType.DateTime:
                            case DataType.Decimal:
                            case DataType.Integer:
                            case DataType.String:
                            case DataType.TimeSpan:
                                // Without a key query these free-valued types give a null list,
                                // and the method then returns null, meaning there is no fixed
                                // choice list. With a key query, the rows are ordered on the
                                // column, executed directly, and each row's first column becomes a
                                // choice.
                                if (keyBuilder == null)
                                {
                                    propertyDefinitionDereferenceList = null;
                                }
                                else
                                {
                                    var columnSQL = ServiceLocator.Manager.Model.GetColumnSQL(propertyDefinition);
                                    keyBuilder.AddOrder(new SQLProjection(propertyDefinition.PropertyName, columnSQL), true);
                                    var sc = (IEnumerable<object[]>)ServiceLocator.DirectSQLManager.List(keyBuilder.Build(true));

                                    propertyDefinitionDereferenceList.AddRange(sc.Select(r =>  GetPropertyDefinitionDereference(r[0])));
                                }
                                break;
                            case DataType.Guid:
                                // The referenced entity comes from NHibernateType. Its first key
                                // property supplies the display text and its Id supplies the
                                // stored value. An entity with no key properties would fail at the
                                // index.
                                var keyEntityDefinition = ServiceLocator.CPM.Model.GetEntity(propertyDefinition.NHibernateType);
                                var keyIdPropertyDefinition = ServiceLocator.CPM.Model.GetKeyPropertiesForEntity(keyEntityDefinition);
                                var idProperty = ServiceLocator.CPM.Model.GetProperty(keyEntityDefinition, "Id");
                                var keyPropertyDefinition = keyIdPropertyDefinition[0];

                                var searchDefinitionKey = new SearchDefinition(keyEntityDefinition);

                                var filterForExistingKeys = new FilterGroup { And = true };
                                // For MapCoordinateSystem, both the caller's filter and
                                // existingValue are ignored. Only the IsActive filter added below
                                // restricts its rows.
                                if (keyEntityDefinition.EntityName != typeof(MapCoordinateSystem).Name)
                                {
                                    if (filterGroup != null)
                                    {
                                        // The caller's filter group is nested as a child of the
                                        // key entity's search filter.
                                        searchDefinitionKey.FilterGroup.FilterGroups.Add(filterGroup);
                                    }

                                    // This Id filter goes into filterForExistingKeys. That group
                                    // is attached to the search only in the ConfigPack branch
                                    // below, where it is ANDed with IsActive = true.
                                    if (existingValue != null && existingValue.GetType() == typeof(Guid))
                                    {
                                        filterForExistingKeys.Filters.Add(new Filter(idProperty, Operator.Equals, existingValue));
                                    }
                                }
                                

                                if (keyEntityDefinition.EntityName == typeof(MapCoordinateSystem).Name)
                                {
                                    var isActiveProperty = ServiceLocator.CPM.Model.GetProperty(keyEntityDefinition, ModelNames.GetPropertyName<MapCoordinateSystem>(m => m.IsActive));
                                    filterForExistingKeys.Filters.Add(new Filter(isActiveProperty, Operator.Equals, true));
                                    searchDefinitionKey.FilterGroup.FilterGroups.Add(filterForExistingKeys);
                                }
                                else if (keyEntityDefinition.EntityName == typeof(ConfigPack).Name)
                                {
                                    var isActiveProperty = ServiceLocator.CPM.Model.GetProperty(keyEntityDefinition, ModelNames.GetPropertyName<ConfigPack>(m => m.IsActive));
                                    filterForExistingKeys.Filters.Add(new Filter(isActiveProperty, Operator.Equals, true));
                                    searchDefinitionKey.FilterGroup.FilterGroups.Add(filterForExistingKeys);
                                }

                                // The rows are ordered by the key property. The projections are
                                // aliased "Id" and "Name" so that each
                                // DynamicModelForPropertyDereference result exposes those two
                                // members to its converter.
                                searchDefinitionKey.Orderings.Add(new Ordering(keyPropertyDefinition, true));

                                var criteriaKey = new Criteria(searchDefinitionKey);
                                criteriaKey.Projections.Add(new Projection(idProperty, "Id"));
                                criteriaKey.Projections.Add(new Projection(keyPropertyDefinition, "Name"));

                                var criteriaResultKey = ServiceLocator.Manager.Model.Execute<DynamicModelForPropertyDereference>(criteriaKey);
                                propertyDefinitionDereferenceList.AddRange(criteriaResultKey.Results.Select(GetPropertyDefinitionDereference));
                                break;
                            case DataType.PickList:
                                PickList[] pickLists = null;


                                // Without a key query, every pick list configured for the property
                                // is offered. Otherwise only the pick lists whose Id occurs in the
                                // filtered column are offered, ordered by Value. The inner query's
                                // SQL is embedded as a subquery, so its parameters must be copied
                                // across for the placeholders to bind.
                                if (keyBuilder == null)
                                {
                                    pickLists = ServiceLocator.CPM.PickList.GetPickListsForProperty(propertyDefinition);
                                }
                                else
                                {
                                    var columnSQL = ServiceLocator.Manager.Model.GetColumnSQL(propertyDefinition);
                                    var inSql = keyBuilder.Build(true);
                                    var pickListCriteria = SQLCriteria.For<PickList>();
                                    pickListCriteria.Sql = "FROM CPM_PickList WHERE Id in ( SELECT " + columnSQL + " " + inSql.Sql + ") ORDER BY VALUE";
                                    pickListCriteria.AddParamaterRange(inSql.Parameters);
                                    pickLists = ServiceLocator.DirectSQLManager.List<PickList>(pickListCriteria).ToArray();
                                    
                                }

                                // The images are keyed by pick list id. When TryGetValue finds no
                                // entry it leaves data null, and that choice gets no image.
                                var pickListImages = ServiceLocator.Manager.Document.GetPickListImages(propertyDefinition);

                                foreach (var pickList in pickLists)
                                {
                                    byte[] data = null;
                                    pickListImages.TryGetValue(pickList.Id, out data);
                                    propertyDefinitionDereferenceList.Add(GetPropertyDefinitionDereference(pickList, data));
                                }
                                break;
                            // Image, Geometry, BoreholeCADDefinition, QuickList and any other type
                            // reach this branch and have no choice list, so the method returns
                            // null.
                            default:
                                propertyDefinitionDereferenceList = null;
                                break;
                        }
                        break;
                }
            }

            // Returning null rather than an empty wrapper lets callers tell "no fixed choices"
            // apart from a list. Even an empty-looking list still holds the "Empty" entry.
            return propertyDefinitionDereferenceList == null ? null : new PropertyDefinitionDereferences(propertyDefinitionDereferenceList);
        }

        /// <summary>
        /// Null becomes the "Empty" / "Not set or empty" entry. Any other object keeps itself as
        /// the value, uses its string form as the name, and has no description or image. For
        /// example, the decimal 12.5 becomes the name "12.5".
        /// </summary>
        public static PropertyDefinitionDereference GetPropertyDefinitionDereference(object @object)
        {
            if (@object == null)
            {
                return new PropertyDefinitionDereference(@object, "Empty", "Not set or empty", null);
            }

            return new PropertyDefinitionDereference(@object, string.Format("{0}", @object), null, null);
        }

        protected static PropertyDefinitionDereference GetPropertyDefinitionDereference(SysAction sysAction)
        {
            // The template is filled per action. For update the description becomes "The item has
            // been updated" and the name "Update". An unknown action throws.
            var description = "The item has been {0}";
            string name;

            switch (sysAction)
            {
                case SysAction.delete:
                    description = string.Format(description, "deleted");
                    name = "Delete";
                    break;
                case SysAction.hardDelete:
                    description = string.Format(description, "removed permanently");
                    name = "Hard Delete";
                    break;
                case SysAction.insert:
                    description = string.Format(description, "created and not yet modified");
                    name = "Insert";
                    break;
                case SysAction.update:
                    description = string.Format(description, "updated");
                    name = "Update";
                    break;
                default:
                    throw new NotImplementedException();
            }

            return new PropertyDefinitionDereference(sysAction, name, description, null);
        }

        protected static PropertyDefinitionDereference GetPropertyDefinitionDereference(AuthUserBasicDetails user)
        {
            // The stored value is the user's Id and the visible name is the Username. The
            // description joins Title, FirstName and Surname with single spaces, so a missing
            // title leaves a leading space.
            var value = user.Id;
            var name = user.Username;
            var description = string.Format("{0} {1} {2}", user.Title, user.FirstName, user.Surname);

            return new PropertyDefinitionDereference(value, name, description, null);
        }

        protected static PropertyDefinitionDereference GetPropertyDefinitionDereference(TriggerThemeDefinition triggerThemeDefinition)
        {
            // The theme Code is the value. At the return, the theme description is passed in the
            // name position and the code text in the description position.
            var value = triggerThemeDefinition.Code;
            var name = triggerThemeDefinition.Code.ToString();
            var description = triggerThemeDefinition.Description;

            // Draws a 64x64 icon: a transparent fill, then a circle 58 pixels wide placed at
            // offset 3, which leaves a 3-pixel margin on each side (3 + 58 + 3 = 64). The colour
            // string is parsed by ColorTranslator.FromHtml, so HTML forms such as "#FF8800" or
            // named colours are accepted.
            var iconImage = new Bitmap(64, 64);
            using (var graphics = Graphics.FromImage(iconImage))
            {
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                var brush = new SolidBrush(Color.Transparent);
                graphics.FillRectangle(brush, 0, 0, iconImage.Width, iconImage.Height);

                brush = new SolidBrush(ColorTranslator.FromHtml(triggerThemeDefinition.Colour));
                graphics.FillEllipse(brush, 3, 3, 58, 58);
            }

            return new PropertyDefinitionDereference(value, description, name, iconImage);
        }

        protected static PropertyDefinitionDereference GetPropertyDefinitionDereference(DynamicModelForPropertyDereference dynamicModelForPropertyDereference)
        {
            var value = dynamicModelForPropertyDereference.Id;
            // Name is projected as an object and may be null, so it is converted only when
            // present. The description simply repeats the name.
            var name = dynamicModelForPropertyDereference.Name == null ? null : dynamicModelForPropertyDereference.Name.ToString();
            var description = name;

            return new PropertyDefinitionDereference(value, name, description, null);
        }

        protected static PropertyDefinitionDereference GetPropertyDefinitionDereference(PickList pickList, byte[] imageData)
        {
            var value = pickList.Id;
            var name = pickList.Value;
            var description = pickList.Description;

            Image image = null;
            if (imageData != null)
            {
                // The MemoryStream is left open because GDI+ images created with Image.FromStream
                // need their stream for as long as the image is used.
                image = Image.FromStream(new MemoryStream(imageData));
            }

            return new PropertyDefinitionDereference(value, name, description, image);
        }

        /// <summary>
        /// A bool becomes a choice named and described as "Yes" or "No", and keeps the bool itself
        /// as its value.
        /// </summary>
        protected static PropertyDefinitionDereference GetPropertyDefinitionDereference(bool @bool)
        {
            var value = @bool;
            var name = @bool ? "Yes" : "No";
            var description = @bool ? "Yes" : "No";

            return new PropertyDefinitionDereference(value, name, description, null);
        }

        //This is used to prevent new data being created when the entire project is later, the authorisation will also prevent a these sorts of modifications
        public bool CanPerformEditAction()
        {
            // The result is true when no project is current, and false only when the concurrency
            // manager reports the current project as locked.
            var performAction = true;
            if ((ServiceLocator.Manager.Project.CurrentProjectID != null))
            {
                if (ServiceLocator.Manager.Concurrency.IsProjectLocked(ServiceLocator.Manager.Project.CurrentProjectID.Value))
                {
                    performAction = false;
                }
            }

            return performAction;
        }

        /// <summary>
        /// Binds the prefilters to the dyanmic model. This is recursive for when the filter groups have sub filter groups containing filters
        /// This logic does not support subscript or indexer values as there is no way to determine which should be used. 
        /// Within the filter group
        /// </summary>
        /// <param name="filterGroup"></param>
        /// <param name="dynamicModel"></param>
        protected static void AddDefaultValuesFromFilterGroup(FilterGroup filterGroup, DynamicModel dynamicModel)
        {
            // A null group contributes no defaults. This also ends the recursion for absent child
            // groups.
            if (filterGroup == null)
            {
                return;
            }

            foreach (var filter in filterGroup.Filters)
            {
                //explicit filter that matches exactly
                if ((filter.EntityName == dynamicModel.Type) && (filter.PropertyName != "Id"))
                {
                    dynamicModel[filter.PropertyName] = filter.Value;
                }
                //Maps to an id column that is pointing somewhere else - when you create an resource type, automatically add in the feature group type as it groups it
                else if (filter.PropertyName == "Id")
                {
                    //Match against the prefixed value too
                    var propertyNamePrefixed = ModelCPM.AddIdPrefixToPropertyName(filter.EntityName);
                    dynamicModel[propertyNamePrefixed] = filter.Value;
                }
            }

            // Child groups are visited after this group's own filters, depth first, so values
            // found in nested groups overwrite those set by their parents.
            foreach (var childFilterGroup in filterGroup.FilterGroups)
            {
                AddDefaultValuesFromFilterGroup(childFilterGroup, dynamicModel);
            }
        }

        public DynamicModel GetDynamicModel(IEntityViewDefinition iEntityViewDefinition, Guid? id, SearchDefinition searchDefinition = null)
        {
            DynamicModel dynamicModel = null;
            if (id.HasValue)
            {
                // A load is attempted only when an id is given. If no row is found the result is
                // null, and the model is then built as new below.
                dynamicModel = ServiceLocator.DirectSQLManager.Load((IEntityDefinition)iEntityViewDefinition, id.Value);
            }

            if (dynamicModel == null)
            {
                dynamicModel = new DynamicModel(((IEntityDefinition)iEntityViewDefinition).EntityName);
                // A new model is stamped with the current project id, which is null when no
                // project is open.
                dynamicModel.Set<Guid?>(ModelNames.PROJECT_ID_PROPERTY_NAME, ServiceLocator.Manager.Project.CurrentProjectID);

                if (searchDefinition != null)
                {
                    // PreFilterGroup is applied before FilterGroup, so a property set by both ends
                    // up with the FilterGroup value.
                    AddDefaultValuesFromFilterGroup(searchDefinition.PreFilterGroup, dynamicModel);
                    AddDefaultValuesFromFilterGroup(searchDefinition.FilterGroup, dynamicModel);
                }

                // Default expressions are evaluated only for new models, after the filter seeding,
                // and only for view properties with a non-blank DefaultValue. Each expression is
                // computed through CalculateField with a database function processor bound to the
                // property and the search definition.
                foreach (var propertyViewDefinition in iEntityViewDefinition.PropertyViewDefinitions)
                {
                    if (!string.IsNullOrWhiteSpace(propertyViewDefinition.DefaultValue))
                    {
                        var propertyDefinition = ServiceLocator.CPM.Model.GetProperty((IPropertyDefinition)propertyViewDefinition);
                        var functionProcessor = new DynamicModelDatabaseFunctionProcessor(propertyDefinition, searchDefinition);
                        ServiceLocator.Manager.Model.CalculateField(dynamicModel, propertyDefinition, null, propertyViewDefinition.DefaultValue, new AbstractFunctionProcessor[] { functionProcessor });
                    }
                }
            }

            return dynamicModel;
        }
    }
}
