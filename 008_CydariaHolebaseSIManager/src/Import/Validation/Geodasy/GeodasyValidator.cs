namespace Cydaria.HolebaseSI.Manager.Import.Validation.Geodasy
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
    using HolebaseSI.Model.ConfigurationPack.XMLMapping;
    using HolebaseSI.Model.Import.Validation;
	using IOC;
	using Locations.Access;
    using Mapping;
	using Cydaria.HoleBASESI.CoreResources.ValidationMessages.Import;

	/// <summary>
	///     Represents a Geodasy format validator.
	/// </summary>
	public class GeodasyValidator : IFormatValidator
	{
		private string _path;
		private XMLMappingDefinition _mappingXMLDefinition;

		/// <summary>
		///     Gets or sets the path to the Geodasy file.
		/// </summary>
		/// <value>
		///     The path to the Geodasy file being parsed.
		/// </value>
		public string Path { get { return _path; } }

		/// <summary>
		/// Initializes a new instance of the <see cref="GeodasyValidator"/> class.
		/// </summary>
		/// <param name="path">The path.</param>
        /// <param name="mappingXMLDefinition">The mapping XML definition.</param>
		/// <exception cref="ImportException">mappingXMLDefinition</exception>
		public GeodasyValidator(string path, XMLMappingDefinition mappingXMLDefinition)
		{
            if (mappingXMLDefinition == null) throw new ImportException(ImportException.Type.ArgumentNull, "mappingXMLDefinition");
			_path = path;
            _mappingXMLDefinition = mappingXMLDefinition;
		}

		/// <summary>
		/// Determines whether the Geodasy file is valid.
		/// </summary>
		/// <returns>
		///   True if the Geodasy file is valid
		/// </returns>
		public bool IsValid()
		{
			ValidationResult resultsIgnored = null;
			return IsValid(out resultsIgnored);
		}

		/// <summary>
		/// Determines whether the Geodasy file can be read and contains the current project.
		/// </summary>
		/// <returns>
		/// True if the Geodasy file is valid.
		/// </returns>
		public bool IsValid(out ValidationResult validationResult)
		{
			validationResult = new ValidationResult();

			DataSet geodasyDataSet = null;

			// The dataset is returned even when the read fails. It may then be null.
			bool readSucceeded = AccessDatabaseReader.TryRead(_path, out geodasyDataSet);

            validationResult.Data = geodasyDataSet;

            // With no current project open, a successful read counts as valid without any project
            // check.
            if (readSucceeded && Cydaria.HolebaseSI.Manager.IOC.ServiceLocator.Manager.Project.HasCurrentProject)
			{
                Mappings mappings = Mappings.Read(_mappingXMLDefinition);

                //we're only interested in the project outputGroups for this source.
                //so remove any irrelevant outputGroup definitions
                var inputGroupsToBeRemoved = new List<InputGroup>();
                foreach (var inputGroup in mappings.InputGroups)
                {
                    // Assumes every input group has an entry in Tables. Inputs feeding no Project
                    // output are dropped, which keeps the mapping run small.
                    if (mappings.Tables[inputGroup.Group].All(output => output.Group != "Project"))
                    {
                        inputGroupsToBeRemoved.Add(inputGroup);
                    }
                }

                foreach (var inputGroup in inputGroupsToBeRemoved)
                {
                    mappings.InputGroups.Remove(inputGroup);
                    // Removal is done in a second loop because InputGroups cannot be changed while
                    // it is being enumerated.
                    mappings.Tables.Remove(inputGroup.Group);
                }

                var outputDataSet = ServiceLocator.Manager.Import.Locations.GetProjectDataSet();

                var mappingProcessor = new MappingProcessor(mappings, validationResult.Data, outputDataSet);
                 
                mappingProcessor.Process();

	            string currentProjectId = (string) ServiceLocator.Manager.Project.CurrentProject["ProjectID"];
				object currentProjectExternalId = ServiceLocator.Manager.Project.CurrentProject["ExternalId"];

                // The file passes if any mapped Project row matches either the internal project id
                // or the external id.
                var proceedWithImport = outputDataSet.Tables["Project"].Rows.Cast<DataRow>().Count(row => Equals(row["ProjectID"], currentProjectId) ||
                    Equals(row["ProjectID"], currentProjectExternalId)) != 0;

                if (!proceedWithImport)
                {
                    validationResult.Entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, string.Format(GeodasyResources.ProjectIdMissing, currentProjectId)));
                    // A project mismatch turns a successful read into a failed validation.
                    readSucceeded = false;
                }
			}

			return readSucceeded;
		}
	}
}
