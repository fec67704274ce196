/*
 * Converts an AGS3 data set into an AGS4 ProjectSubmission and saves it to a file. ConvertToAgs4
 * first loads the mapping, lookup and abbreviation rules. It then seeds the new submission with
 * user-defined dictionary entries and the input's unit records. Next it walks the rows of each
 * mapped input table through the output-group rules, filling output rows, unit records and
 * abbreviations as it goes. Afterwards it renames or copies abbreviations, patches CBRT moisture
 * content, BKFL dates and the TRAN version from the input, drops dictionary rows for empty user
 * groups and writes the file. It returns the not-null violation messages, grouped by input table
 * and output group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Cydaria.AGS.dictionary;
using Cydaria.AGS.Conversion.Lookup;

namespace Cydaria.AGS.Conversion
{
    /// <summary>
    /// Static entry point. Apart from the cached TYPE ordinal, all conversion state lives in locals
    /// of a ConvertToAgs4 call, so separate calls do not share auto-numbers, unit merges or column
    /// ordinals.
    /// </summary>
    public static class Converter
    {
        private const string TABLE_CBRG = "CBRG";
        private const string TABLE_CBRT = "CBRT";
        private const string FIELD_CBRG_IMC = "CBRG_IMC";
        private const string FIELD_HOLE_ID = "HOLE_ID";
        private const string FIELD_SAMP_TOP = "SAMP_TOP";
        private const string FIELD_SAMP_REF = "SAMP_REF";
        private const string FIELD_SAMP_TYPE = "SAMP_TYPE";
        private const string FIELD_SPEC_REF = "SPEC_REF";
        private const string FIELD_SPEC_DPTH = "SPEC_DPTH";
        /// <summary>
        /// Filter template for DataTable.Select that matches one specimen by six key fields:
        /// placeholders 0 to 5 are HOLE_ID, SAMP_TOP, SAMP_REF, SAMP_TYPE, SPEC_REF and SPEC_DPTH.
        /// The callers pass every value through EscapeFilterValue before formatting.
        /// </summary>
        private const string QUERY_HOLE_SAMP_SPEC = "HOLE_ID = '{0}' AND SAMP_TOP = '{1}' AND SAMP_REF = '{2}' AND SAMP_TYPE = '{3}' AND SPEC_REF = '{4}' AND SPEC_DPTH = '{5}'";
        private const string FIELD_CBRT_IMC = "CBRT_IMC";
        private const string TABLE_TRIG = "TRIG";
        private const string FIELD_LOCA_ID = "LOCA_ID";
        /// <summary>
        /// Joins the six key parts into one dictionary key in TransferInitialMoistureContentValues.
        /// For example, BH1, 1.00, S1, B, 1 and 1.10 become BH1:D1.00:DS1:DB:D1:D1.10.
        /// </summary>
        private const string KEY_ELEMENT_DELIMITER = ":D";
        private const string REGISTRY_KEYAGS_DEFAULTS = @"SOFTWARE\Cydaria\KeyAGS4\Defaults";
        private const string REGISTRY_DICTIONARYDATAFILE = "DictionaryDataFile";
        private const string REGISTRY_NOKEY = "nokey";

        /// <summary>
        /// True when the table has no such column, or when the row's value is null or prints as an
        /// empty string. DBNull prints as empty, so an unset cell counts as unavailable. A missing
        /// column short-circuits before the row is indexed, so an absent column never raises an
        /// exception here.
        /// </summary>
        private static bool IsPropertyNotAvailable(DataTable inputTableToCheck, string property, DataRow rowToCheck)
        {
            return (!inputTableToCheck.Columns.Contains(property)
                || inputTableToCheck.Columns.Contains(property) && (rowToCheck[property] == null || rowToCheck[property].ToString().Length == 0));
        }

        /// <summary>
        /// Prepares a value for a single-quoted literal in a DataTable filter by doubling each
        /// apostrophe, so a'b becomes a''b. Null yields an empty string, and DBNull also becomes
        /// empty through ToString.
        /// </summary>
        private static string EscapeFilterValue(object value)
        {
            if (value == null)
                return string.Empty;

            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Convert from AGS3 mapping rule outputs to version 4 output datatables
        /// </summary>
        /// <param name="datastore"></param>
        /// <param name="outputFilepath"></param>
        /// <returns>A mapping of table names to the headers not found when converting datastore</returns>
        public static Dictionary<string, Dictionary<string, List<string>>> ConvertToAgs4(DataSet datastore, string outputFilepath)
        {
            // Same conversion with no progress callback and no list for unresolved lookups; the
            // full overload checks both for null before using them.
            return ConvertToAgs4(datastore, outputFilepath, null,null);
        }

        /// <summary>
        /// Looks for the user dictionary data file at a fixed relative path under the machine-wide
        /// application data folder. Returns null when the file is absent, which
        /// TransferUserDictionary treats as having no user-defined entries.
        /// </summary>
        public static string GetDictionaryPath()
        {
            var dictDataFilepath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"Cydaria\KeyAGS4\Dict.data");
            if (System.IO.File.Exists(dictDataFilepath))
            {
                return dictDataFilepath;
            }

            return null;
        }

        /// <summary>
        /// Copies user-defined AGS4 groups and headings from the dictionary file into the new
        /// submission as DICT rows, UNITS_STORE and TYPES_STORE rows, new group tables and string
        /// heading columns. Returns every group name touched by a group or a heading, so
        /// ConvertToAgs4 can later drop DICT rows for those groups that end up without data.
        /// </summary>
        private static Dictionary<string, string> TransferUserDictionary(ProjectSubmission versionFour)
        {
            if (versionFour == null)
                throw new ArgumentNullException("versionFour");

            string dictionaryFilepath = GetDictionaryPath();

            Dictionary<string, string> groupCollection = new Dictionary<string, string>();
            // With no dictionary file nothing is transferred, and the empty map makes the final
            // empty-group cleanup in ConvertToAgs4 do nothing.
            if (dictionaryFilepath == null)
                return groupCollection;

            Dict dictionary = new Dict();
            dictionary.LoadDictionary(dictionaryFilepath);

            // Filter all contains version 4.0 AND UDF fields only
            DataRow[] udfGroups = dictionary.DataSet.Tables["GROUPS"].Select("VERS LIKE '%(4.0)%' AND UDF = '1'");
            // Headings are filtered the same way, but a heading's GRPN may name a standard group
            // as well as a user group.
            DataRow[] udfHeadings = dictionary.DataSet.Tables["HEADERS"].Select("VERS LIKE '%(4.0)%' AND UDF = '1'");

            // Datastore references
            DataTableCollection tables = versionFour.Data.Tables;
            DataTable v4Dict = versionFour.Data.Tables["DICT"];
            DataTable v4UnitsStore = versionFour.Data.Tables["UNITS_STORE"];
            DataTable v4TypesStore = versionFour.Data.Tables["TYPES_STORE"];

            // DICT references
            DataRow newDictionaryRow = null;
            string dictGrp = null;
            DataTable inputTable = null;

            // Every GROUP row is appended before any HEADING row, so DICT lists all user groups
            // first and then all user headings, each in dictionary order.
            foreach (DataRow udfGroup in udfGroups)
            {
                newDictionaryRow = v4Dict.NewRow();
                newDictionaryRow["DICT_TYPE"] = "GROUP";
                dictGrp = udfGroup["NAME"].ToString();
                newDictionaryRow["DICT_GRP"] = dictGrp;
                // The map serves as a set; this check keeps a group listed twice in the dictionary
                // from throwing on Add.
                if (!groupCollection.ContainsKey(dictGrp))
                {
                    groupCollection.Add(dictGrp, dictGrp);
                }

                newDictionaryRow["DICT_HDNG"] = string.Empty;
                newDictionaryRow["DICT_STAT"] = string.Empty;
                newDictionaryRow["DICT_DTYP"] = string.Empty;
                newDictionaryRow["DICT_DESC"] = udfGroup["CONT"];
                newDictionaryRow["DICT_UNIT"] = string.Empty;
                newDictionaryRow["DICT_EXMP"] = string.Empty;
                newDictionaryRow["DICT_PGRP"] = udfGroup["PARE"];
                newDictionaryRow["DICT_REM"] = string.Empty;
                newDictionaryRow["FILE_FSET"] = string.Empty;
                v4Dict.Rows.Add(newDictionaryRow);

                // Add the table in now so that the user defined groups are ordered correctly within the Dict table
                tables.Add(udfGroup["NAME"].ToString());
            }

            string v4UdfHeading = null;
            foreach (DataRow udfHeading in udfHeadings)
            {
                newDictionaryRow = v4Dict.NewRow();
                newDictionaryRow["DICT_TYPE"] = "HEADING";
                dictGrp = udfHeading["GRPN"].ToString();
                newDictionaryRow["DICT_GRP"] = dictGrp;
                // A heading's group is recorded even when it is a standard group, so a standard
                // group that carries user headings also takes part in the empty-group cleanup at
                // the end of ConvertToAgs4.
                if (!groupCollection.ContainsKey(dictGrp))
                {
                    groupCollection.Add(dictGrp, dictGrp);
                }

                v4UdfHeading = udfHeading["HEAD"].ToString();
                newDictionaryRow["DICT_HDNG"] = v4UdfHeading;
                newDictionaryRow["DICT_STAT"] = udfHeading["STAT"];
                newDictionaryRow["DICT_DTYP"] = udfHeading["TYPE"];
                newDictionaryRow["DICT_DESC"] = udfHeading["DESC"];
                newDictionaryRow["DICT_UNIT"] = udfHeading["UNIT"];
                newDictionaryRow["DICT_EXMP"] = udfHeading["EXMP"];
                newDictionaryRow["DICT_PGRP"] = string.Empty;
                newDictionaryRow["DICT_REM"] = string.Empty;
                newDictionaryRow["FILE_FSET"] = string.Empty;
                v4Dict.Rows.Add(newDictionaryRow);

                // Unit and type entries are added only when the store has no row for this heading
                // yet, so the first definition of a heading wins.
                if (v4UnitsStore.Select(string.Format("FIELD_NAME = '{0}'", v4UdfHeading)).Length == 0)
                {
                    newDictionaryRow = v4UnitsStore.NewRow();
                    newDictionaryRow["FIELD_NAME"] = udfHeading["HEAD"];
                    newDictionaryRow["UNIT"] = udfHeading["UNIT"];
                    v4UnitsStore.Rows.Add(newDictionaryRow);
                }

                if (v4TypesStore.Select(string.Format("FIELD_NAME = '{0}'", v4UdfHeading)).Length == 0)
                {
                    newDictionaryRow = v4TypesStore.NewRow();
                    newDictionaryRow["FIELD_NAME"] = udfHeading["HEAD"];
                    newDictionaryRow["TYPE"] = udfHeading["TYPE"];
                    v4TypesStore.Rows.Add(newDictionaryRow);
                }

                // The column is added only when the group's table exists, either because the loop
                // above created it or because the submission already holds it.
                // DataColumnCollection.Add throws DuplicateNameException if a column with the
                // heading's name already exists.
                if (tables.Contains(dictGrp))
                {
                    inputTable = tables[dictGrp];
                    inputTable.Columns.Add(v4UdfHeading, typeof(string));
                }
            }

            return groupCollection;
        }

        /// <summary>
        /// Runs the whole conversion and writes outputFilepath. changeMonitor is called before each
        /// input table, and unresolved lookups are appended to missingLookups when that list is not
        /// null. The result maps input table name, then output group name, to the not-null
        /// violation messages raised while adding output rows.
        /// </summary>
        public static Dictionary<string, Dictionary<string, List<string>>> ConvertToAgs4(DataSet datastore, string outputFilepath, ConversionProgressChangeHandler changeMonitor, List<MissingLookup> missingLookups)
        {
            Dictionary<string, InputGroup> agsInputGroups;
            // mappings lists, for each AGS3 input group name, the output groups and rule rows it
            // feeds; agsInputGroups carries per-group settings such as the required revision.
            Dictionary<string, List<OutputGroup>> mappings = Mappings.ReadMappingFile(out agsInputGroups);

            // Lookups are keyed first by the set of source column names and then by the set of
            // their values; see GetLookupValues.
            Dictionary<CombinedStringSet, Dictionary<CombinedStringSet, Dictionary<string, string>>> lookups = LookupMappingReader.Read();

            // Report back to the user all the headings being converted that are missing from the inputTable
            Dictionary<string, Dictionary<string, List<string>>> resultHeadersNotFound = new Dictionary<string, Dictionary<string, List<string>>>();

            Dictionary<string, AbbrLookupEntry> abbrMappings = AbbrMappingReader.Read();

            ProjectSubmission versionFour = new ProjectSubmission();
            versionFour.SetVersion("4.0");

            // Must run before the row pass: it creates the user group tables and heading columns
            // that mapping rules write into, and seeds UNITS_STORE and TYPES_STORE ahead of the
            // input units.
            Dictionary<string, string> v4UserDictionaryCollection = TransferUserDictionary(versionFour);

            DataTable versionFourHeaders = new Dict().DataSet.Tables["HEADERS"];
            DataTable v4UnitsStore = versionFour.Data.Tables["UNITS_STORE"];
            DataSet outputDatastore = versionFour.Data;

            // Output Dictionary references
            DataTable outputTable = null;
            DataRow outputRow = null;

            // Project->revision
            string revision = null;
            object objectValue;
            // The revision comes from the first PROJ row only. When PROJ, its rows or PROJ_AGS are
            // absent, or the value is DBNull, revision stays null and no group is filtered by
            // version below.
            if (datastore.Tables.Contains("PROJ") && datastore.Tables["PROJ"].Rows.Count > 0 && datastore.Tables["PROJ"].Columns.Contains("PROJ_AGS"))
            {
                objectValue = datastore.Tables["PROJ"].Rows[0]["PROJ_AGS"];
                if (objectValue != null && objectValue != DBNull.Value)
                {
                    revision = objectValue.ToString();
                }
            }

            // Caches column ordinals by source field name for the current input table. It is
            // cleared after each table because the same field name can sit at a different ordinal
            // in another table.
            Dictionary<string, int> inputTableIndexes = new Dictionary<string, int>();

            // Input units go into the output store only when no row for the same FIELD_NAME exists
            // there, so units seeded from the user dictionary take precedence. The input set is
            // expected to contain a UNITS_STORE table.
            DataTable inputUnitsStore = datastore.Tables["UNITS_STORE"];
            DataRow inputUnitRowData = null;
            object propertyValue = null;
            string selection = null;
            foreach (DataRow inputUnitRow in inputUnitsStore.Rows)
            {
                propertyValue = inputUnitRow["FIELD_NAME"];
                selection = string.Format("{0} = '{1}'", "FIELD_NAME", inputUnitRow["FIELD_NAME"]);
                if (propertyValue != null && v4UnitsStore.Select(selection).Length == 0)
                {
                    inputUnitRowData = v4UnitsStore.NewRow();
                    // ItemArray is copied whole, so both unit stores must share the same column
                    // order.
                    inputUnitRowData.ItemArray = inputUnitRow.ItemArray;
                    v4UnitsStore.Rows.Add(inputUnitRowData);
                }
            }

            // sb gathers string values from one header's sources and is emptied once written.
            // numericSeries holds one running counter per destination heading for the whole
            // conversion. combinedUnitHeadings records the destinations whose unit was built from
            // several sources, so that unit is built only once.
            StringBuilder sb = new StringBuilder();
            object outputValue = null;
            DataRow[] dataRows = null;
            DataRow[] unitRows = null;
            Dictionary<string, int> numericSeries = new Dictionary<string, int>();
            StringBuilder unitBuilder = new StringBuilder();
            StringBuilder unitDescriptionBuilder = new StringBuilder();
            DataTable v4UnitTable = versionFour.Data.Tables["UNIT"];
            List<string> combinedUnitHeadings = new List<string>();

            foreach (DataTable inputTable in datastore.Tables)
            {
                // Report back progress to ongoing task to convert the loaded datastore to a version 4
                if (changeMonitor != null)
                {
                    // The index is the table's position in the input set, so the first call
                    // reports 0 of Count. DICT is reported too, although it is then skipped.
                    changeMonitor.Invoke(datastore.Tables.IndexOf(inputTable), datastore.Tables.Count, inputTable.TableName);
                }

                // Input DICT rows are never mapped; user-defined dictionary content reaches the
                // output through TransferUserDictionary instead.
                if (inputTable.TableName.Equals("DICT"))
                    continue;

                foreach (DataRow inputRow in inputTable.Rows)
                {
                    string[] requiredPropertyValueList = null;
                    string[] acceptableValues = null;
                    // outputTables collects the output group names to leave out for the rest of
                    // this input row. It is filled from TablesToSkip after a row is added
                    // successfully, so an earlier output group can suppress a later one for this
                    // input row only.
                    Dictionary<string, string> outputTables = new Dictionary<string, string>();

                    // When a output group rule in AGS3 doesn't match Dict then there is no mapping possible
                    if (mappings.ContainsKey(inputTable.TableName))
                    {
                        // A group with a RequiredVersion is converted only when the project
                        // revision equals it exactly; when no revision is known, the group is
                        // converted regardless. The check repeats for each row but gives the same
                        // answer for every row of a table.
                        if (agsInputGroups.ContainsKey(inputTable.TableName)
                            && agsInputGroups[inputTable.TableName].RequiredVersion != null
                            && revision != null
                            && !revision.Equals(agsInputGroups[inputTable.TableName].RequiredVersion))
                        {
                            // Exclude this output group because the revision is not a valid revision for the output group
                            continue;
                        }

                        foreach (OutputGroup outputGroup in mappings[inputTable.TableName])
                        {
                            // Set by the TablesToSkip of a rule row added earlier for this same
                            // input row.
                            if (outputTables.ContainsKey(outputGroup.Name))
                                continue;

                            // Output groups the submission holds no table for are ignored rather
                            // than created.
                            if (!outputDatastore.Tables.Contains(outputGroup.Name))
                                continue;

                            outputTable = outputDatastore.Tables[outputGroup.Name];
                            
                            // Each OutputGroupRow may create one output row from this input row.
                            // The filters below decide whether it applies, and a failed filter
                            // moves on to the next rule row through continue.
                            foreach (OutputGroupRow row in outputGroup.Rows)
                            {
                                if (row.RequiredProperty != null)
                                {
                                    DataRow relatedInputRow = inputRow;
                                    DataTable relatedInputTable = inputTable;
                                    // TRIX rows are checked against their parent row, reached
                                    // through the first parent relation, so required properties
                                    // are read from the parent table. CanCreateRow and the value
                                    // mapping below still read inputRow itself.
                                    if (inputTable.TableName.Equals("TRIX"))
                                    {
                                        relatedInputRow = inputRow.GetParentRow(inputRow.Table.ParentRelations[0]);
                                        relatedInputTable = relatedInputRow.Table;
                                    }

                                    // MissingProperty lists properties that must all be
                                    // unavailable for the rule to apply; the first one found
                                    // present skips the rule. For example, with X and Y listed and
                                    // X filled, the rule is skipped whatever Y holds.
                                    if (row.MissingProperty != null)
                                    {
                                        requiredPropertyValueList = row.MissingProperty.Split(OutputGroupRow.REQUIRED_PROPERTIES_DELIMITER);
                                        bool propertyNotAvailable = true;

                                        foreach (string requiredPropertyName in requiredPropertyValueList)
                                        {
                                            propertyNotAvailable = IsPropertyNotAvailable(relatedInputTable, requiredPropertyName, relatedInputRow);

                                            if (!propertyNotAvailable)
                                                break;
                                        }

                                        if (!propertyNotAvailable)
                                        {
                                            // Skip this property because one of the property of missing properties are present in this table
                                            continue;
                                        }
                                    }

                                    // Several required properties are combined with AND: each must
                                    // be present with a non-empty value. Acceptable values are not
                                    // checked for multi-property rules.
                                    if (row.RequiredProperty.Contains("|"))
                                    {
                                        requiredPropertyValueList = row.RequiredProperty.Split(OutputGroupRow.REQUIRED_PROPERTIES_DELIMITER);

                                        // Perform an AND operation
                                        bool propertyValueExists = true;

                                        foreach (string requiredPropertyName in requiredPropertyValueList)
                                        {
                                            // The &= keeps evaluating every name, but a single
                                            // missing property is enough to make the result false.
                                            propertyValueExists &= !IsPropertyNotAvailable(relatedInputTable, requiredPropertyName, relatedInputRow);
                                        }

                                        if (!propertyValueExists)
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        if (IsPropertyNotAvailable(relatedInputTable, row.RequiredProperty, relatedInputRow))
                                        {
                                            continue;
                                        }

                                        // When no acceptable values are listed, the presence of
                                        // the property alone lets the rule through.
                                        acceptableValues = row.GetRequiredPropertyValuesArray();
                                        if (acceptableValues.Length > 0)
                                        {
                                            string requiredPropertyName = row.RequiredProperty;
                                            // A property prefixed with the related table's name is
                                            // checked directly on its row by an exact,
                                            // case-sensitive string match. For example, with
                                            // acceptable values A and B, a cell holding a passes
                                            // no rule.
                                            if (requiredPropertyName.StartsWith(relatedInputTable.TableName + "_"))
                                            {
                                                bool propertyFound = false;
                                                foreach (string acceptableValue in acceptableValues)
                                                {
                                                    if (relatedInputRow[row.RequiredProperty].ToString().Equals(acceptableValue))
                                                    {
                                                        propertyFound = true;
                                                        break;
                                                    }
                                                }

                                                if (!propertyFound)
                                                    continue;
                                            }
                                            else if (!CanCreateRow(datastore, versionFour.Data, inputRow, row.RequiredProperty, acceptableValues))
                                            {
                                                // Properties of other tables are handed to
                                                // CanCreateRow, which recognises only TRIG_TYPE; any
                                                // other name returns false, so such rules never
                                                // produce a row.
                                                continue;
                                            }
                                        }
                                    }
                                }

                                // The new row holds DBNull or column defaults until the headers
                                // fill it, and it is not attached to the table until the try block
                                // below.
                                outputRow = outputTable.NewRow();
                                bool removeRow = false;

                                // Lookup the required field(s) with the output row
                                if (row.LookupRequired)
                                {
                                    // The lookup runs before the headers are mapped, so a header
                                    // mapped to the same destination overwrites the looked-up
                                    // value.
                                    MissingLookup missingLookup = PerformLookup(lookups, inputTable, inputRow, row, outputRow);
                                    if (missingLookups != null && missingLookup != null)
                                    {
                                        missingLookups.Add(missingLookup);
                                    }
                                }

                                // For each destination heading, the loop first makes sure
                                // UNITS_STORE and UNIT describe its unit, then computes its value
                                // from the sources, and then applies auto numbering and
                                // abbreviation generation.
                                foreach (OutputGroupHeader outputRowHeader in row.Headers)
                                {
                                    // Do not insert multiple sources unless its the same source column
                                    if (v4UnitsStore.Select(string.Format("FIELD_NAME = '{0}'", outputRowHeader.Destination)).Length == 0
                                        || (outputRowHeader.Sources.Count > 1 && !combinedUnitHeadings.Contains(outputRowHeader.Destination)))
                                    {
                                        // A destination's unit is set up when the store has no
                                        // entry for it yet, or when it has several sources and no
                                        // combined unit has been built for it in this conversion.
                                        // A combined unit replaces any entry that already exists.
                                        if (outputRowHeader.Sources.Count == 1)
                                        {
                                            OutputGroupHeaderSource source = outputRowHeader.Sources[0];
                                            unitRows = v4UnitsStore.Select(string.Format("FIELD_NAME = '{0}'", source.Field));
                                            DataRow unitRowData = v4UnitsStore.NewRow();
                                            // A single source passes its unit on only when the
                                            // store has exactly one entry for the source field;
                                            // otherwise the destination gets no unit row here.
                                            if (unitRows.Length == 1)
                                            {
                                                unitRowData["FIELD_NAME"] = outputRowHeader.Destination;
                                                unitRowData["UNIT"] = unitRows[0]["UNIT"];
                                                v4UnitsStore.Rows.Add(unitRowData);
                                            }
                                        }
                                        else
                                        {
                                            // With several sources, the unit is the concatenation
                                            // of each source's unit with its prefix and suffix,
                                            // and the description joins their UNIT descriptions
                                            // with the same decorations. For example, units m and
                                            // s, where the second source has prefix /, give the
                                            // unit m/s.
                                            unitBuilder.Remove(0, unitBuilder.Length);
                                            unitDescriptionBuilder.Remove(0, unitDescriptionBuilder.Length);

                                            foreach (OutputGroupHeaderSource source in outputRowHeader.Sources)
                                            {
                                                unitRows = v4UnitsStore.Select(string.Format("FIELD_NAME = '{0}'", source.Field));
                                                // A source without exactly one unit entry adds
                                                // nothing, not even its prefix or suffix.
                                                if (unitRows.Length == 1)
                                                {
                                                    if (source.Prefix != null)
                                                    {
                                                        // SurroundDataOnly keeps the prefix out of the unit
                                                        // text, but the prefix still goes into the
                                                        // description; the suffix is treated the same way
                                                        // below.
                                                        if (!source.SurroundDataOnly)
                                                        {
                                                            unitBuilder.Append(source.Prefix);
                                                        }

                                                        unitDescriptionBuilder.Append(source.Prefix);
                                                    }

                                                    string sourceUnit = unitRows[0]["UNIT"].ToString();
                                                    unitBuilder.Append(sourceUnit);

                                                    DataRow[] unitDescriptionRows = v4UnitTable.Select("UNIT_UNIT = '" + EscapeFilterValue(sourceUnit) + "'");
                                                    // A description is appended only when the UNIT table
                                                    // has exactly one row for that unit.
                                                    if (unitDescriptionRows.Length == 1)
                                                    {
                                                        unitDescriptionBuilder.Append(unitDescriptionRows[0]["UNIT_DESC"].ToString());
                                                    }

                                                    if (source.Suffix != null)
                                                    {
                                                        if (!source.SurroundDataOnly)
                                                        {
                                                            unitBuilder.Append(source.Suffix);
                                                        }

                                                        unitDescriptionBuilder.Append(source.Suffix);
                                                    }
                                                }
                                            }

                                            // Nothing is written when none of the sources had a
                                            // unit.
                                            if (unitBuilder.Length > 0)
                                            {
                                                DataRow unitRowData = v4UnitsStore.NewRow();
                                                unitRowData["FIELD_NAME"] = outputRowHeader.Destination;
                                                unitRowData["UNIT"] = unitBuilder.ToString();
                                                DataRow[] existingUnitRows = v4UnitsStore.Select(string.Format("FIELD_NAME = '{0}'", outputRowHeader.Destination));

                                                // Marking the destination here stops later rows of
                                                // any input table from rebuilding its combined unit.
                                                combinedUnitHeadings.Add(outputRowHeader.Destination);

                                                if (existingUnitRows.Length == 0)
                                                {
                                                    v4UnitsStore.Rows.Add(unitRowData);
                                                }
                                                else
                                                {
                                                    existingUnitRows[0]["UNIT"] = unitBuilder.ToString();
                                                }

                                                // The combined unit gets its own UNIT row, described
                                                // by the combined description, unless that unit text
                                                // is already defined.
                                                existingUnitRows = v4UnitTable.Select("UNIT_UNIT = '" + EscapeFilterValue(unitBuilder.ToString()) + "'");
                                                if (existingUnitRows.Length == 0)
                                                {
                                                    DataRow v4UnitRow = v4UnitTable.NewRow();
                                                    v4UnitRow["UNIT_UNIT"] = unitBuilder.ToString();
                                                    v4UnitRow["UNIT_DESC"] = unitDescriptionBuilder.ToString();
                                                    v4UnitTable.Rows.Add(v4UnitRow);
                                                }
                                            }
                                        }
                                    }

                                    // Sources are tried in order. A string value, which is what
                                    // every value becomes when a prefix or suffix is set, is
                                    // appended to sb and the loop goes on. The first source with a
                                    // non-string value, DBNull included, settles the destination
                                    // and ends the loop. Sources without a field contribute a
                                    // default or a unit.
                                    foreach (OutputGroupHeaderSource outputGroupSource in outputRowHeader.Sources)
                                    {
                                        if (outputGroupSource.Field.Length > 0)
                                        {
                                            // The default is written first and is kept only if the
                                            // input gives nothing. A non-empty value below
                                            // replaces it and an empty one leaves it, so default N
                                            // with an empty cell yields N.
                                            if (outputGroupSource.Default != null)
                                            {
                                                // The mapping value was overridden with the following default
                                                outputRow[outputRowHeader.Destination] = outputGroupSource.Default;
                                            }

                                            string key = outputGroupSource.Field;
                                            // The ordinal is looked up once per field per input
                                            // table. An absent column gives -1, which makes
                                            // GetValue return null, so an empty string is written
                                            // below.
                                            if (!inputTableIndexes.ContainsKey(key))
                                            {
                                                inputTableIndexes.Add(key, inputTable.Columns.IndexOf(key));
                                            }

                                            outputValue = GetValue(inputRow, inputTableIndexes[key], outputGroupSource.Prefix, outputGroupSource.Suffix);

                                            // Strings are gathered rather than written, so several
                                            // sources can form one value; for example, sources
                                            // holding 12 and A give 12A.
                                            if (outputValue is string)
                                            {
                                                sb.Append(outputValue);
                                                outputValue = null;
                                                continue;
                                            }
                                            else if (outputValue != null)
                                            {
                                                // A required source with an empty value, DBNull
                                                // included because it prints as empty, discards the
                                                // whole output row rather than just this field.
                                                if (outputGroupSource.Required && outputValue.ToString().Length == 0)
                                                {
                                                    removeRow = true;
                                                }
                                                else if (outputGroupSource.Default == null || outputValue.ToString().Length > 0)
                                                {
                                                    outputRow[outputRowHeader.Destination] = outputValue;
                                                }
                                            }
                                            else
                                            {
                                                outputRow[outputRowHeader.Destination] = string.Empty;
                                            }

                                            outputValue = null;
                                            // Only the first non-string source is used; any later
                                            // sources of this header are ignored.
                                            break;
                                        }
                                        else if (outputGroupSource.Default != null && outputGroupSource.Default.Length > 0)
                                        {
                                            // <UNITS> writes the unit of UnitSource, read by
                                            // position from the second column of the input
                                            // UNITS_STORE. Without a UnitSource or a matching
                                            // entry, the unit text starts out empty and only the
                                            // prefix and suffix remain.
                                            if (outputGroupSource.Default.Equals("<UNITS>"))
                                            {
                                                // Select the units from the group heading
                                                // Usually uses prefix and suffix
                                                string unit = string.Empty;
                                                if (outputGroupSource.UnitSource != null)
                                                {
                                                    dataRows = inputUnitsStore.Select(string.Format("FIELD_NAME = '{0}'", outputGroupSource.UnitSource));

                                                    if (dataRows.Length > 0
                                                        && dataRows[0] != null
                                                        && dataRows[0].ItemArray.Length > 1)
                                                    {
                                                        unit = dataRows[0].ItemArray[1].ToString();
                                                    }
                                                }

                                                // Unlike the unit-building code above,
                                                // SurroundDataOnly here drops the prefix and suffix
                                                // from the written text completely.
                                                if (!outputGroupSource.SurroundDataOnly)
                                                {
                                                    if (outputGroupSource.Prefix != null)
                                                    {
                                                        unit = outputGroupSource.Prefix + unit;
                                                    }

                                                    if (outputGroupSource.Suffix != null)
                                                    {
                                                        unit += outputGroupSource.Suffix;
                                                    }
                                                }

                                                outputRow[outputRowHeader.Destination] = unit;
                                                outputValue = null;
                                            }
                                            else
                                            {
                                                // There is no input data source, take the default only (e.g. All DRIR to DREM)
                                                outputRow[outputRowHeader.Destination] = outputGroupSource.Default;
                                                outputValue = null;
                                            }
                                        }
                                        else
                                        {
                                            // When both the field and the default are empty, the
                                            // destination receives the default exactly as it is.
                                            outputRow[outputRowHeader.Destination] = outputGroupSource.Default;
                                        }
                                    }

                                    // Every branch above leaves outputValue null, so this choice
                                    // depends on sb alone. Gathered strings are written only if
                                    // the column exists, and sb is emptied for the next header.
                                    if (sb.Length > 0 && outputValue == null)
                                    {
                                        if (outputRow.Table.Columns.Contains(outputRowHeader.Destination))
                                        {
                                            outputRow[outputRowHeader.Destination] = sb.ToString();
                                        }

                                        sb.Remove(0, sb.Length);
                                    }
                                    else if (sb.Length == 0 || outputValue == null)
                                    {
                                        // When no string was gathered, an Auto heading takes the
                                        // next number of its destination's counter and replaces
                                        // any value from the sources. The counter runs across all
                                        // input tables: the first such row gets 1, the next gets
                                        // 2.
                                        if (outputRowHeader.Auto)
                                        {
                                            if (!numericSeries.ContainsKey(outputRowHeader.Destination))
                                            {
                                                numericSeries.Add(outputRowHeader.Destination, 0);
                                            }

                                            outputRow[outputRowHeader.Destination] = (++numericSeries[outputRowHeader.Destination]).ToString();
                                        }
                                    }

                                    // Check to see if the generate ABBR flag is set and populate the value if no value exists
                                    if (outputRowHeader.GenerateABBR && (outputRow[outputRowHeader.Destination] != DBNull.Value))
                                    {
                                        // Keeps one ABBR row per heading and code. The value
                                        // serves as both code and description and is tagged AGS3
                                        // as its list; an existing pair is left unchanged.
                                        if (outputDatastore.Tables["ABBR"].Select("ABBR_HDNG = '" + outputRowHeader.Destination + "' and ABBR_CODE = '" + EscapeFilterValue(outputRow[outputRowHeader.Destination]) + "'").Length == 0)
                                        {
                                            DataRow versionFourAbbreviationRow = outputDatastore.Tables["ABBR"].NewRow();
                                            versionFourAbbreviationRow["ABBR_HDNG"] = outputRowHeader.Destination;
                                            versionFourAbbreviationRow["ABBR_CODE"] = outputRow[outputRowHeader.Destination];
                                            versionFourAbbreviationRow["ABBR_DESC"] = outputRow[outputRowHeader.Destination];
                                            versionFourAbbreviationRow["ABBR_LIST"] = "AGS3";
                                            outputDatastore.Tables["ABBR"].Rows.Add(versionFourAbbreviationRow);
                                        }
                                    }
                                }

                                try
                                {
                                    // A discarded row is simply not added, and its TablesToSkip
                                    // then has no effect.
                                    if (!removeRow)
                                    {
                                        outputTable.Rows.Add(outputRow);

                                        // After a successful add, the listed output groups are
                                        // skipped for the remaining output groups of this input
                                        // row.
                                        if (row.TablesToSkip != null)
                                        {
                                            var tablesToSkipArray = row.TablesToSkip.Split(OutputGroupRow.REQUIRED_PROPERTIES_DELIMITER);

                                            foreach (var tableToSkip in tablesToSkipArray)
                                            {
                                                if (!outputTables.ContainsKey(tableToSkip))
                                                {
                                                    outputTables.Add(tableToSkip, tableToSkip);
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (NoNullAllowedException noNullAllowedException)
                                {
                                    // A missing non-nullable value rejects the row, and its
                                    // message is filed under input table and output group for the
                                    // caller. The constraint exceptions caught below drop the row
                                    // with no report.
                                    if (!resultHeadersNotFound.ContainsKey(inputTable.TableName))
                                    {
                                        resultHeadersNotFound.Add(inputTable.TableName, new Dictionary<string, List<string>>());
                                    }

                                    if (!resultHeadersNotFound[inputTable.TableName].ContainsKey(outputGroup.Name))
                                    {
                                        resultHeadersNotFound[inputTable.TableName].Add(outputGroup.Name, new List<string>());
                                    }

                                    resultHeadersNotFound[inputTable.TableName][outputGroup.Name].Add(noNullAllowedException.Message);
                                }
                                catch (InvalidConstraintException)
                                {
                                }
                                catch (ConstraintException)
                                {
                                }
                            }
                        }
                    }
                }

                // Discards the ordinals cached for this table before the next table.
                inputTableIndexes.Clear();
            }

            // Copy and replace the ABBR HEADING with related abbreviations
            if (versionFour.Data.Tables.Contains("ABBR"))
            {
                // Each generated ABBR row whose heading has an abbreviation mapping is renamed to
                // the mapped Destination. When Copy is set or Destination is empty, the row is
                // queued for removal instead.
                var v4Abbreviations = versionFour.Data.Tables["ABBR"];

                string abbrHeading = null;
                // Removal is deferred because rows cannot be removed from the collection being
                // enumerated, and because the copy step below still has to find the originals.
                List<DataRow> rowsToRemove = new List<DataRow>();
                AbbrLookupEntry abbrLookupEntry = null;

                foreach (DataRow abbrRow in v4Abbreviations.Rows)
                {
                    abbrHeading = abbrRow["ABBR_HDNG"].ToString();
                    if (abbrMappings.ContainsKey(abbrHeading))
                    {
                        abbrLookupEntry = abbrMappings[abbrHeading];

                        if (!string.IsNullOrEmpty(abbrLookupEntry.Destination)
                            && !abbrLookupEntry.Copy)
                        {
                            abbrRow["ABBR_HDNG"] = abbrLookupEntry.Destination;
                        }
                        else
                        {
                            // Ignore the import
                            rowsToRemove.Add(abbrRow);
                        }
                    }
                }

                // Copy across abbreviations that duplicates to the new AGS4 output
                AbbrLookupEntry currentAbbrLookupEntry = null;
                // Copy mappings duplicate every row still under the mapped heading with the
                // Destination heading; the originals were queued above, so only the copies remain.
                // Rows added here come after the rename loop, so they are not renamed again.
                foreach (string currentAbbrHeading in abbrMappings.Keys)
                {
                    currentAbbrLookupEntry = abbrMappings[currentAbbrHeading];
                    if (currentAbbrLookupEntry.Copy)
                    {
                        DataRow[] matchingAbbreviationRows = v4Abbreviations.Select(string.Format("ABBR_HDNG = '{0}'", currentAbbrHeading));
                        DataRow newAbbrRow = null;

                        foreach (var matchingAbbreviationRow in matchingAbbreviationRows)
                        {
                            newAbbrRow = v4Abbreviations.NewRow();

                            // All columns are copied by name before the heading is replaced.
                            foreach (DataColumn abbrColumn in v4Abbreviations.Columns)
                            {
                                newAbbrRow[abbrColumn.ColumnName] = matchingAbbreviationRow[abbrColumn.ColumnName];
                            }

                            newAbbrRow["ABBR_HDNG"] = currentAbbrLookupEntry.Destination;

                            v4Abbreviations.Rows.Add(newAbbrRow);
                        }
                    }
                }

                // Runs last so the copy step could still select the originals.
                foreach (DataRow rowToRemove in rowsToRemove)
                {
                    v4Abbreviations.Rows.Remove(rowToRemove);
                }
            }

            // These steps run after the row pass because they edit rows the mapping created: CBRT
            // moisture content, blank BKFL dates and the TRAN version.
            TransferInitialMoistureContentValues(datastore, versionFour.Data);
            TransferBackfillHoleDates(datastore, versionFour.Data);
            SetTranVersion(versionFour.Data);

            // Filter the DICTIONARY table and remove any unwanted rows where there is no output for the user defined group
            DataTable v4DictTable = versionFour.Data.Tables["DICT"];
            // A user-touched group whose table ended up empty loses all its DICT entries, group
            // and heading rows alike. A group whose table was never created keeps its entries.
            // Deleting while iterating the Select result array does not disturb the loop.
            foreach (string agsGroupName in v4UserDictionaryCollection.Keys)
            {
                // Remove all user defined groups that do not have any content within them
                if (versionFour.Data.Tables.Contains(agsGroupName)
                    && versionFour.Data.Tables[agsGroupName].Rows.Count == 0)
                {
                    DataRow[] deleteUserDictionaryRows = v4DictTable.Select(string.Format("DICT_GRP = '{0}'", agsGroupName));
                    foreach (DataRow deleteUserDictionaryRow in deleteUserDictionaryRows)
                    {
                        deleteUserDictionaryRow.Delete();
                    }
                }
            }

            // An exception from any earlier step propagates before this point, so nothing is
            // written unless the whole conversion completed.
            SaveAGS saveAgs = new SaveAGS(new DataAnalysis(versionFour));
            saveAgs.Save(false, outputFilepath, false, 4.0);

            return resultHeadersNotFound;
        }

        /// <summary>
        /// Stamps every TRAN row with AGS version 4.0, whatever the mapping wrote there. Does
        /// nothing when TRAN or its TRAN_AGS column is absent.
        /// </summary>
        private static void SetTranVersion(DataSet dataSet)
        {
            if (dataSet.Tables.Contains("TRAN") && dataSet.Tables["TRAN"].Columns.Contains("TRAN_AGS"))
            {
                DataTable transmissionTable = dataSet.Tables["TRAN"];
                if (transmissionTable.Rows.Count > 0)
                {
                    foreach (DataRow dataRow in transmissionTable.Rows)
                    {
                        dataRow["TRAN_AGS"] = "4.0";
                    }
                }
            }
        }

        /// <summary>
        /// Fills blank BKFL_DATE values in the output from HOLE_BACD of the AGS3 HOLE row whose
        /// HOLE_ID equals the backfill row's LOCA_ID. Dates already set are kept, rows without a
        /// matching hole are left alone, and when several holes match the first is used.
        /// </summary>
        private static void TransferBackfillHoleDates(DataSet datastore, DataSet dataSet)
        {
            if (datastore.Tables.Contains("HOLE") && dataSet.Tables.Contains("BKFL"))
            {
                DataRow[] dataRows = null;
                DataTable holeTable = datastore.Tables["HOLE"];

                foreach (DataRow row in dataSet.Tables["BKFL"].Rows)
                {
                    dataRows = holeTable.Select("HOLE_ID = '" + EscapeFilterValue(row[FIELD_LOCA_ID]) + "'");

                    // DBNull prints as empty, so an unset date also counts as blank.
                    if (dataRows.Length > 0
                        && row["BKFL_DATE"].ToString().Length == 0)
                    {
                        row["BKFL_DATE"] = dataRows[0]["HOLE_BACD"];
                    }
                }
            }
        }

        /// <summary>
        /// Out of many possibilities of creating rows, this method check several options to permit given source input data to be used in creating data e.g. limit row creation to certain key values only (CBRGWS, CBRGFSS) etc
        /// </summary>
        /// <param name="ags3"></param>
        /// <param name="ags4"></param>
        /// <param name="inputRow"></param>
        /// <param name="requiredPropertyName"></param>
        /// <param name="acceptablePropertyValues"></param>
        /// <returns></returns>
        private static bool CanCreateRow(DataSet ags3, DataSet ags4, DataRow inputRow, string requiredPropertyName, string[] acceptablePropertyValues)
        {
            // Only TRIG_TYPE is handled: the row may be created when the AGS3 TRIG table holds a
            // row for the same specimen whose TRIG_TYPE is one of the acceptable values. Any other
            // property name falls through to false.
            switch (requiredPropertyName)
            {
                case "TRIG_TYPE":
                    {
                        // TRIG_TYPE will only be allowed if TRIG_TYPE contains views chamber results only
                        string holeId = inputRow[FIELD_HOLE_ID] as string;
                        // Non-string cells such as DBNull become null through as, and
                        // EscapeFilterValue turns null into an empty literal, so such keys match
                        // only TRIG rows holding an empty string there.
                        string sampTop = inputRow[FIELD_SAMP_TOP] as string;
                        string sampRef = inputRow[FIELD_SAMP_REF] as string;
                        string sampType = inputRow[FIELD_SAMP_TYPE] as string;
                        string specRef = inputRow[FIELD_SPEC_REF] as string;
                        string specDpth = inputRow[FIELD_SPEC_DPTH] as string;

                        string expression = string.Format(QUERY_HOLE_SAMP_SPEC, EscapeFilterValue(holeId), EscapeFilterValue(sampTop), EscapeFilterValue(sampRef), EscapeFilterValue(sampType), EscapeFilterValue(specRef), EscapeFilterValue(specDpth));

                        // Appends an OR group of the acceptable values, so values A and B give AND
                        // (TRIG_TYPE = 'A' OR TRIG_TYPE = 'B'). The caller only gets here with at
                        // least one value.
                        expression += " AND (";
                        for (int i = 0; i < acceptablePropertyValues.Length; i++)
                        {
                            expression += "TRIG_TYPE = '" + acceptablePropertyValues[i] + "'";
                            if (i < (acceptablePropertyValues.Length - 1))
                            {
                                expression += " OR ";
                            }
                        }
                        expression += ")";

                        // Find any TRIG_TYPE rows from the AGS3 input that match this expression
                        return ags3.Tables[TABLE_TRIG].Select(expression).Length > 0;
                    }
            }

            return false;
        }

        /// <summary>
        /// Copies CBRG_IMC from the AGS3 CBRG table into CBRT_IMC of the AGS4 CBRT rows with the
        /// same specimen key, and brings the CBRG_IMC unit across as the CBRT_IMC unit. Nothing
        /// happens unless CBRG exists with a CBRG_IMC column and CBRT exists in the output.
        /// </summary>
        private static void TransferInitialMoistureContentValues(DataSet ags3, DataSet ags4)
        {
            if (ags3 == null)
                throw new ArgumentNullException("ags3");

            if (ags4 == null)
                throw new ArgumentNullException("ags4");

            // Copy across the initial water context value if it's called CBRG_IMC for AGS3 and both CBRG and CBRT table exists
            if (ags3.Tables.Contains(TABLE_CBRG) && ags4.Tables.Contains(TABLE_CBRT))
            {
                DataTable cbrg = ags3.Tables[TABLE_CBRG];
                DataTable cbrt = ags4.Tables[TABLE_CBRT];

                if (cbrg.Columns.Contains(FIELD_CBRG_IMC))
                {
                    DataRow[] cbrgImcRowDataMatches = ags3.Tables["UNITS_STORE"].Select(string.Format("FIELD_NAME = '{0}'", FIELD_CBRG_IMC));

                    if (ags4.Tables["UNITS_STORE"].Select(string.Format("FIELD_NAME = '{0}'", FIELD_CBRT_IMC)).Length == 0
                        && cbrgImcRowDataMatches.Length > 0)
                    {
                        // The unit is added only when CBRT_IMC has no unit yet and the input has
                        // one. Rows.Add with values fills FIELD_NAME and UNIT by position, so they
                        // must be the store's first two columns.
                        ags4.Tables["UNITS_STORE"].Rows.Add(FIELD_CBRT_IMC, cbrgImcRowDataMatches[0]["UNIT"]);
                    }

                    string holeIdKey = null;
                    string sampTopKey = null;
                    string sampRefKey = null;
                    string sampTypeKey = null;
                    string specRefKey = null;
                    string specDepthKey = null;
                    Dictionary<string, DataRow> insertedValueTable = new Dictionary<string, DataRow>();
                    string tableKeyValue = null;
                    DataRow[] selectedCbrgRow = null;

                    foreach (DataRow cbrtRow in cbrt.Rows)
                    {
                        // The output row uses LOCA_ID where AGS3 uses HOLE_ID; the query below
                        // matches this LOCA_ID against CBRG's HOLE_ID.
                        holeIdKey = cbrtRow[FIELD_LOCA_ID] as string;
                        sampTopKey = cbrtRow[FIELD_SAMP_TOP] as string;
                        sampRefKey = cbrtRow[FIELD_SAMP_REF] as string;
                        sampTypeKey = cbrtRow[FIELD_SAMP_TYPE] as string;
                        specRefKey = cbrtRow[FIELD_SPEC_REF] as string;
                        specDepthKey = cbrtRow[FIELD_SPEC_DPTH] as string;

                        // Rows with any key part missing or not a string are skipped.
                        if (holeIdKey != null
                            && sampTopKey != null
                            && sampRefKey != null
                            && sampTypeKey != null
                            && specRefKey != null
                            && specDepthKey != null)
                        {
                            tableKeyValue = holeIdKey + KEY_ELEMENT_DELIMITER + sampTopKey + KEY_ELEMENT_DELIMITER + sampRefKey + KEY_ELEMENT_DELIMITER + sampTypeKey + KEY_ELEMENT_DELIMITER + specRefKey + KEY_ELEMENT_DELIMITER + specDepthKey;
                            // Only the first CBRT row for each key gets the value. The key is
                            // recorded even when no CBRG row matches, so later duplicates stay
                            // untouched either way.
                            if (!insertedValueTable.ContainsKey(tableKeyValue))
                            {
                                selectedCbrgRow = cbrg.Select(string.Format(QUERY_HOLE_SAMP_SPEC, EscapeFilterValue(holeIdKey), EscapeFilterValue(sampTopKey), EscapeFilterValue(sampRefKey), EscapeFilterValue(sampTypeKey), EscapeFilterValue(specRefKey), EscapeFilterValue(specDepthKey)));

                                // When several CBRG rows match, the first one's value is used.
                                if (selectedCbrgRow.Length > 0)
                                {
                                    cbrtRow[FIELD_CBRT_IMC] = selectedCbrgRow[0][FIELD_CBRG_IMC];
                                }

                                insertedValueTable.Add(tableKeyValue, cbrtRow);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the rule's lookup destinations in newRow from the entry selected by the values of
        /// its lookup source columns. Returns null when every destination was found; otherwise it
        /// returns a MissingLookup with the source values and the destinations not found. A
        /// destination that is found but absent from the output table is skipped without being
        /// reported.
        /// </summary>
        private static MissingLookup PerformLookup(Dictionary<CombinedStringSet, Dictionary<CombinedStringSet, Dictionary<string, string>>> lookups, DataTable inputTable, DataRow inputRow, OutputGroupRow row, DataRow newRow)
        {
            if (lookups == null)
                throw new ArgumentNullException("lookups");

            if (inputTable == null)
                throw new ArgumentNullException("inputTable");

            if (inputRow == null)
                throw new ArgumentNullException("inputRow");

            if (row == null)
                throw new ArgumentNullException("row");

            if (newRow == null)
                throw new ArgumentNullException("newRow");

            Dictionary<string, string> inputValues = new Dictionary<string, string>();
            string inputValue = null;

            // Sources missing from the input table are left out of the key entirely. Non-string
            // cells, DBNull included, count as empty strings, and a source named twice is taken
            // once.
            foreach (string lookupSource in row.LookupSources)
            {
                if (inputTable.Columns.Contains(lookupSource))
                {
                    inputValue = inputRow[inputTable.Columns.IndexOf(lookupSource)] as string;
                    if (!inputValues.ContainsKey(lookupSource))
                    {
                        inputValues.Add(lookupSource, inputValue != null ? inputValue : string.Empty);
                    }
                }
            }

            Dictionary<string, string> results = GetLookupValues(lookups, inputValues);
            MissingLookup missingLookup = null;
            foreach (string destination in row.LookupDestinations)
            {
                if (results.ContainsKey(destination))
                {
                    if (newRow.Table.Columns.Contains(destination))
                    {
                        newRow[destination] = results[destination];
                    }
                }
                else
                {
                    // One MissingLookup is made per call: it is created on the first miss with all
                    // source values, then gathers every destination that was not found.
                    if (missingLookup == null)
                    {
                        missingLookup = new MissingLookup();
                        foreach (string key in inputValues.Keys)
                        {
                            if (!missingLookup.Sources.ContainsKey(key))
                            {
                                missingLookup.Sources.Add(key, inputValues[key]);
                            }
                        }
                    }

                    missingLookup.Destinations.Add(destination);
                }
            }

            return missingLookup;
        }

        /// <summary>
        /// Finds results in two steps: the outer key is built from the source column names and the
        /// inner key from their values. Both come from the same dictionary, whose Keys and Values
        /// enumerate in matching order. The stored inner dictionary itself is returned, so callers
        /// must only read it; a miss yields a new empty dictionary.
        /// </summary>
        private static Dictionary<string, string> GetLookupValues(Dictionary<CombinedStringSet, Dictionary<CombinedStringSet, Dictionary<string, string>>> lookups, Dictionary<string, string> sourceValues)
        {
            if (lookups == null)
                throw new ArgumentNullException("lookups");

            if (sourceValues == null)
                throw new ArgumentNullException("sourceValues");

            CombinedStringSet outerLookup = new CombinedStringSet(sourceValues.Keys);
            CombinedStringSet innerLookup = new CombinedStringSet(sourceValues.Values);

            if (lookups.ContainsKey(outerLookup)
                && lookups[outerLookup].ContainsKey(innerLookup))
            {
                return lookups[outerLookup][innerLookup];
            }

            // Return an empty dictionary if no entries exist
            return new Dictionary<string, string>();
        }

        // Type index to speed up the query
        private static int? _typeIndex = null;
        /// <summary>
        /// Returns the TYPE of a heading defined with VERS exactly (4.0) for the given group, or an
        /// empty string when no row matches; with several matches the first is used.
        /// </summary>
        private static string GetDataType(DataTable headersTable, string group, string header)
        {
            DataRow[] selectRows = headersTable.Select(string.Format("VERS = '(4.0)' AND GRPN = '{0}' AND HEAD = '{1}'", group, header));

            string dataType = string.Empty;
            if (selectRows.Length > 0)
            {
                // The TYPE ordinal is cached on the first match and reused by every later call, so
                // every headersTable passed in must hold TYPE at the same position.
                if (!_typeIndex.HasValue)
                {
                    _typeIndex = selectRows[0].Table.Columns.IndexOf("TYPE");
                }

                dataType = selectRows[0].ItemArray[_typeIndex.Value].ToString();
            }

            return dataType;
        }

        /// <summary>
        /// Reads the cell at index. With no prefix or suffix, the raw cell is returned, DBNull
        /// included. Otherwise a non-empty value becomes prefix + value + suffix, with a missing
        /// part counting as empty, so 12 with ( and ) gives (12), while an empty value comes back
        /// as an empty string. A null row or negative index gives null.
        /// </summary>
        private static object GetValue(DataRow source, int index, string prefix, string suffix)
        {
            if (source != null && index >= 0)
            {
                object agsInputValue = source[index];

                if (prefix == null && suffix == null)
                {
                    return agsInputValue;
                }
                else if (agsInputValue != null)
                {
                    string agsInputValueString = agsInputValue.ToString();
                    if (agsInputValueString.Length > 0)
                    {
                        return (prefix != null ? prefix : string.Empty) + agsInputValue.ToString() + (suffix != null ? suffix : string.Empty);
                    }
                    else
                    {
                        return agsInputValueString;
                    }
                }
                else
                {
                    // No value, nulled
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Receives the zero-based position of the input table about to be processed, the number of
        /// input tables and that table's name.
        /// </summary>
        public delegate void ConversionProgressChangeHandler(int current, int maximum, string tableName);
    }
}
