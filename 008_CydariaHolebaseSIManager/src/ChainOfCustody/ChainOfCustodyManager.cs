/*
 * Manages chain-of-custody batches. A batch is the set of non-deleted COR_ChainOfCustody rows in
 * the current project that share one COCReference, with one row per linked sample, each repeating
 * the batch header. Save validates the reference, renames rows, soft-deletes rows for samples no
 * longer listed, refreshes the rest and inserts rows for new samples. Load and LoadAll rebuild
 * header objects by grouping those rows. Deletion is soft: rows get sysAction 'delete' and the
 * queries here skip them. Export and PrepareExport re-save a batch before filtering on its
 * reference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ChainOfCustody;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Export;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Persistance;
using NHibernate.Criterion;
using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;

namespace Cydaria.HolebaseSI.Manager.ChainOfCustody
{
    public class ChainOfCustodyManager
    {
        /// <summary>
        /// Returns the IDs of samples joined to a live CoC row with the given reference in the
        /// current project, using NHibernate criteria instead of direct SQL.
        /// </summary>
        public IList<Guid> GetLinkedSampleIds(string reference)
        {
            DetachedCriteria samples = DetachedCriteria.ForEntityName(ModelNames.SampleInformation.EntityName, "samp");

            samples.CreateCriteria("ChainOfCustody", "coc");

            samples.Add(Restrictions.Eq("coc.COCReference", reference));
            // The IsNull branch is needed because in SQL a comparison on a null sysAction is never
            // true, so rows that carry no action would otherwise drop out; the SQL strings below
            // use the same pattern.
            samples.Add(Restrictions.Or(Restrictions.IsNull("coc.sysAction"), Restrictions.Not(Restrictions.Eq("coc.sysAction", SysAction.delete))));
            samples.Add(Restrictions.Eq("uui_Project", ServiceLocator.Manager.Project.CurrentProjectID));

            // Projecting only samp.Id makes the list hold Guids instead of whole entities.
            samples.SetProjection(Projections.Property("samp.Id"));

            return ServiceLocator.Persistance.List<Guid>(samples);
        }

        /// <summary>
        /// Rewrites the header fields, reference and sysUser on every live row of a batch in one
        /// statement, leaving sample links and container counts as they are; a blank reference on
        /// either side throws before the database is touched.
        /// </summary>
        public void UpdateDetails(ChainOfCustodyDetails chainOfCustodydetails, string originalReference)
        {
            if (string.IsNullOrWhiteSpace(originalReference) || string.IsNullOrWhiteSpace(chainOfCustodydetails.Reference))
                throw new HBPersistanceException(string.Format("Attempt to update CoC reference from '{0}' to '{1}'", originalReference, chainOfCustodydetails.Reference));

            // Matching on @oldReference while setting COCReference lets this one statement also
            // rename the batch, e.g. rows under 'COC1' move to 'COC2' when Reference is 'COC2' and
            // originalReference is 'COC1'.
            var updateQuery = new DirectSQLQuery(@"UPDATE COR_ChainOfCustody
                                 SET COCReference = @updatedReference,
                                     BatchReference = @batchReference,
                                     SamplesTo = @samplesTo,
                                     SamplesFrom = @samplesFrom,
                                     DateDispatched = @dateDispatched,
                                     Remarks = @remarks,
                                     sysUser = @user                                     
                                 WHERE COCReference = @oldReference
                                 AND Project = @project
                                 AND (sysAction is null or sysAction != 'delete')");

            updateQuery.AddParameter("@updatedReference", chainOfCustodydetails.Reference);
            updateQuery.AddParameter("@batchReference", chainOfCustodydetails.BatchReference);
            updateQuery.AddParameter("@samplesTo", chainOfCustodydetails.SamplesTo);
            updateQuery.AddParameter("@samplesFrom", chainOfCustodydetails.SamplesFrom);
            updateQuery.AddParameter("@dateDispatched", chainOfCustodydetails.DateDispatched);
            updateQuery.AddParameter("@remarks", chainOfCustodydetails.Remarks);
            updateQuery.AddParameter("@user", ServiceLocator.Manager.Auth.CurrentUserId);
            updateQuery.AddParameter("@oldReference", originalReference);
            updateQuery.AddParameter("@project", ServiceLocator.Manager.Project.CurrentProjectID);

            // Update the details on all rows matching this CoCReference.
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(updateQuery);
        }

        /// <summary>
        /// Stores a batch so that its live rows match exactly the given samples; originalReference
        /// is the batch's current reference, or null or blank for a new batch. Afterwards
        /// chainOfCustodydetails.NumberofContainers holds the container total over the given
        /// samples.
        /// </summary>
        public void Save(ChainOfCustodyDetails chainOfCustodydetails, string originalReference, IEnumerable<Guid> samples)
        {
            var validationErrors = ValidateChainOfCustody(chainOfCustodydetails, originalReference);

            // Validation runs before any write, so a blank or already used reference leaves the
            // database unchanged.
            if (validationErrors.HasValidationErrors)
                throw new HBValidationFailedException("The Chain of Custody failed Validation", validationErrors);

            //convert IENumerable to list as we'll need to modify it
            List<Guid> pendingSamples = samples.ToList();

            //Rename references first if required
            if (originalReference != null && originalReference != chainOfCustodydetails.Reference)
            {
                // The rename must come first: every later query in this method finds rows by the
                // new reference, so rows still under the old one would be missed and their samples
                // would get new duplicate rows.
                var updateReferenceQuery = new DirectSQLQuery();
                updateReferenceQuery.Sql =
                    @"
                    UPDATE [COR_ChainOfCustody] SET COCReference = @newReference
                    WHERE Project = @projectId
                          and COCReference = @originalReference
                          and (sysAction != 'delete' or sysAction is null)
                        ";

                updateReferenceQuery.AddParameter("@projectId", ServiceLocator.Manager.Project.CurrentProjectID);
                updateReferenceQuery.AddParameter("@originalReference", originalReference);
                updateReferenceQuery.AddParameter("@newReference", chainOfCustodydetails.Reference);

                ServiceLocator.DirectSQLManager.ExecuteNonQuery(updateReferenceQuery);
            }

            //Create temporary session for samples - this is the easiest way to get a reference
            var tempSession = ServiceLocator.DirectSQLManager.CreateTemporarySession(samples);

            //Mark linked records for deletion on the selected CoC where the sample is not in the data
            //Using a subselect here so that we don't need to manually sync the transaction - due to NH session caching

            //Make sure you add parameters in order - Parameters are cleared as soon as another begins but we want it in one command
            var markForDeletionQuery = new DirectSQLQuery();
            // The temporary session holds the given sample IDs, which the queries below read back
            // from SYS_Temporary by session ID.
            markForDeletionQuery.AddParameter("@projectId", ServiceLocator.Manager.Project.CurrentProjectID);
            markForDeletionQuery.AddParameter("@COCReference", chainOfCustodydetails.Reference);
            markForDeletionQuery.AddParameter("@SessionId", tempSession);
            // Example: a batch with live rows for samples A and D, saved with samples A, B and C,
            // has D's row marked deleted and keeps A's row for the update below.
            markForDeletionQuery.Sql =
                @"

                UPDATE COR_ChainOfCustody SET sysAction = 'delete'
                WHERE Project = @projectId
                AND COCReference = @COCReference
                AND SampleInformation not in (
                    SELECT [Key] FROM SYS_Temporary WHERE Session = @SessionId
                )
                AND (sysAction != 'delete' or sysAction is null)

            ";

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(markForDeletionQuery);


            // Load rows that already exist.
            var linkedRowQuery = SQLCriteria.ForEntity("ChainOfCustody", "coc");

            // This load must follow the soft delete so that it returns only rows whose sample is
            // still in the given set.
            linkedRowQuery.AddWhere("coc.[COCReference]", chainOfCustodydetails.Reference, true);
            linkedRowQuery.AddWhere("coc.Project", ServiceLocator.Manager.Project.CurrentProjectID, true);
            linkedRowQuery.AddWhere("coc.sysAction is null or coc.sysAction != 'delete'", true);


            IList<DynamicModel> existingLinkedRows = ServiceLocator.DirectSQLManager.List<DynamicModel>(linkedRowQuery);
            List<DynamicModel> newRowsToAdd = new List<DynamicModel>();
            int totalContainers = 0;

            // Counts come from the same temporary session, so each given sample has an entry,
            // which is zero when it has no containers.
            var containerCounts = GetContainerCountsForSamplesInTempSession(tempSession);

            // Update all persisted rows
            foreach (DynamicModel linkedRow in existingLinkedRows)
            {
                Guid sampleId = linkedRow.Get<Guid>("uui_SampleInformation");
                // The lookup relies on the deletion step having left only rows whose sample is in
                // the session, and each session key has a count.
                int containerCount = containerCounts[sampleId];
                linkedRow.Set<decimal>("NumberofContainers", containerCount);

                // update all of the relevant fields at once
                SetDynamicModelPropertiews(linkedRow, chainOfCustodydetails);

                // marked sample information id for the next step.
                pendingSamples.Remove(sampleId);

                totalContainers += containerCount;
            }

            // Stage all models that aren't persisted
            foreach (Guid linkedSample in pendingSamples)
            {
                // Continuing the example, B and C are still in pendingSamples after A was removed,
                // so each gets a new row with the batch header, its sample ID and its container
                // count.
                DynamicModel linkedRow = new DynamicModel("ChainOfCustody");

                // Set the properties
                SetDynamicModelPropertiews(linkedRow, chainOfCustodydetails);

                // the only difference is this one
                linkedRow.Set("uui_SampleInformation", linkedSample);

                int containerCount = containerCounts[linkedSample];
                linkedRow.Set<decimal>("NumberofContainers", containerCount);

                newRowsToAdd.Add(linkedRow);
                totalContainers += containerCount;
            }

            // save everything
            chainOfCustodydetails.NumberofContainers = totalContainers;
            // Writes happen only after both loops: existing rows are updated in one call and new
            // rows inserted in another.
            ServiceLocator.DirectSQLManager.Update(existingLinkedRows.ToArray());
            ServiceLocator.DirectSQLManager.Insert(newRowsToAdd.ToArray());

            //Delete the temporary items
            ServiceLocator.DirectSQLManager.DeleteTemperaryItems(tempSession);

        }

        /// <summary>
        /// Rebuilds one batch header from its live rows. Grouping by the header columns collapses
        /// the per-sample rows, and NumberofContainers is their sum, e.g. three rows with 2, 0 and
        /// 1 containers give 3.
        /// </summary>
        public ChainOfCustodyDetails Load(string reference)
        {
            var sql = @"
                    FROM COR_ChainOfCustody 
                    WHERE Project = @projectId
                    AND (sysAction != 'delete' or sysAction IS NULL)
                    AND [COCReference] = @reference
                    GROUP BY BatchReference, Remarks, COCReference, SamplesTo, AssociatedFileReference, SamplesFrom, DateDispatched
            ";


            var details = SQLCriteria.For<ChainOfCustodyDetails>();
            details.Sql = sql;

            details.IsDistinct = false;
            details.Projections.Add(new SQLProjection("NumberofContainers", "sum(NumberofContainers)"));
            details.Projections.Add(new SQLProjection("BatchReference", "[BatchReference]"));
            details.Projections.Add(new SQLProjection("Remarks", "[Remarks]"));
            details.Projections.Add(new SQLProjection("Reference", "[COCReference]"));
            details.Projections.Add(new SQLProjection("SamplesTo", "[SamplesTo]"));
            details.Projections.Add(new SQLProjection("AssociatedFileReference", "[AssociatedFileReference]"));
            details.Projections.Add(new SQLProjection("SamplesFrom", "[SamplesFrom]"));
            details.Projections.Add(new SQLProjection("DateDispatched", "[DateDispatched]"));

            details.AddParameter("@projectId", ServiceLocator.Manager.Project.CurrentProjectID);
            details.AddParameter("@reference", reference);

            return ServiceLocator.DirectSQLManager.Load<ChainOfCustodyDetails>(details);
        }

        /// <summary>
        /// Returns one header per group of live rows in the project, ordered by reference.
        /// NumberOfSamples is the row count and NumberofContainers the summed containers. A
        /// reference whose rows differ in any grouped column yields one entry per distinct
        /// combination.
        /// </summary>
        public IEnumerable<ChainOfCustodyDetails> LoadAll()
        {
            var sql = @"
                    FROM COR_ChainOfCustody 
                    WHERE Project = @projectId
                    AND (sysAction != 'delete' or sysAction IS NULL)
                    GROUP BY BatchReference, Remarks, COCReference, SamplesTo, AssociatedFileReference, SamplesFrom, DateDispatched
                    ORDER BY COCReference ASC
            ";


            var details = SQLCriteria.For<ChainOfCustodyDetails>();
            details.Sql = sql;

            details.IsDistinct = false;
            details.Projections.Add(new SQLProjection("NumberOfSamples", "count(Id)"));
            details.Projections.Add(new SQLProjection("NumberofContainers", "sum(NumberofContainers)"));
            details.Projections.Add(new SQLProjection("BatchReference", "[BatchReference]"));
            details.Projections.Add(new SQLProjection("Remarks", "[Remarks]"));
            details.Projections.Add(new SQLProjection("Reference", "[COCReference]"));
            details.Projections.Add(new SQLProjection("SamplesTo", "[SamplesTo]"));
            details.Projections.Add(new SQLProjection("AssociatedFileReference", "[AssociatedFileReference]"));
            details.Projections.Add(new SQLProjection("SamplesFrom", "[SamplesFrom]"));
            details.Projections.Add(new SQLProjection("DateDispatched", "[DateDispatched]"));

            details.AddParameter("@projectId", ServiceLocator.Manager.Project.CurrentProjectID);

            return ServiceLocator.DirectSQLManager.List<ChainOfCustodyDetails>(details);
        }

        /// <summary>
        /// Saves the batch with its currently linked samples, which keeps the sample set but
        /// refreshes the header fields and container counts. It then exports the rows with a
        /// matching COCReference to the file as AGS 4, using the mapping named 'AGS 4 Chain Of
        /// Custody'.
        /// </summary>
        public void Export(FileInfo exportFile, ChainOfCustodyDetails details)
        {
            // Passing details.Reference as originalReference means no rename takes place, and
            // validation leaves out the batch's own reference, so the batch is not reported as a
            // duplicate of itself.
            Save(details, details.Reference, GetLinkedSampleIds(details.Reference).ToList());

            SearchDefinition search = new SearchDefinition();
            PropertyDefinition property = ServiceLocator.CPM.Model.GetProperty("ChainOfCustody", "COCReference");

            search.FilterGroup = new FilterGroup();
            search.FilterGroup.Filters.Add(new Filter(property, Operator.Equals, details.Reference));

            XMLMappingDefinition exportMapping = ServiceLocator.CPM.XMLMapping.GetMapping("AGS 4 Chain Of Custody", XMLMappingType.ExportAGS4);

            // The mapping is looked up by name and type; if none is found, an ExportMapping error
            // stops the method after the save but before Export is called.
            if (exportMapping == null)
                throw new ChainOfCustodyException(ChainOfCustodyException.ErrorType.ExportMapping, "Could not find 'AGS 4 Chain Of Custody' AGS Export mapping");
            TransmissionOptions options = new TransmissionOptions();
            ServiceLocator.Manager.Export.Export(ServiceLocator.Manager.Project.CurrentProjectID.Value, SourceFormat.AGS4, exportMapping.Id, exportFile.FullName, options,  null, null, false, false, search);
        }

        /// <summary>
        /// Does the same save and builds the same reference filter as Export, but returns the
        /// search for the caller to run instead of exporting.
        /// </summary>
        public SearchDefinition PrepareExport(FileInfo exportFile, ChainOfCustodyDetails details)
        {
            
            Save(details, details.Reference, GetLinkedSampleIds(details.Reference).ToList());

            SearchDefinition search = new SearchDefinition();
            PropertyDefinition property = ServiceLocator.CPM.Model.GetProperty("ChainOfCustody", "COCReference");

            search.FilterGroup = new FilterGroup();
            search.FilterGroup.Filters.Add(new Filter(property, Operator.Equals, details.Reference));

            return search;
        }

        /// <summary>
        /// Returns the mapping for AGS Export in the manner required by the cof report mapping UI
        /// </summary>
        /// <returns></returns>
        public XMLMappingDefinition GetExportMapping()
        {
            var exportMapping = ServiceLocator.CPM.XMLMapping.GetMapping("AGS 4 Chain Of Custody", XMLMappingType.ExportAGS4);
            ServiceLocator.CPM.XMLMapping.Populate(exportMapping, false);
            return exportMapping;
        }

        
        /// <summary>
        /// Soft-deletes a whole batch by marking every row with its reference in the current
        /// project; the rows stay in the table and the queries here then skip them.
        /// </summary>
        public void Delete(ChainOfCustodyDetails details)
        {
            var deleteQuery = new DirectSQLQuery(@"

                UPDATE [COR_ChainOfCustody] SET sysAction = 'delete'
                WHERE
                COCReference = @reference
                AND Project = @projectId

            ");

            deleteQuery.AddParameter("@reference", details.Reference);
            deleteQuery.AddParameter("@projectId", ServiceLocator.Manager.Project.CurrentProjectID);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(deleteQuery);
        }
        
        /// <summary>
        /// Returns errors instead of throwing; Save turns any error into an
        /// HBValidationFailedException.
        /// </summary>
        public ValidationErrors ValidateChainOfCustody(ChainOfCustodyDetails cocDetails, string originalReference)
        {
            var validationErrors = new ValidationErrors();

            //Check for uniqueness
            if (string.IsNullOrWhiteSpace(cocDetails.Reference))
            {
                validationErrors.Add(new ValidationError("Reference is required"));
            }
            else
            {
                bool isNew = string.IsNullOrWhiteSpace(originalReference);
                
                // Counts live rows in the project that already use the new reference. When
                // editing, the extra clause leaves out rows under the original reference. Renaming
                // 'A' to 'B' while 'B' exists counts 1 and fails. Re-saving 'A' as 'A' needs rows
                // both equal to and unequal to 'A', so it counts 0 and passes.
                var checkQuery = new DirectSQLQuery
                    (string.Format(@"SELECT COUNT(DISTINCT COCReference)
                                                          FROM COR_ChainOfCustody
                                                          WHERE Project = @Project
                                                          AND COCReference = @newCoCReference
                                                          {0}
                                                          AND (sysAction is null or sysAction != 'delete')", isNew ? string.Empty : "AND COCReference != @oldCoCReference"));

                checkQuery.AddParameter("@Project", ServiceLocator.Manager.Project.CurrentProjectID);
                checkQuery.AddParameter("@newCoCReference", cocDetails.Reference);
                // The old reference parameter is added only when the clause that uses it is
                // present.
                if (!isNew)
                    checkQuery.AddParameter("@oldCoCReference", originalReference);

                int uniqueCount = Convert.ToInt32(ServiceLocator.DirectSQLManager.ExecuteScalar(checkQuery));

                if (uniqueCount > 0)
                    validationErrors.Add(new ValidationError("A Chain of Custody already exists with that name"));
            }

            return validationErrors;
        }

        /// <summary>
        /// Copies the shared header fields and the current project onto a row; the caller sets the
        /// sample link and container count.
        /// </summary>
        private void SetDynamicModelPropertiews(DynamicModel dynamicModel, ChainOfCustodyDetails chainOfCustodyDetails)
        {
            dynamicModel["BatchReference"] = chainOfCustodyDetails.BatchReference;
            dynamicModel["Remarks"] = chainOfCustodyDetails.Remarks;
            dynamicModel["COCReference"] = chainOfCustodyDetails.Reference;
            dynamicModel["SamplesTo"] = chainOfCustodyDetails.SamplesTo;
            dynamicModel["SamplesFrom"] = chainOfCustodyDetails.SamplesFrom;
            dynamicModel["DateDispatched"] = chainOfCustodyDetails.DateDispatched;
            dynamicModel["uui_Project"] = ServiceLocator.Manager.Project.CurrentProjectID;
        }

        /// <summary>
        /// Maps each sample ID in the temporary session to its number of live environmental
        /// container rows in the project. The left join keeps samples that have no containers, and
        /// count(ecd.Id) ignores the nulls this produces, so such a sample maps to 0. A sample with
        /// three live containers and one deleted one maps to 3.
        /// </summary>
        private Dictionary<Guid, int> GetContainerCountsForSamplesInTempSession(Guid sessionId)
        {
            var containerQuery = SQLCriteria.For<int>();
            containerQuery.Sql = @"FROM SYS_Temporary as temp
                       LEFT OUTER JOIN COR_EnvironmentalContainerDetails as ecd
                                    ON ecd.SampleInformation = temp.[Key]
                                   AND ecd.Project = @projectId
                                   AND (ecd.sysAction is null or ecd.sysAction != 'delete')
                       WHERE temp.[Session] = @sessionId
                       GROUP BY temp.[Key]";
            containerQuery.Parameters.Add("@projectId", ServiceLocator.Manager.Project.CurrentProjectID);
            containerQuery.Parameters.Add("@sessionId", sessionId);
            containerQuery.Projections.Add(new SQLProjection("cnt", "count(ecd.Id)"));
            // Results are keyed on temp.[Key], and the GROUP BY gives one entry per session key.
            return ServiceLocator.DirectSQLManager.Dictionary<Guid, int>(containerQuery, "temp.[Key]");
        }
    }
}
