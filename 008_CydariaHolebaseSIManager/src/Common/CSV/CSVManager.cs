using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Model;

namespace Cydaria.HolebaseSI.Manager.Common.CSV
{
    /// <summary>
    /// Turns exported search results into comma-separated lines: the headers, one cell for a
    /// property of a result row, and the joining of the cells.
    /// </summary>
    public class CSVManager
    {
        private const string DELIMITER = ",";

        /// <summary>
        /// Joins the values with commas. A value holding a comma, a quote or a line break is put in
        /// quotes with its own quotes doubled; null gives an empty cell.
        /// </summary>
        public string Delimit(string[] values)
        {
            return string.Join(DELIMITER, values.Select(Escape));
        }

        /// <summary>
        /// The text of one cell. Delimit puts in quotes a value that needs them, so the value is
        /// kept as it is here and reads back unchanged.
        /// </summary>
        public string Quote(string value)
        {
            return value;
        }

        /// <summary>
        /// The property's short display name, or Entity_Property when it has none.
        /// </summary>
        public string GetHeader(PropertyDefinition propertyDefinition)
        {
            return ServiceLocator.Manager.Model.GetPropertyDefinitionMetadata(propertyDefinition).Title;
        }

        public string GetGridHeader(GridColumnDefinition gridColumnDefinition)
        {
            return gridColumnDefinition.Header;
        }

        public string GetDatum(IGridDefinition iGridDefinition, GridColumnDefinition gridColumnDefinition, string[] aliases, object[] result,
            Dictionary<PropertyDefinition, PropertyDefinitionDereferences> dereferenceTable, Dictionary<PropertyDefinition, PropertyDefinitionMetadata> metadataTable)
        {
            return GetDatum(ServiceLocator.CPM.Model.GetProperty(gridColumnDefinition), aliases, result, dereferenceTable, metadataTable);
        }

        public string GetDatum(EntityDefinition entityDefinition, PropertyDefinition propertyDefinition, string[] aliases, object[] result,
            Dictionary<PropertyDefinition, PropertyDefinitionDereferences> dereferenceTable, Dictionary<PropertyDefinition, PropertyDefinitionMetadata> metadataTable)
        {
            return GetDatum(propertyDefinition, aliases, result, dereferenceTable, metadataTable);
        }

        /// <summary>
        /// Finds the property's column by its alias. A value with a dereference (pick list entry,
        /// user, yes/no) is written as that entry's text, any other value through the property's
        /// display format. The tables keep each property's metadata and dereferences for the rows
        /// that follow.
        /// </summary>
        private string GetDatum(PropertyDefinition propertyDefinition, string[] aliases, object[] result,
            Dictionary<PropertyDefinition, PropertyDefinitionDereferences> dereferenceTable, Dictionary<PropertyDefinition, PropertyDefinitionMetadata> metadataTable)
        {
            PropertyDefinitionMetadata metadata;
            if (!metadataTable.TryGetValue(propertyDefinition, out metadata))
            {
                metadataTable[propertyDefinition] = metadata = ServiceLocator.Manager.Model.GetPropertyDefinitionMetadata(propertyDefinition);
            }

            int index = Array.IndexOf(aliases, metadata.Alias);
            object value = index < 0 ? null : result[index];
            if (value == null || value is DBNull)
            {
                return string.Empty;
            }

            PropertyDefinitionDereferences dereferences;
            if (!dereferenceTable.TryGetValue(propertyDefinition, out dereferences))
            {
                dereferenceTable[propertyDefinition] = dereferences = ServiceLocator.Manager.Model.GetPropertyDefinitionDereferences(propertyDefinition);
            }

            PropertyDefinitionDereference dereference = dereferences?[value];
            return dereference != null ? dereference.Value : string.Format(metadata.DisplayFormat, value);
        }

        private static string Escape(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
            {
                return value;
            }

            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
