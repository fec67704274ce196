/*
 * Converts data in both directions between the plugin interface's HBSIDataTable and HBSIDataRow
 * and the application's DynamicModel objects. Outbound, CreateDataTable builds one column per
 * property of an entity, and DynamicModelToDataRow adds one row per model, writing each picklist
 * as its Value text rather than its id. Inbound, HBSIDataRowToDynamicModel resolves each column
 * back to a property, turns picklist text back into an id and copies the row's plugin validation
 * errors onto the model. Column naming in PropertyDefinitionToDataColumn and FindColumn must
 * agree, or outbound rows report missing columns. Property and picklist lookups go through
 * ServiceLocator.CPM.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Plugin;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HoleBASESI.HBSIPluginInterface;


namespace Cydaria.HolebaseSI.Manager.Plugin
{
    public static class PluginDataTableFunctions
    {
        #region Conversion logic
        internal static void HBSIDataTableToDynamicModel(PluginDefinition pluginDefinition, HBSIDataTable dataCollection, IEnumerable<DynamicModel> dynamicModels)
        {
            foreach (HBSIDataRow row in dataCollection.Rows)
            {
                // First throws if no model has the row's Id, so every row must match one of the
                // supplied models.
                DynamicModel dynamicModel = dynamicModels.First(d => d.Id == row.Id);
                HBSIDataRowToDynamicModel(pluginDefinition, row, dynamicModel);
            }
        }

        internal static void HBSIDataRowToDynamicModel(PluginDefinition pluginDefinition, HBSIDataRow row, DynamicModel dynamicModel)
        {
            // The flag stays raised while properties are written and plugin errors are copied, and
            // is cleared at the end of the method.
            dynamicModel.IsPerformingPluginUpdate = true;

            foreach(DataColumn column in row.Table.Columns)
            {
                // The property is resolved from the row's table name plus the column name. An
                // unknown column records an error and is skipped, but the remaining columns are
                // still copied.
                PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(row.TableName, column.ColumnName);
                object objectValue = row[column];

                if (propertyDefinition == null)
                {
                    dynamicModel.ValidationErrors.Add(new ValidationError("Unrecognized header : " + row.TableName + "." + column.ColumnName, ValidationStatus.Error));
                    continue;
                }

                // A DBNull cell means the plugin cleared the value, so the model property becomes
                // null.
                if (objectValue == DBNull.Value)
                {
                    dynamicModel[propertyDefinition.PropertyName] = null;
                    continue;
                }

                // Picklist cells carry the text written by DynamicModelToDataRow. It is mapped
                // back to the picklist Id, and if no picklist matches, an error is added and the
                // property is left unchanged.
                if(propertyDefinition.Type == DataType.PickList && objectValue != null)
                {
                    PickList pickList = ServiceLocator.CPM.PickList.GetPickListFromValue(propertyDefinition, objectValue.ToString());

                    if(pickList == null)
                    {
                        dynamicModel.ValidationErrors.Add(new ValidationError("Invalid picklist value : " + objectValue + ", for header : " + propertyDefinition, ValidationStatus.Error));
                        continue;
                    }

                    dynamicModel[propertyDefinition.PropertyName] = pickList.Id;
                    continue;
                }

                // On object operands, != compares references, so an equal value held in a
                // different boxed object is still reassigned.
                if (dynamicModel[propertyDefinition.PropertyName] != objectValue)
                    dynamicModel[propertyDefinition.PropertyName] = objectValue;
            }

            // For Location models, when easting and longitude have both changed, longitude is
            // dropped from ChangedProperties; northing and latitude are handled the same way.
            if(dynamicModel.Type == ModelNames.Location.EntityName)
            {
                if (dynamicModel.ChangedProperties.Contains(ModelNames.Location.EASTING) && dynamicModel.ChangedProperties.Contains(ModelNames.Location.LONGITUDE_NUMERIC)) 
                    dynamicModel.ChangedProperties.Remove(ModelNames.Location.LONGITUDE_NUMERIC);
                if (dynamicModel.ChangedProperties.Contains(ModelNames.Location.NORTHING) && dynamicModel.ChangedProperties.Contains(ModelNames.Location.LATITUDE_NUMERIC))
                    dynamicModel.ChangedProperties.Remove(ModelNames.Location.LATITUDE_NUMERIC);
            }

            if (row.ValidationErrors.HasValidationErrors)
            {
                foreach (Cydaria.HoleBASESI.HBSIPluginInterface.Validation.ValidationError error in row.ValidationErrors)
                {
                    // Each plugin error becomes an Error with source Plugin, its message prefixed
                    // with the plugin's name.
                    ValidationError realValidationError = new ValidationError(error.Property, "Plugin : " + pluginDefinition.Name + " - " + error.Message, error.Value, ValidationStatus.Error, ValidationSource.Plugin);
                    dynamicModel.ValidationErrors.Add(realValidationError);
                }
            }

            dynamicModel.IsPerformingPluginUpdate = false;
        }

        /// <summary>
        /// The table is named after the entity and tagged with the session id. Columns follow the
        /// order of the entity's property definitions.
        /// </summary>
        internal static HBSIDataTable CreateDataTable(IEntityDefinition entityDefinition, Guid sessionId)
        {
            PropertyDefinition[] properties = ServiceLocator.CPM.Model.GetPropertiesForEntity(entityDefinition);

            HBSIDataTable dataTable = new HBSIDataTable(entityDefinition.EntityName, sessionId);

            foreach (PropertyDefinition definition in properties)
            {
                DataColumn column = PropertyDefinitionToDataColumn(definition);
                dataTable.Columns.Add(column);
            }

            return dataTable;
        }

        /// <summary>
        /// Properties are fetched once here and passed on, so each model's row does not repeat the
        /// lookup.
        /// </summary>
        internal static HBSIDataTable DynamicModelsToDataTable(EntityDefinition entityDefinition, IEnumerable<DynamicModel> dynamicModels, Guid session)
        {
            PropertyDefinition[] properties = ServiceLocator.CPM.Model.GetPropertiesForEntity(entityDefinition);

            HBSIDataTable dataTable = CreateDataTable(entityDefinition, session);

            foreach(DynamicModel dynamicModel in dynamicModels)
            {
                DynamicModelToDataRow(dataTable, dynamicModel, properties);
            }

            return dataTable;
        }

        internal static HBSIDataRow DynamicModelToDataRow(DynamicModel dynamicModel, Guid session)
        {
            // The model itself serves as the entity definition, and a new table is built for each
            // call, so the returned row is the only row in it.
            return DynamicModelToDataRow(CreateDataTable(dynamicModel, session), dynamicModel, null);
        }

        internal static HBSIDataRow DynamicModelToDataRow(HBSIDataTable dataTable, DynamicModel dynamicModel, PropertyDefinition[] properties = null)
        {
            if(properties == null)
                properties = ServiceLocator.CPM.Model.GetPropertiesForEntity(dynamicModel);

            // The row is keyed by the model's Id, which HBSIDataTableToDynamicModel later uses to
            // find the model again.
            HBSIDataRow row = dataTable.NewRow(dynamicModel.Id);
            dataTable.Rows.Add(row);

            // Properties of type Dynamic get no cell at all.
            foreach (PropertyDefinition property in properties.Where(p => p.Type != DataType.Dynamic ))
            {
                object value = null;

                if (property.Type == DataType.PickList)
                {
                    if (dynamicModel[property.PropertyName] != null)
                    {
                        // An id with no matching picklist leaves value null, which is written as
                        // DBNull.
                        PickList picklist = ServiceLocator.CPM.PickList.GetFromId(dynamicModel.Get<Guid>(property.PropertyName));

                        if (picklist != null)
                            value = picklist.Value;
                    }
                    else
                        value = null;
                }
                else
                {
                    value = dynamicModel[property.PropertyName];
                }

                DataColumn dataColumn = FindColumn(dataTable, property);

                // With no matching column, the error is recorded on the model and the cell keeps
                // its default.
                if (dataColumn == null)
                {
                    dynamicModel.ValidationErrors.Add(new ValidationError("Could not find column for property : " + property, ValidationStatus.Error, ValidationSource.Plugin));
                    continue;
                }
                        
                // Null is stored as DBNull, since DataRow cells represent missing values that way.
                if (value == null)
                    row[dataColumn] = DBNull.Value;
                else
                    row[dataColumn] = value;
            }

            return row;
        }

        private static DataColumn FindColumn(DataTable dataTable, PropertyDefinition property)
        {
            string propertyName = property.PropertyName;

            // Apart from properties whose CLR type is DynamicModel or Guid, the Id prefix is
            // removed from the name before the column is looked up.
            if(property.CLRType != typeof(DynamicModel) && property.CLRType != typeof(Guid))
                propertyName = ModelCPM.RemoveIdPrefixFromPropertyName(property.PropertyName);

            return dataTable.Columns[propertyName];                        
        }


        /// <summary>
        /// Picklists become string columns named without the Id prefix, Guid properties become Guid
        /// columns, and all others use the property's CLR type. The caption is the short display
        /// name.
        /// </summary>
        internal static DataColumn PropertyDefinitionToDataColumn(PropertyDefinition property)
        {
            string name = null;
            Type type = null;

            switch (property.Type)
            {
                case DataType.PickList:
                    name = ModelCPM.RemoveIdPrefixFromPropertyName(property.PropertyName);
                    type = typeof(string);
                    break;

                case DataType.Guid:
                    name = property.PropertyName;
                    type = typeof(Guid);
                    break;

                default:
                    name = property.PropertyName;
                    type = property.CLRType;
                    break;
            }

            DataColumn column = new DataColumn(name, type);
            column.Caption = property.DisplayNameShort;

            return column;
        }

        #endregion
    }
}
