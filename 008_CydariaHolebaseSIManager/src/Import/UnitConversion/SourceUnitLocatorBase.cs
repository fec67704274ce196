/*
 * Builds a reverse index from import mappings so that, given an output group and destination
 * field, the input group and source field feeding it can be found. Subclasses supply the unit
 * lookup against a DataSet. Only copy-mode fields in the first row of each output group are
 * indexed.
 */
using System.Collections.Generic;
using System.Data;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Import.Mapping;

namespace Cydaria.HolebaseSI.Manager.Import.UnitConversion
{
    public abstract class SourceUnitLocatorBase : ISourceUnitLocator
    {
        /// <summary>
        /// Subclasses locate the unit in sourceData for the field that inputDetails describes.
        /// </summary>
        public abstract string LocateUnit(DataSet sourceData, FieldInputDetails inputDetails);

        public Dictionary<string, Dictionary<string, FieldInputDetails>> GetReverseLookupTable(Mappings mappings)
        {
            var reverseDictionary = new Dictionary<string, Dictionary<string, FieldInputDetails>>();
            foreach (InputGroup input in mappings.InputGroups)
            {
                // For each group we are writing to
                foreach (OutputGroup output in input.OutputGroups)
                {
                    // Only one row in an import destination group
                    if (output.Rows.Count <= 0) continue;
                    foreach (OutputGroupRowField field in output.Rows[0].Fields)
                    {
                        // Only Copy-mode fields get an entry; fields in any other mode are left
                        // out of the table.
                        if (field.Mode != OutputGroupRowField.MappingMode.Copy) continue;
                        if (!reverseDictionary.ContainsKey(output.Group))
                            reverseDictionary[output.Group] = new Dictionary<string, FieldInputDetails>();

                        // A repeated destination is only logged, and the later mapping wins. For
                        // example, if inputs A then B both copy to field "Depth" of group G, then
                        // G["Depth"] points to B.
                        if (reverseDictionary[output.Group].ContainsKey(field.Destination))
                        {
                            Log.Information($"Duplicate destination for group. Ouput Group: {output.Group}, Field: {field.Destination}");
                        }
                        
                        reverseDictionary[output.Group][field.Destination] = new FieldInputDetails
                                                                             {
                                                                                 InputGroup = input.Group,
                                                                                 FieldSource = field.Source
                                                                             };
                    }
                }
            }
            
            // The outer key is the output group name and the inner key is the destination field.
            // The result is empty when no copy fields exist.
            return reverseDictionary;
        }
    }
}
