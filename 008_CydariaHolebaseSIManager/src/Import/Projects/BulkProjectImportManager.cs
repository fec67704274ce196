/*
 * Converts a CSV DataSet into Project DynamicModels. GetProjectsFromFile builds an empty target
 * DataSet whose columns come from the Project entity's properties plus Easting, Northing and
 * ProjectViewModelID. It also builds Mappings that copy CSV columns named by each property's short
 * display name. MappingProcessor fills the target from the CSV, then StoreIntoModel turns each
 * target row into a DynamicModel, passing known properties through the import manager's value
 * converter. Import returns true without using its argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using PropertyDefinition = Cydaria.HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import;

namespace Cydaria.HolebaseSI.Manager.Import.Projects
{
	public class BulkProjectImportManager
	{
		public IList<DynamicModel> GetProjectsFromFile(DataSet csvDataSet)
		{
			// Only the first table is read, and it is renamed "Project", the name the input and
			// output groups in GetProjectMappings also use.
			csvDataSet.Tables[0].TableName = "Project";
			DataSet dataSet = CreateDataset();
			Mappings projectMappings = GetProjectMappings();
			MappingProcessor mappingProcessor = new MappingProcessor(projectMappings, csvDataSet, dataSet);
			// Process fills dataSet from csvDataSet through projectMappings, so it must run before
			// the target table is read below.
			mappingProcessor.Process();
			// The converter is built from the raw CSV data and the same mappings, not from the
			// mapped target.
			IModelValueConverter modelValueConverter = ServiceLocator.Manager.Import.GetModelValueConverter(csvDataSet, SourceFormat.CSV, projectMappings);
			return StoreIntoModel(dataSet.Tables["Project"], projectMappings, modelValueConverter);
		}

		public bool Import(IList<DynamicModel> projects) => true;

		/// <summary>
		/// Builds a property lookup for the table's entity, adds three extra definitions, then
		/// creates one DynamicModel per row with events suppressed while its fields are set.
		/// </summary>
		private IList<DynamicModel> StoreIntoModel(DataTable table, Mappings mappings, IModelValueConverter modelValueConverter)
		{
			// Each missing argument raises ImportException before any model is built; the table is
			// reported under the name "target".
			if (table == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "target");
			}
			if (mappings == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "mappings");
			}
			if (modelValueConverter == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "modelValueConverter");
			}
			Log.Debug("Mappings input count: ", mappings.Tables.Count);
			DynamicModel dynamicModel = null;
			Dictionary<string, Dictionary<string, PropertyDefinition>> propertyTablesByEntity = new Dictionary<string, Dictionary<string, PropertyDefinition>>();
			Dictionary<string, PropertyDefinition> propertyTable = new Dictionary<string, PropertyDefinition>();
			Dictionary<string, HashSet<string>> valueTypeMismatches = new Dictionary<string, HashSet<string>>();
			Dictionary<string, EntityDefinition> entityTable = new Dictionary<string, EntityDefinition>();
			HashSet<string> pickListFields = new HashSet<string>();
			propertyTable = new Dictionary<string, PropertyDefinition>();
			entityTable.Add(table.TableName, ServiceLocator.CPM.Model.GetEntity(table.TableName));
			pickListFields.Clear();
			// Properties are keyed by PropertyName, so Dictionary.Add throws if the model returns
			// two properties with the same name.
			foreach (PropertyDefinition propertyDefinition in ServiceLocator.CPM.Model.GetPropertiesForEntity(entityTable[table.TableName]))
			{
				propertyTable.Add(propertyDefinition.PropertyName, propertyDefinition);
				if (propertyDefinition.Type == DataType.PickList)
				{
					pickListFields.Add(propertyDefinition.PropertyName);
				}
			}
			// The three extra columns that CreateDataset adds have no model definition, so typed
			// ones are created here for StoreValue to convert against. Add throws if the model
			// already defines a property with one of these names.
			PropertyDefinition eastingProperty = PropertyDefinition.NewPropertyDecimal(entityTable[table.TableName], "Easting", 18, 9);
			PropertyDefinition northingProperty = PropertyDefinition.NewPropertyDecimal(entityTable[table.TableName], "Northing", 18, 9);
			PropertyDefinition viewModelIdProperty = PropertyDefinition.NewPropertyGuid(entityTable[table.TableName], "ProjectViewModelID");
			propertyTable.Add(eastingProperty.PropertyName, eastingProperty);
			propertyTable.Add(northingProperty.PropertyName, northingProperty);
			propertyTable.Add(viewModelIdProperty.PropertyName, viewModelIdProperty);
			// Pick-list fields are handed over with the whole table before any row is turned into
			// a model.
			ServiceLocator.Manager.Import.PopulatePickListFields(table, pickListFields);
			propertyTablesByEntity[table.TableName] = propertyTable;
			List<DynamicModel> models = new List<DynamicModel>();
			foreach (DataRow row in table.Rows)
			{
				dynamicModel = new DynamicModel("Project");
				_ = dynamicModel.Id;
				models.Add(dynamicModel);
				// Events stay off while this row's columns are written and are turned back on only
				// after the last column.
				dynamicModel.DisableEvents();
				dynamicModel.sysActionDesc = "Importer";
				foreach (DataColumn column in table.Columns)
				{
					object value = row[column.ColumnName];
					// A column with a definition goes through StoreValue, and null or DBNull
					// values are skipped, leaving the property unset. A column without a
					// definition is copied raw, DBNull included.
					if (propertyTable.ContainsKey(column.ColumnName))
					{
						if (value != null && value != DBNull.Value)
						{
							ServiceLocator.Manager.Import.StoreValue(propertyTable, column, value, dynamicModel, valueTypeMismatches, table.TableName, modelValueConverter);
						}
					}
					else
					{
						dynamicModel[column.ColumnName] = value;
					}
				}
				dynamicModel.EnableEvents();
			}
			return models;
		}

		private DataSet CreateDataset()
		{
			// Starts with a Guid OBJECT_ID column. DataColumn(name) defaults to string, so the
			// property columns and Easting and Northing are string columns, while
			// ProjectViewModelID is typed Guid.
			DataSet dataSet = new DataSet("Project");
			DataTable dataTable = new DataTable("Project");
			dataTable.Columns.Add("OBJECT_ID").DataType = typeof(Guid);
			dataSet.Tables.Add(dataTable);
			EntityDefinition entity = ServiceLocator.CPM.Model.GetEntity("Project");
			foreach (PropertyDefinition propertyDefinition in ServiceLocator.CPM.Model.GetPropertiesForEntity(entity))
			{
				// Only non-system properties whose CPMEntity form is active get a column.
				if (!propertyDefinition.IsSystemProperty && ((CPMEntity)propertyDefinition).IsActive)
				{
					dataTable.Columns.Add(new DataColumn(propertyDefinition.PropertyName));
				}
			}
			dataTable.Columns.Add(new DataColumn("Easting"));
			dataTable.Columns.Add(new DataColumn("Northing"));
			dataTable.Columns.Add(new DataColumn("ProjectViewModelID", typeof(Guid)));
			return dataSet;
		}

		/// <summary>
		/// One input group feeds one output group with duplicate prevention, holding a single row
		/// of copy fields.
		/// </summary>
		private Mappings GetProjectMappings()
		{
			InputGroup inputGroup = new InputGroup("Project");
			OutputGroup outputGroup = new OutputGroup("Project", preventDuplicates: true, inputGroup);
			List<InputGroup> inputs = new List<InputGroup>
			{
				inputGroup
			};
			inputGroup.OutputGroups.Add(outputGroup);
			List<OutputGroup> outputGroups = new List<OutputGroup>
			{
				outputGroup
			};
			Dictionary<string, List<OutputGroup>> outputGroupTable = new Dictionary<string, List<OutputGroup>>
			{
				{
					"Project",
					outputGroups
				}
			};
			Mappings mappings = new Mappings(inputs, outputGroupTable);
			EntityDefinition entity = ServiceLocator.CPM.Model.GetEntity("Project");
			PropertyDefinition[] propertiesForEntity = ServiceLocator.CPM.Model.GetPropertiesForEntity(entity);
			OutputGroupRow outputGroupRow = new OutputGroupRow(outputGroup);
			foreach (PropertyDefinition propertyDefinition in propertiesForEntity)
			{
				// The CSV header is matched by DisplayNameShort, and the destination is
				// PropertyName with every "uui_" removed. A property "uui_Client" with short name
				// "Client" gives source "Client" and destination "Client". Properties with a blank
				// short name are not mapped.
				if (((CPMEntity)propertyDefinition).IsActive && !string.IsNullOrWhiteSpace(propertyDefinition.DisplayNameShort))
				{
					OutputGroupRowField outputGroupRowField = new OutputGroupRowField(outputGroupRow);
					outputGroupRowField.Source = propertyDefinition.DisplayNameShort;
					outputGroupRowField.Destination = propertyDefinition.PropertyName.Replace("uui_", string.Empty);
					outputGroupRowField.Mode = OutputGroupRowField.MappingMode.Copy;
					outputGroupRow.Fields.Add(outputGroupRowField);
				}
			}
			// These three fields are copied under identical names, so the CSV must use exactly
			// these headers for them.
			OutputGroupRowField eastingField = new OutputGroupRowField(outputGroupRow)
			{
				Source = "Easting",
				Destination = "Easting",
				Mode = OutputGroupRowField.MappingMode.Copy
			};
			outputGroupRow.Fields.Add(eastingField);
			OutputGroupRowField northingField = new OutputGroupRowField(outputGroupRow)
			{
				Source = "Northing",
				Destination = "Northing",
				Mode = OutputGroupRowField.MappingMode.Copy
			};
			outputGroupRow.Fields.Add(northingField);
			OutputGroupRowField viewModelIdField = new OutputGroupRowField(outputGroupRow)
			{
				Source = "ProjectViewModelID",
				Destination = "ProjectViewModelID",
				Mode = OutputGroupRowField.MappingMode.Copy
			};
			outputGroupRow.Fields.Add(viewModelIdField);
			// The row is attached to the output group only after all its fields, including the
			// three extra ones, are added.
			outputGroup.Rows.Add(outputGroupRow);
			return mappings;
		}
	}
}
