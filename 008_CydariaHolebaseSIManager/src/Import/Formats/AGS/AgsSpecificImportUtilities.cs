/*
 * Adds entries to the project's configuration from the reference tables of an imported AGS-style
 * data set. PerformUnitProcessing adds a unit definition for each UNIT code that no existing unit
 * matches, and returns the pick lists this creates. PerformAbbreviationProcessing runs in three
 * passes. It first walks the mappings to find pick-list properties fed from headings listed in the
 * ABBR table, then gathers each heading's codes and descriptions, and finally inserts the codes
 * that are missing, creating a pick-list group where a property has none. PerformCodeProcessing
 * adds unseen CODE codes to the contaminant determinand pick list. All three work through
 * ServiceLocator.CPM, and a blank description becomes "Undefined".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.Import;

namespace Cydaria.HolebaseSI.Manager.Import.Formats.AGS
{
    /// <summary>
    /// Handles data set customization for data in the AGS format. 
    /// The Dataset post processors handle some specific modifications to datasets.
    /// </summary>
    public class AgsSpecificImportUtilities
    {
        /// <summary>
        /// The abbreviation table name
        /// </summary>
        private const string ABBR_TABLE_NAME = "ABBR";

        /// <summary>
        /// The abbreviation header code
        /// </summary>
        private const string ABBR_HDNG = "ABBR_HDNG";

        /// <summary>
        /// The abbreviation code code
        /// </summary>
        private const string ABBR_CODE = "ABBR_CODE";

        /// <summary>
        /// The abbreviation desc code
        /// </summary>
        private const string ABBR_DESC = "ABBR_DESC";

        /// <summary>
        /// The units unit code
        /// </summary>
        private const string UNIT_UNIT = "UNIT_UNIT";

        /// <summary>
        /// The units description code
        /// </summary>
        private const string UNIT_DESCRIPTION = "UNIT_DESC";

        /// <summary>
        /// The units table
        /// </summary>
        private const string UNIT_TABLE = "UNIT";

        /// <summary>
        /// The description undefined
        /// </summary>
        private const string DESCRIPTION_UNDEFINED = "Undefined";

        /// <summary>
        /// Performs the unit processing.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="data">The data.</param>
        public static List<PickList> PerformUnitProcessing(SourceFormat format, DataSet data)
        {
            if (data == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "data");
            }

            // Stays empty, and is returned as is, for any format other than AGS4, AGS31 or
            // KeyLogbook, or when the data set has no UNIT table.
            var addedPickLists = new List<PickList>();

            if (format == SourceFormat.AGS4 || format == SourceFormat.AGS31 || format == SourceFormat.KeyLogbook)
            {
                if (data.Tables.Contains(UNIT_TABLE))
                {
                    // ensure that the units group definition is loaded
                    ServiceLocator.CPM.Unit.GetUnitsGroupDefinition(ServiceLocator.Manager.Project.CurrentProjectID);

                    List<HolebaseSI.Model.ConfigurationPack.Units.UnitDefinition> existingUnits =
                        ServiceLocator.CPM.Unit.GetAllUnits();

                    // Starts with the value of every existing unit and grows as units are added,
                    // so a code repeated in the UNIT table is added only once.
                    HashSet<string> existingCodes = new HashSet<string>();
                    foreach (HolebaseSI.Model.ConfigurationPack.Units.UnitDefinition unit in existingUnits)
                    {
                        existingCodes.Add(unit.Value);
                    }

                    DataTable unitTable = data.Tables[UNIT_TABLE];

                    string code = null;
                    string meaning = null;
                    foreach (DataRow record in unitTable.Rows)
                    {
                        // The "as" cast yields null for a DBNull cell or any non-string cell
                        // value.
                        code = record[UNIT_UNIT] as string;
                        meaning = record[UNIT_DESCRIPTION] as string;

                        // This is the LINQ Contains overload with a comparer, so it scans the set
                        // case-insensitively rather than using the set's own case-sensitive
                        // lookup. Example: with "KPA" already present, a row with "kPa" is
                        // skipped, and "MPa" is added.
                        if (!existingCodes.Contains(code, StringComparer.OrdinalIgnoreCase))
                        {
                            if (string.IsNullOrWhiteSpace(meaning))
                            {
                                meaning = DESCRIPTION_UNDEFINED;
                            }

                            // The PickList returned for each new unit is collected for the caller,
                            // which is how the result lists exactly the units added by this call.
                            PickList addedPicklist = ServiceLocator.CPM.Unit.AddUnitDefinition(code, meaning);
                            addedPickLists.Add(addedPicklist);

                            // Recording the new code makes later rows with the same code in any
                            // letter case match the scan above and be skipped.
                            existingCodes.Add(code);
                        }
                    }
                }
            }

            return addedPickLists;
        }

        /// <summary>
        /// Performs the abbreviation processing.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="data">The abbreviations to add to the picklist.</param>
        /// <param name="mappings">The mappings.</param>
        public static void PerformAbbreviationProcessing(SourceFormat format, DataSet data, Mappings mappings)
        {
            // Unlike unit processing, KeyLogbook data is not handled here; only AGS4 and AGS31
            // reach the three passes.
            if (format == SourceFormat.AGS4 || format == SourceFormat.AGS31)
            {
                if (data.Tables.Contains(ABBR_TABLE_NAME))
                {
                    DataTable abbrTable = data.Tables[ABBR_TABLE_NAME];
                    // Holds the distinct headings named in ABBR. It uses the default
                    // case-sensitive comparison, so mapping sources must match a heading exactly
                    // to be picked up.
                    HashSet<string> abbreviationHeadersInSource = new HashSet<string>();

                    // obtain the list of headings used in the abbreviation table
                    object headerValue = null;
                    // Rows whose heading cell is DBNull are left out, so they never select a pick
                    // list.
                    foreach (object record in abbrTable.Rows)
                    {
                        if ((headerValue = ((DataRow) record)[ABBR_HDNG]) != DBNull.Value)
                        {
                            abbreviationHeadersInSource.Add(headerValue.ToString());
                        }
                    }

                    Dictionary<string, HashSet<string>> abbrevTablesToRowHeaders = new Dictionary<string, HashSet<string>>();
                    // Keyed by mapping table name, then output group name, then ABBR heading, with
                    // the destination pick-list property as the value. The next two passes iterate
                    // only what this first pass records.
                    Dictionary<string, Dictionary<string, Dictionary<string, PropertyDefinition>>> rowHeadersToPickLists =
                        new Dictionary<string, Dictionary<string, Dictionary<string, PropertyDefinition>>>();

                    EntityDefinition entityDefinition = null;
                    PropertyDefinition propertyDefinition = null;
                    foreach (string table in mappings.Tables.Keys)
                    {
                        foreach (OutputGroup g in mappings.Tables[table])
                        {
                            abbrevTablesToRowHeaders[g.Group] = new HashSet<string>();

                            entityDefinition = ServiceLocator.CPM.Model.GetEntity(g.Group);
                            // A group whose name resolves to no model entity contributes nothing,
                            // because its properties cannot be looked up.
                            if (entityDefinition == null)
                            {
                                continue;
                            }

                            foreach (OutputGroupRow row in g.Rows)
                            {
                                foreach (OutputGroupRowField rowField in row.Fields)
                                {
                                    // Created anew for each field, so it holds at most one heading
                                    // for that field.
                                    HashSet<string> abbrFieldsUsed = new HashSet<string>();
                                    // An Evaluate-mode field counts when its AbbreviationSource
                                    // names a heading found in ABBR. A Copy-mode field counts when
                                    // its Source is itself such a heading. Fields in any other
                                    // mode are ignored.
                                    if (rowField.Mode == OutputGroupRowField.MappingMode.Evaluate &&
                                        !string.IsNullOrWhiteSpace(rowField.AbbreviationSource))
                                    {
                                        if (abbreviationHeadersInSource.Contains(rowField.AbbreviationSource))
                                        {
                                            abbrFieldsUsed.Add(rowField.AbbreviationSource);
                                        }
                                    }
                                    else if (rowField.Mode == OutputGroupRowField.MappingMode.Copy &&
                                             abbreviationHeadersInSource.Contains(rowField.Source))
                                    {
                                        abbrFieldsUsed.Add(rowField.Source);
                                    }

                                    foreach (string field in abbrFieldsUsed)
                                    {
                                        abbrevTablesToRowHeaders[g.Group].Add(field);

                                        if (!rowHeadersToPickLists.ContainsKey(field) ||
                                            (rowHeadersToPickLists.ContainsKey(field) &&
                                             rowHeadersToPickLists[field] == null
                                            ))
                                        {
                                            // The field's destination is resolved as a property of
                                            // the group's entity. Only properties of pick-list
                                            // type are recorded, so codes never reach
                                            // non-pick-list properties.
                                            propertyDefinition = ServiceLocator.CPM.Model.GetProperty(entityDefinition,
                                                rowField.Destination);

                                            if (propertyDefinition != null &&
                                                propertyDefinition.Type == DataType.PickList)
                                            {
                                                // The nested dictionaries are created on first use
                                                // for each table and group.
                                                if (!rowHeadersToPickLists.ContainsKey(table))
                                                {
                                                    rowHeadersToPickLists[table] =
                                                        new Dictionary<string, Dictionary<string, PropertyDefinition>>();
                                                }

                                                if (!rowHeadersToPickLists[table].ContainsKey(g.Group))
                                                {
                                                    rowHeadersToPickLists[table][g.Group] =
                                                        new Dictionary<string, PropertyDefinition>();
                                                }

                                                // don't need to re-add
                                                if (!rowHeadersToPickLists[table][g.Group].ContainsKey(field))
                                                {
                                                    // Example: if fields in group G of table T both draw
                                                    // on heading H, the property of the first field is
                                                    // stored under [T][G][H], and the second field
                                                    // leaves it unchanged.
                                                    rowHeadersToPickLists[table][g.Group][field] = propertyDefinition;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }


                    // Has the same table, group and heading keys as the first pass's map, but the
                    // innermost dictionary maps each ABBR code to its description.
                    Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string>>>>
                        picklistsToAdd =
                            new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string>>>>();
                    string entry = null;
                    // Holds the upper-cased codes already taken for the current heading, so
                    // duplicates are found regardless of letter case.
                    HashSet<string> rowsAlreadyAdded = new HashSet<string>();
                    string deletedAbbrs = null;
                    string abbrvCodeUpper = null;

                    foreach (string dataTable in rowHeadersToPickLists.Keys)
                    {
                        foreach (string entityName in rowHeadersToPickLists[dataTable].Keys)
                        {
                            // The innermost key is the ABBR heading recorded in the first pass,
                            // despite the variable name, and it is used to filter the ABBR rows.
                            foreach (string propertyName in rowHeadersToPickLists[dataTable][entityName].Keys)
                            {
                                if (!picklistsToAdd.ContainsKey(dataTable))
                                {
                                    picklistsToAdd[dataTable] =
                                        new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
                                }

                                if (!picklistsToAdd[dataTable].ContainsKey(entityName))
                                {
                                    picklistsToAdd[dataTable][entityName] = new Dictionary<string, Dictionary<string, string>>();
                                }

                                // A fresh code dictionary and a cleared duplicate set are used for
                                // each heading, so the same code may appear under different
                                // headings.
                                picklistsToAdd[dataTable][entityName][propertyName] =
                                    new Dictionary<string, string>();
                                rowsAlreadyAdded.Clear();

                                // Builds a DataTable.Select filter. Doubling single quotes keeps a
                                // heading such as O'X a valid string literal ('O''X') instead of
                                // breaking the expression.
                                foreach (DataRow headerRow in abbrTable.Select(string.Format("{0} = '{1}'", ABBR_HDNG,
                                    propertyName.Replace("'", "''"))))
                                {
                                    // Rows with a DBNull or blank code carry nothing to insert and
                                    // are skipped.
                                    if (headerRow[ABBR_CODE] != DBNull.Value &&
                                        !string.IsNullOrWhiteSpace(headerRow[ABBR_CODE].ToString()))
                                    {
                                        if (headerRow[ABBR_DESC] != DBNull.Value &&
                                            !string.IsNullOrWhiteSpace(headerRow[ABBR_DESC].ToString()))
                                        {
                                            entry = headerRow[ABBR_DESC].ToString();
                                        }
                                        else
                                        {
                                            entry = DESCRIPTION_UNDEFINED;
                                        }

                                        deletedAbbrs = headerRow[ABBR_CODE].ToString();
                                        // ToUpper uses the current culture, and the code is not
                                        // trimmed here, so " CL" and "CL" count as different codes
                                        // at this stage.
                                        abbrvCodeUpper = deletedAbbrs.ToUpper();

                                        // Example: rows with codes "cl" and then "CL" under the
                                        // same heading store "cl" with its description. "CL" is
                                        // only logged, so the first row returned by Select wins.
                                        if (rowsAlreadyAdded.Contains(abbrvCodeUpper))
                                        {
                                            Log.Information("Found duplicate code {0} {1}", deletedAbbrs,
                                                abbrvCodeUpper);
                                            continue;
                                        }

                                        rowsAlreadyAdded.Add(abbrvCodeUpper);
                                        // The key keeps the code exactly as read, and trimming
                                        // happens only at insertion below.
                                        picklistsToAdd[dataTable][entityName][propertyName][deletedAbbrs] = entry;
                                    }
                                }
                            }

                            // The duplicate set is cleared per heading and again once the
                            // entity's headings are done.
                            rowsAlreadyAdded.Clear();
                        }
                    }

                    PropertyDefinition propertyDef = null;
                    bool codeExistsInPickList = false;
                    foreach (string table in rowHeadersToPickLists.Keys)
                    {
                        foreach (string entityName in rowHeadersToPickLists[table].Keys)
                        {
                            foreach (string propertyName in rowHeadersToPickLists[table][entityName].Keys)
                            {
                                propertyDef = rowHeadersToPickLists[table][entityName][propertyName];
                                PickListGroupDefinition picklistGroup = null;

                                // An existing pick-list group for the property is reused.
                                // Otherwise a group and a definition linking the property's entity
                                // and name to it are created.
                                if (ServiceLocator.CPM.PickList.ExistsFor(propertyDef))
                                {
                                    picklistGroup = ServiceLocator.CPM.PickList.GetGroupDefinition(propertyDef);
                                }
                                else
                                {
                                    // The new group is named from the property's short display
                                    // name and belongs to the current project.
                                    picklistGroup = new PickListGroupDefinition(
                                        "Auto added by importer for : " + propertyDef.DisplayNameShort,
                                        ServiceLocator.Manager.Project.CurrentProjectID);

                                    PickListDefinition plDef = new PickListDefinition(propertyDef.EntityName,
                                        propertyDef.PropertyName, picklistGroup);

                                    // Adding the pick list group and its definition
                                    ServiceLocator.CPM.PickList.AddPickListGroup(picklistGroup);
                                    // The group is added before the definition, which was built
                                    // with a reference to that group.
                                    ServiceLocator.CPM.PickList.AddPickListDefinition(plDef);
                                }

                                // Fetched once per property before any codes are inserted, so
                                // entries added in the loop below are not in this array.
                                PickList[] existingPicklists =
                                    ServiceLocator.CPM.PickList.GetPickListsForProperty(propertyDef);

                                foreach (string code in picklistsToAdd[table][entityName][propertyName].Keys)
                                {
                                    // The trimmed code is used for comparison and as the new
                                    // entry's value, while the description is still looked up by
                                    // the untrimmed key.
                                    string codeTrim = code.Trim();

                                    codeExistsInPickList = false;

                                    foreach (PickList existingPickList in existingPicklists)
                                    {
                                        // The comparison is culture-aware and case-insensitive, so
                                        // an existing "CL" blocks a new "cl".
                                        if (existingPickList.Value.Equals(codeTrim,
                                            StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            codeExistsInPickList = true;
                                            break;
                                        }
                                    }

                                    if (!codeExistsInPickList)
                                    {
                                        // Adding codes
                                        PickList newPickList = new PickList(codeTrim,
                                            picklistsToAdd[table][entityName][propertyName][code], picklistGroup,
                                            ServiceLocator.Manager.Project.CurrentProjectID);

                                        // last round, to avoid problems with invalid pick lists.
                                        ValidationErrors errorsInPickList =
                                            ServiceLocator.CPM.PickList.ValidatePickListForInsert(newPickList);

                                        // An entry that fails validation is only logged and
                                        // skipped. No exception is raised, and the remaining codes
                                        // are still processed.
                                        if (errorsInPickList.HasValidationErrors)
                                        {
                                            Log.ValidationError("Cannot add picklist", errorsInPickList);
                                        }
                                        else
                                        {
                                            ServiceLocator.CPM.PickList.AddPickList(newPickList);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Perform Code Processing
        /// Adds missing contaminant codes as picklists.
        /// </summary>
        /// <param name="format">Format to be processed</param>
        /// <param name="data">Dataset containing picklists that must be added.</param>
        public static void PerformCodeProcessing(SourceFormat format, DataSet data)
        {
            // Only AGS4 data carries the CODE processing; every other format returns at once with
            // no changes.
            if (format != SourceFormat.AGS4)
            {
                return;
            }

            // Find Chemical code property
            PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(ModelNames.Contaminants.EntityName, ModelNames.Contaminants.DETERMINAND);

            // If the model has no determinand property, nothing is added, even when a CODE table
            // is present.
            if (propertyDefinition != null)
            {
                // This check runs before the CODE table is looked for, so a non-pick-list
                // determinand property fails the import even for data without codes.
                if (propertyDefinition.Type != DataType.PickList)
                {
                    throw new ImportException(ImportException.Type.MalformedQueryResults, "Chemical Code is not a picklist");
                }

                // get picklist group definition
                PickListGroupDefinition picklistGroupDefinition = ServiceLocator.CPM.PickList.GetGroupDefinition(propertyDefinition);

                // Lower-cases every existing entry value so the lookup below, which lower-cases
                // the code the same way, ignores case. Example: an existing "PH" is stored as
                // "ph", so a code "pH" is skipped.
                HashSet<string> itemsToIgnore = new HashSet<string>(ServiceLocator.CPM.PickList.GetPickListsForProperty(propertyDefinition).Select(picklist => picklist.Value.ToLower()));

                object codeCell = null;
                string pickListCode = null;
                string pickListValue = null;

                // A data set without a CODE table has no codes to add; otherwise the table is
                // expected to hold CODE_CODE and CODE_DESC columns.
                if (!data.Tables.Contains("CODE"))
                {
                    return;
                }

                foreach (DataRow record in data.Tables["CODE"].Rows)
                {
                    // A row whose code cell is DBNull is skipped before any string conversion.
                    if ((codeCell = record["CODE_CODE"]) == DBNull.Value)
                    {
                        continue;
                    }

                    // Trimming before the blank check means a code of only spaces is skipped, and
                    // a padded code is stored without its spaces.
                    pickListCode = codeCell.ToString().Trim();

                    // ignore empty codes
                    if (string.IsNullOrWhiteSpace(pickListCode))
                    {
                        continue;
                    }
                    
                    // We perform case insensitive matching against the existing pick list entries.
                    bool exists = itemsToIgnore.Contains(pickListCode.ToLower());

                    if (!exists)
                    {
                        // A DBNull description converts to an empty string and so falls through to
                        // "Undefined" below.
                        pickListValue = record["CODE_DESC"].ToString();

                        if (string.IsNullOrWhiteSpace(pickListValue))
                        {
                            pickListValue = DESCRIPTION_UNDEFINED;
                        }

                        // Each new code is added to the determinand property's existing group as
                        // an entry of the current project.
                        ServiceLocator.CPM.PickList.AddPickList(new PickList(pickListCode, pickListValue, picklistGroupDefinition, ServiceLocator.Manager.Project.CurrentProjectID));
                    }
                }
            }
        }
    }
}
