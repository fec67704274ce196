/*
 * Finds the mapping field that copies source data into the office destination of the Project
 * output group, and reads the office name from the first row of that field's source table. It then
 * compares the name with the current project's office through ServiceLocator.Manager. The
 * constructor reads the mapping. Validate locates the field with GetOfficeOutputGroupRowField and
 * passes the value to CheckOffices, which returns either one warning or null. No errors are ever
 * produced.
 */
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Import.Validation;
using System.Collections.Generic;
using System.Data;

namespace Cydaria.HolebaseSI.Manager.Import.Validation
{
    /// <summary>
    /// Checks if Office in the source has a conflict with the Manager and validates the Office value if project.xml data is imported.
    /// </summary>
    public class OfficeValidator
    {
        private Mappings _mapping;

        public OfficeValidator(XMLMappingDefinition mappingDefinition)
        {
            _mapping = Mappings.Read(mappingDefinition);
        }

        public void Validate(DataSet source, ISet<ValidationResultEntry> results)
        {
            // A null result means the mapping has no Copy field into the office on a Project
            // output group, so there is nothing to check.
            OutputGroupRowField office = GetOfficeOutputGroupRowField();
            if (office != null)
            {
                // The Group reached three Parent steps up from the field is the name used to look
                // up the source table.
                string projectSourceGroup = office.Parent.Parent.Parent.Group;
                if (source.Tables.Contains(projectSourceGroup))
                {
                    var dataTable = source.Tables[projectSourceGroup];
                    if (dataTable.Columns.Contains(office.Source) && dataTable.Rows.Count > 0)
                    {
                        // Only the first row is read; office values in any further rows are never
                        // compared.
                        object retrievedOfficeName = dataTable.Rows[0][office.Source];
                        if (retrievedOfficeName != null && retrievedOfficeName != System.DBNull.Value)
                        {
                           ValidationResultEntry resultEntry = CheckOffices(retrievedOfficeName.ToString());
                            if (resultEntry != null)
                            {
                                results.Add(resultEntry);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for an empty name. If the project already has an office, it warns on any
        /// difference in name. If the project has no office, it warns only when the imported name
        /// matches no existing office.
        /// </summary>
        private ValidationResultEntry CheckOffices(string importedOfficeName)
        {
            ValidationResultEntry resultEntry = null;

            if (!string.IsNullOrEmpty(importedOfficeName))
            {
                var projectOffice = ServiceLocator.Manager.Office.GetOfficeForProject((System.Guid)ServiceLocator.Manager.Project.CurrentProjectID);
                // This lookup runs even when the project office is found, but its result is used
                // only when the project has no office.
                var office = ServiceLocator.Manager.Office.GetOfficeFromName(importedOfficeName);

                if (projectOffice != null)
                {
                    var projectOfficeName = projectOffice.Get<string>("Name");
                    // String != is an ordinal, case-sensitive comparison: a project office "Leeds"
                    // against an imported "LEEDS" still produces the warning.
                    if (projectOfficeName != importedOfficeName)
                    {
                        resultEntry = new ValidationResultEntry(ValidationResultEntry.EntryType.Warning,
                            string.Format("Current Project Office: '{0}' is different to the Office in the import file: '{1}'. Current Project Office will not be changed.",
                            projectOfficeName,
                            importedOfficeName));
                    }
                }
                else if (office == null)
                {
                    resultEntry = new ValidationResultEntry(ValidationResultEntry.EntryType.Warning,
                        string.Format("Office in the import file: '{0}' does not currently exist. If Project data is imported a new Office will be created and the current Project's Office will be updated.",
                            importedOfficeName));
                }
            }
            return resultEntry;
        }

        /// <summary>
        /// Returns the first match in mapping order. The output group must be named exactly
        /// "Project", and only Copy fields count, so an office filled by an Evaluate expression is
        /// not found.
        /// </summary>
        private OutputGroupRowField GetOfficeOutputGroupRowField()
        {
            foreach (InputGroup entry in _mapping.InputGroups)
            {
                foreach (OutputGroup outputGroup in entry.OutputGroups)
                {
                    if (outputGroup.Group == "Project")
                    {
                        foreach (OutputGroupRow row in outputGroup.Rows)
                        {
                            foreach (OutputGroupRowField field in row.Fields)
                            {
                                if (field.Destination == ModelNames.Office.EntityName && field.Mode ==  OutputGroupRowField.MappingMode.Copy)
                                {
                                    return field;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
