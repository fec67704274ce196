/*
 * Reads and writes the tests assigned to each sample of a testing schedule, together with the
 * laboratory and test-type lookups used to choose them. Load builds ScheduledSample objects from
 * the schedule's detail rows, then attaches TestType objects by combining
 * GetTestTypesForTestSchedule with the rows from GetSampleTestTypeLinks, matched on sample id and
 * test name. Save goes the other way: it checks every sample with ValidationScheduledSample,
 * matches existing detail rows on sample and test name, and then sends inserts, updates and
 * deletes through the direct SQL manager. ImportTests merges TestType elements from an XML file
 * into one laboratory's test types and saves them only when model validation reports no errors. In
 * the hand-written SQL, rows whose sysAction is 'delete' are treated as absent.
 */
using NHibernate.Criterion;
using NHibernate.Transform;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Model.Scheduling;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Picklist.Transforms;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.Common.Validation.Validators;
using Cydaria.HolebaseSI.Manager.Common.Validation;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Common.Validation;
using System.Data;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using NHibernate.SqlCommand;
using Cydaria.HolebaseSI.Model.Persistance;
using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;
using JoinType = NHibernate.SqlCommand.JoinType;

namespace Cydaria.HolebaseSI.Manager.Scheduling
{
    /// <summary>
    /// Has no instance fields, and every method reaches the database through ServiceLocator, so any
    /// instance behaves like any other.
    /// </summary>
    public class SchedulingManager
    {
        public static string AT_MIS_PL_VALUE = "@mis";
        public static string CHEMTEST_VALUE = "Chemtest";
        public static string HOLEBASE_PL_VALUE = "HoleBASE SI";

        public SchedulingManager()
        {
        }

        #region Loading / Saving

        /// <summary>
        /// Loads one sample's display fields through NHibernate criteria: an inner join to its
        /// location and a left outer join to the sample type picklist.
        /// </summary>
        public ScheduledSample GetNewSample(Guid sampleId, Guid testScheduleId)
        {
            DetachedCriteria detachedCriteria = DetachedCriteria.ForEntityName(ModelNames.SampleInformation.EntityName, "samp");
            detachedCriteria.CreateCriteria(ModelNames.Location.EntityName, "loca");
            // With a left outer join, a sample that has no Type still comes back, with Type null,
            // instead of being dropped.
            detachedCriteria.CreateCriteria("samp.Type", "pl", JoinType.LeftOuterJoin);

            detachedCriteria.Add(Restrictions.Eq("samp.Id", sampleId));

            // Each alias must match a ScheduledSample property name, because the AliasToBean
            // transformer below fills properties by alias.
            detachedCriteria.SetProjection(Projections.ProjectionList()
                .Add(Projections.Alias(Projections.Property("loca." + ModelNames.Location.LOCATION_ID), "LocationId"))
                .Add(Projections.Alias(Projections.Property("samp.Id"), "uui_Sample"))
                .Add(Projections.Alias(Projections.Property("samp." + ModelNames.SampleInformation.DepthTop), "DepthTop"))
                .Add(Projections.Alias(Projections.Property("samp." + ModelNames.SampleInformation.SampleId), "SampleId"))
                .Add(Projections.Alias(Projections.Property("samp." + ModelNames.SampleInformation.SampleReference), "SampleReference"))
                .Add(Projections.Alias(Projections.Property("pl.Value"), "Type"))
                );

            detachedCriteria.SetResultTransformer(Transformers.AliasToBean<ScheduledSample>());

            ScheduledSample scheduledSample = ServiceLocator.Persistance.Load<ScheduledSample>(detachedCriteria);

            // The schedule id is not part of the queried rows, so it is set on the loaded sample
            // here.
            scheduledSample.uui_TestScheduleId = testScheduleId;

            return scheduledSample;
        }

        /// <summary>
        /// Does the same work as GetNewSample for many samples in one query and returns the results
        /// keyed by sample Id. The ids are written to SYS_Temporary under a new session id, and
        /// joining on that session limits the rows to those ids.
        /// </summary>
        public Dictionary<Guid, ScheduledSample> GetNewSamplesLookupById(IEnumerable<Guid> sampleIDs, Guid testScheduleId)
        {
            Guid sessionId = ServiceLocator.DirectSQLManager.CreateTemporarySession(sampleIDs);

            SQLCriteria criteria = SQLCriteria.For<ScheduledSample>("samp");

            // The location join is inner, so a sample whose location is missing or marked deleted
            // is left out. The picklist's sysAction test sits in the ON clause, so a deleted type
            // entry gives a null Type and the sample is still returned.
            criteria.Sql = @"FROM COR_SampleInformation samp
                       INNER JOIN SYS_Temporary temp
                               ON temp.[Key] = samp.Id
                              AND temp.[Session] = @sessionId
                       INNER JOIN COR_LocationDetails loc 
                               ON loc.Id = samp.LocationDetails
                       LEFT OUTER JOIN CPM_PickList pl
                               ON pl.Id = samp.Type
                              AND (pl.sysAction is null or pl.sysAction != 'delete')
                       WHERE (samp.sysAction is null or samp.sysAction != 'delete')
                       and (loc.sysAction is null or loc.sysAction != 'delete')";

            // The last projection selects the @testScheduleId parameter itself, so every row has
            // the schedule id and nothing has to be set afterwards.
            criteria.Projections.AddRange(new SQLProjection[] {
                new SQLProjection("LocationId", "loc." + ModelNames.Location.LOCATION_ID),
                new SQLProjection("uui_Sample", "samp.Id"),
                new SQLProjection("DepthTop", "samp." + ModelNames.SampleInformation.DepthTop),
                new SQLProjection("SampleId", "samp." + ModelNames.SampleInformation.SampleId),
                new SQLProjection("SampleReference", "samp." + ModelNames.SampleInformation.SampleReference),
                new SQLProjection("Type", "pl.Value"),
                new SQLProjection("uui_TestScheduleId", "@testScheduleId")
            });

            criteria.AddParameter("@sessionId", sessionId);
            criteria.AddParameter("@testScheduleId", testScheduleId);

            // Rows are keyed on the samp.Id column, which gives the Guid keys of the returned
            // dictionary.
            var samples = ServiceLocator.DirectSQLManager.Dictionary<Guid, ScheduledSample>(criteria, "samp.Id");

            // Clears this session's temporary id rows once the results have been read.
            ServiceLocator.DirectSQLManager.DeleteTemperaryItems(sessionId);

            return samples;
        }

        /// <summary>
        /// Returns every laboratory with only Id and name filled in; the stored name column is
        /// renamed to LaboratoryName for the transformer.
        /// </summary>
        public List<Laboratory> GetLaboratories()
        {
            DetachedCriteria detachedCriteria = DetachedCriteria.ForEntityName(ModelNames.Laboratory.EntityName);

            detachedCriteria.SetProjection(Projections.ProjectionList()
                .Add(Projections.Property("Id"), "Id")
                .Add(Projections.Alias(Projections.Property(ModelNames.Laboratory.NAME), "LaboratoryName"))
            );

            detachedCriteria.SetResultTransformer(Transformers.AliasToBean<Laboratory>());

            return ServiceLocator.Persistance.List<Laboratory>(detachedCriteria).ToList();
        }

        /// <summary>
        /// Loads a single laboratory by id through direct SQL and fills only Id and LaboratoryName.
        /// </summary>
        public Laboratory GetLaboratory(Guid labId)
        {
            SQLCriteria criteria = SQLCriteria.ForEntity(ModelNames.Laboratory.EntityName, "lab");

            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Laboratory>(x => x.Id), "lab.Id"));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Laboratory>(x => x.LaboratoryName), "lab.LaboratoryName"));

            criteria.AddWhere("lab.Id", labId, true);

            return ServiceLocator.DirectSQLManager.Load<Laboratory>(criteria);
        }

        /// <summary>
        /// The categories are the picklist entries bound to the category property of the TestType
        /// entity, so they are the same values that GetTestTypes can filter on.
        /// </summary>
        public List<BasicPicklist> GetCategories()
        {
            var property = new PropertyDefinition(new EntityDefinition(ModelNames.TestType.EntityName), ModelNames.TestType.CATEGORY);

            return ServiceLocator.CPM.PickList.GetBasicPicklistEntries(property).ToList();
        }

        /// <summary>
        /// Returns the test types of one laboratory. With no categoryId every category is included;
        /// with one, only types in that category are returned. The laboratory column is not
        /// projected here.
        /// </summary>
        public List<TestType> GetTestTypes(Guid laboratoryId, Guid? categoryId = null)
        {
            DetachedCriteria criteria = DetachedCriteria.ForEntityName(ModelNames.TestType.EntityName);

            criteria.Add(Restrictions.Eq(ModelNames.TestType.LABORATORY, laboratoryId));

            if (categoryId.HasValue && categoryId.HasValue)
            {
                criteria.Add(Restrictions.Eq(ModelNames.TestType.CATEGORY, categoryId));
            }

            // Aliases come from GetPropertyName so that they follow the TestType property names
            // the AliasToBean transformer needs.
            criteria.SetProjection(Projections.ProjectionList()
                 .Add(Projections.Alias(Projections.Property("Id"), "Id"))
                 .Add(Projections.Alias(Projections.Property(ModelNames.TestType.NAME), ModelNames.GetPropertyName<TestType>(x => x.Name)))
                 .Add(Projections.Alias(Projections.Property(ModelNames.TestType.CODE), ModelNames.GetPropertyName<TestType>(x => x.Code)))
                 .Add(Projections.Alias(Projections.Property(ModelNames.TestType.DESCRIPTION), ModelNames.GetPropertyName<TestType>(x => x.Description)))
                 .Add(Projections.Alias(Projections.Property(ModelNames.TestType.TESTINSTRUCTIONS), ModelNames.GetPropertyName<TestType>(x => x.TestInstructions)))
                 .Add(Projections.Alias(Projections.Property(ModelNames.TestType.TESTORDER), ModelNames.GetPropertyName<TestType>(x => x.TestOrder)))
            );

            criteria.SetResultTransformer(Transformers.AliasToBean<TestType>());

            return ServiceLocator.Persistance.List<TestType>(criteria).ToList();
        }

        public IList<TestType> GetTestTypesForTestSchedule(Guid testScheduleId)
        {
            // Test types are joined to schedule details by TestName, not by id, so a name shared
            // by test types of several laboratories returns one row for each of them. Load
            // therefore filters these results by laboratory.
            string sql = @"
                FROM COR_TestingSchedule ts
                INNER JOIN COR_TestingScheduleDetails tsd on tsd.TestingSchedule = ts.Id
                INNER JOIN cor_TestType tt on tsd.TestName = tt.TestName                
                WHERE ts.Id = @tsId
                    AND (tsd.sysAction != 'delete' or tsd.sysAction is null)
                    AND (ts.sysAction != 'delete' or ts.sysAction is null)
                    AND (tt.sysAction != 'delete' or tt.sysAction is null)
                ORDER BY tt.TestName
                    ";

            SQLCriteria criteria = SQLCriteria.For<TestType>();

            criteria.Sql = sql;
            criteria.AddParameter("@tsId", testScheduleId);

            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<TestType>(t => t.Id), "tt.Id"));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<TestType>(t => t.Code), "tt.TestCode"));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<TestType>(t => t.Description), "tt.Description"));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<TestType>(t => t.Name), "tt.TestName"));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<TestType>(t => t.TestInstructions), "tt.TestInstructions"));
            // Unlike GetTestTypes, this query projects the laboratory, which Load needs to choose
            // between test types that share a name.
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<TestType>(t => t.uid_Laboratory), "tt.Laboratory"));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<TestType>(t => t.TestOrder), "tt.TestOrder"));

            return ServiceLocator.DirectSQLManager.List<TestType>(criteria);
        }

        /// <summary>
        /// Returns one tuple per distinct detail row of the schedule: sample id, test name, test
        /// count, method and status. The ORDER BY on TestName decides the order in which Load adds
        /// tests to each sample.
        /// </summary>
        public List<Tuple<Guid, string, int, string, Guid?>> GetSampleTestTypeLinks(Guid testScheduleId)
        {
            List<Tuple<Guid, string, int, string, Guid?>> items = new List<Tuple<Guid, string, int, string, Guid?>>();

            DirectSQLQuery query = new DirectSQLQuery(@"
                SELECT Distinct SampleInformation, TestName, TestCount, Method, Status
                FROM COR_TestingScheduleDetails tsd
                WHERE tsd.TestingSchedule = @tsId
                    AND (tsd.sysAction != 'delete' or tsd.sysAction is null)
                ORDER BY TestName
            ");

            query.AddParameter("@tsId", testScheduleId);

            using (IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    Guid sampleId = reader.GetGuid(0);

                    // The 'as' cast turns a DBNull test name into null, which the check below then
                    // rejects with an exception.
                    string testName = reader[1] as String;

                    if (testName == null)
                        throw new HBBaseException("Test name is null for a test schedule, sample id : " + sampleId);

                    // note can be NULL so default to 1.
                    int noOfSamples = 1;

                    if (reader[2] != DBNull.Value)
                        noOfSamples = reader.GetInt32(2);

                    // A null method stays null; only the count is given a default.
                    string method = reader[3] as String;

                    Guid? status = null;

                    if (reader[4] != DBNull.Value)
                        status = reader.GetGuid(4);

                    Tuple<Guid, string, int, string, Guid?> item = Tuple.Create(sampleId, testName, noOfSamples, method, status);

                    items.Add(item);
                }
            }

            return items;
        }
        #endregion

        #region Validation

        /// <summary>
        /// Collects every failed rule and does not stop at the first, so a caller receives all
        /// problems for a sample together.
        /// </summary>
        public ValidationErrors ValidationScheduledSample(ScheduledSample sample)
        {
            ValidationErrors errors = new ValidationErrors();

            if (sample.uui_TestScheduleId == default(Guid))
            {
                errors.Add(new ValidationError("Testing Schedule Id is not set"));
            }

            // A sample with an empty test list fails here, even though Save would skip tests whose
            // count is zero.
            if (sample.TestTypes.Count == 0)
            {
                errors.Add(new ValidationError("Scheduled sample does not contain any Test Types"));
            }

            foreach (var test in sample.TestTypes)
            {
                // A test fails only when it is requested (Count above 0), has instruction text and
                // has no method. For example, Count 2, TestInstructions "see notes" and Method ""
                // fails, while Count 0 with the same values passes.
                if (test.Count > 0 && !String.IsNullOrEmpty(test.TestInstructions) && String.IsNullOrEmpty(test.Method))
                {
                    errors.Add(new ValidationError("Test Instructions required for Test type : " + test.Name));
                }
            }

            return errors;
        }
        #endregion

        #region Load and Save

        /// <summary>
        /// Syncs the schedule's detail rows with the given samples. It loads the live rows and
        /// removes each matched row from that list, so whatever remains at the end is no longer
        /// requested and is deleted. All samples are validated inside the loop before any write
        /// happens, so one invalid sample throws and nothing is written.
        /// </summary>
        public void Save(Guid testScheduleId, List<ScheduledSample> samples)
        {
            SQLCriteria criteria = SQLCriteria.ForEntity(ModelNames.TestingScheduleDetails.EntityName, "ts");

            criteria.AddWhere("ts." + ModelNames.TestingSchedule.EntityName, testScheduleId, true);
            criteria.AddWhere("ts.sysAction is null or ts.sysAction != 'delete'", true);

            IList<DynamicModel> result = ServiceLocator.DirectSQLManager.List<DynamicModel>(criteria);

            List<DynamicModel> models = new List<DynamicModel>();
            List<DynamicModel> updatedModels = new List<DynamicModel>();

            foreach (var sample in samples)
            {
                // Validation doesn't depend on testing schedules so validate each ScheduledSample
                ValidationErrors sampleErrors = ValidationScheduledSample(sample);

                if (sampleErrors.HasValidationErrors)
                {
                    throw new HBValidationFailedException("Validation failed saving Scheduled Sample", sampleErrors);
                }

                foreach (var testType in sample.TestTypes)
                {
                    // A test with a zero count is not saved, so any existing row for it stays in
                    // result and is deleted below. For example, with stored rows (S1, PSD) and
                    // (S1, Moisture) and input S1 having PSD count 2 and Moisture count 0, PSD is
                    // updated and Moisture is deleted.
                    if (testType.Count == 0)
                        continue;

                    // If it already exists in the database, load it and update it.
                    bool newEntity = false;

                    // Only the first row with the same sample and test name is reused. Any further
                    // duplicates stay in result and are deleted.
                    DynamicModel model = result.FirstOrDefault(s =>
                        s.Get<Guid>("uui_" + ModelNames.SampleInformation.EntityName) == sample.uui_Sample
                        && s.Get<string>(ModelNames.TestingScheduleDetails.TEST_NAME) == testType.Name
                    );

                    if (model == null)
                    {
                        model = new DynamicModel(ModelNames.TestingScheduleDetails.EntityName);
                        newEntity = true;
                    }
                    else
                    {
                        // Removing the matched row keeps it out of the delete set and stops a
                        // second matching test from claiming the same row.
                        result.Remove(model);
                    }

                    model.Set("uui_" + ModelNames.TestingSchedule.EntityName, sample.uui_TestScheduleId);
                    model.Set("uui_SampleInformation", sample.uui_Sample);
                    model.Set(ModelNames.TestingScheduleDetails.TEST_NAME, testType.Name);
                    model.Set(ModelNames.TestingScheduleDetails.TEST_COUNT, testType.Count);
                    model.Set(ModelNames.TestingScheduleDetails.TEST_METHOD, testType.Method);
                    // Calling .Value on the nullable current project id throws when no project is
                    // open, so saving requires a current project.
                    model.Set("uui_Project", ServiceLocator.Manager.Project.CurrentProjectID.Value);
                    model.Set("uui_Status", testType.uui_Status);

                    if (newEntity)
                    {
                        models.Add(model);
                    }
                    else
                    {
                        updatedModels.Add(model);
                    }
                }
            }

            // The three arrays do not overlap: new models, matched existing rows, and the
            // unmatched rows left over.
            ServiceLocator.DirectSQLManager.Insert(models.ToArray());
            ServiceLocator.DirectSQLManager.Update(updatedModels.ToArray());
            ServiceLocator.DirectSQLManager.Delete(result.ToArray());
        }

        /// <summary>
        /// Builds a search definition whose only filter is TestingSchedule Id equal to the given
        /// schedule.
        /// </summary>
        public SearchDefinition PrepareExport(FileInfo exportFile, Guid testScheduleId)
        {
            SearchDefinition definition = new SearchDefinition();

            PropertyDefinition id = ServiceLocator.CPM.Model.GetProperty(ModelNames.TestingSchedule.EntityName, "Id");

            definition.FilterGroup = new FilterGroup();

            definition.FilterGroup.Filters.Add(new Filter(id, Operator.Equals, testScheduleId));

            return definition;
        }

        /// <summary>
        /// Looks up the AGS 4 export mapping by its fixed name and throws instead of returning null
        /// when it is missing.
        /// </summary>
        public XMLMappingDefinition GetExportMapping()
        {
            XMLMappingDefinition mapping = ServiceLocator.CPM.XMLMapping.GetMapping("AGS 4 Testing Schedule", XMLMappingType.ExportAGS4);

            if (mapping == null)
            {
                throw new HBBaseException("Could not find 'AGS 4 Testing Schedule' AGS Export mapping");
            }

            return mapping;
        }

        public List<ScheduledSample> Load(Guid testScheduleId)
        {
            // The schedule's laboratory may be null. Below, a null laboratory means test types are
            // matched by name alone.
            DynamicModel testSchedule = ServiceLocator.Persistance.Load<DynamicModel>(ModelNames.TestingSchedule.EntityName, testScheduleId);

            Guid? labId = testSchedule.Get<Guid?>(ModelNames.TestingSchedule.LABORATORY);

            DetachedCriteria detachedCriteria = DetachedCriteria.ForEntityName(ModelNames.TestingScheduleDetails.EntityName, "TSD");
            detachedCriteria.CreateCriteria("TSD." + ModelNames.SampleInformation.EntityName, "samp");
            detachedCriteria.CreateCriteria("samp." + ModelNames.Location.EntityName, "loca");
            detachedCriteria.CreateCriteria("samp.Type", "sampType", JoinType.LeftOuterJoin);

            detachedCriteria.Add(Restrictions.Eq("TSD.uui_" + ModelNames.TestingSchedule.EntityName, testScheduleId));

            // The detail rows hold one row per sample and test. Within one schedule, the schedule
            // id and the sample columns depend only on samp.Id, so DISTINCT leaves one row per
            // sample.
            detachedCriteria.SetProjection(Projections.ProjectionList()
                .Add(Projections.Alias(Projections.Distinct(Projections.Property("samp.Id")), ModelNames.GetPropertyName<ScheduledSample>(x => x.uui_Sample)))
                .Add(Projections.Alias(Projections.Property("samp." + ModelNames.SampleInformation.DepthTop), ModelNames.GetPropertyName<ScheduledSample>(x => x.DepthTop)))
                .Add(Projections.Alias(Projections.Property("samp." + ModelNames.SampleInformation.SampleId), ModelNames.GetPropertyName<ScheduledSample>(x => x.SampleId)))
                .Add(Projections.Alias(Projections.Property("samp." + ModelNames.SampleInformation.SampleReference), ModelNames.GetPropertyName<ScheduledSample>(x => x.SampleReference)))
                .Add(Projections.Alias(Projections.Property("sampType.Value"), ModelNames.GetPropertyName<ScheduledSample>(x => x.Type)))
                .Add(Projections.Alias(Projections.Property("loca." + ModelNames.Location.LOCATION_ID), ModelNames.GetPropertyName<ScheduledSample>(x => x.LocationId)))
                .Add(Projections.Alias(Projections.Property("TSD.uui_" + ModelNames.TestingSchedule.EntityName), ModelNames.GetPropertyName<ScheduledSample>(x => x.uui_TestScheduleId)))
            );

            detachedCriteria.SetResultTransformer(Transformers.AliasToBean<ScheduledSample>());

            IList<ScheduledSample> samples = ServiceLocator.Persistance.List<ScheduledSample>(detachedCriteria);

            IList<TestType> testTypes = GetTestTypesForTestSchedule(testScheduleId);

            // Each link adds one test to its sample. Every link's sample must be among the samples
            // loaded above, otherwise an exception is thrown.
            foreach (Tuple<Guid, string, int, string, Guid?> link in GetSampleTestTypeLinks(testScheduleId))
            {
                Guid sampleId = link.Item1;
                string testName = link.Item2;
                int count = link.Item3;
                string method = link.Item4;

                Guid? uui_status = link.Item5;

                ScheduledSample ssample = samples.FirstOrDefault(t => t.uui_Sample == sampleId);

                if (ssample == null)
                    throw new HBBaseException("Could not find Test schedule details with sample id : " + sampleId);

                // Results should be alright when searching by name only. But it does include the laboratory check for an extra safety
                List<TestType> temp = testTypes.Where(t => t.Name == testName && (labId == null || t.uid_Laboratory == labId.Value)).ToList();

                TestType testType = null;

                if (temp.Count() > 0)
                {
                    // The per-sample values below are set on the object returned by Clone, not on
                    // the entry in testTypes, which other links can also match.
                    testType = temp[0].Clone();
                }
                else
                {
                    temp = testTypes.Where(t => t.Name == testName).ToList();

                    if (temp.Count() > 0)
                    {
                        testType = temp[0].Clone();
                    } 
                    else
                    {
                        testType = new TestType()
                        {
                            Name = testName,
                        };
                    }
                }

                // Count, method and status come from the detail row, not from the test type
                // definition.
                testType.Count = count;
                testType.Method = method;
                testType.uui_Status = uui_status;

                ssample.TestTypes.Add(testType);
            }

            return samples.ToList();
        }

        /// <remarks>New and updated tests are written to the database only when validation passes.
        /// Existing tests whose names are not in the xml file are left in place, as tests are a shared resource.
        /// </remarks>
        public ValidationErrors ImportTests(String fileName, Guid laboratoryId)
        {
            // Returns the validation errors. An empty collection means the tests were saved.
            ValidationErrors errors = new ValidationErrors();

            // The file is read here. The select runs lazily when the foreach below enumerates it
            // once. A missing attribute gives null through the explicit string conversion.
            var tests = from test in XElement.Load(fileName).Descendants("TestType")
                        select new TestType()
                        {
                            Id = Guid.NewGuid(),
                            uid_Laboratory = laboratoryId,
                            Name = (string)test.Attribute("Name"),
                            DisplayName = (string)test.Attribute("DisplayName"),
                            Code = (string)test.Attribute("TestCode"),
                            Description = (string)test.Attribute("Description"),
                            TestInstructions = (string)test.Attribute("TestInstructions"),
                        };

            // Load up existing Test Types for the Lab
            DetachedCriteria criteria = DetachedCriteria.ForEntityName(ModelNames.TestType.EntityName);

            criteria.Add(Restrictions.Eq(ModelNames.TestType.LABORATORY, laboratoryId));

            // Matched rows are removed from this list, so if the file holds the same name twice,
            // the first entry updates the stored row and the later one becomes a new model.
            IList<DynamicModel> result = ServiceLocator.Persistance.List<DynamicModel>(criteria);

            List<DynamicModel> newModels = new List<DynamicModel>();   // Stored the newly inserted test types
            List<DynamicModel> updatedModels = new List<DynamicModel>();  // Stored the updated models so that we can use bulk update instead of merge

            foreach (TestType test in tests)
            {
                bool newEntity = false;

                // The stored name is looked up first by the display name (or by Name when
                // DisplayName is blank), then by Name. For example, Name="PSD" with
                // DisplayName="Particle Size" matches a stored "Particle Size" first and otherwise
                // a stored "PSD".
                DynamicModel model = result.FirstOrDefault(t => t.Get<String>(ModelNames.TestType.NAME) == (String.IsNullOrWhiteSpace(test.DisplayName) ? test.Name : test.DisplayName))
                    ?? result.FirstOrDefault(t => t.Get<String>(ModelNames.TestType.NAME) == test.Name);

                if (model == null)
                {
                    model = new DynamicModel(ModelNames.TestType.EntityName);

                    newEntity = true;
                }
                else
                {
                    result.Remove(model);
                }

                // The display name replaces the name after the existing row has been matched, first
                // on the name that is stored and then on the file's Name attribute. When the two
                // differ, the stored name is the display name.
                if (!String.IsNullOrWhiteSpace(test.DisplayName))
                    test.Name = test.DisplayName;

                model.Set(ModelNames.TestType.NAME, test.Name);
                model.Set(ModelNames.TestType.DISPLAYNAME, test.DisplayName);
                model.Set(ModelNames.TestType.CODE, test.Code);
                model.Set(ModelNames.TestType.DESCRIPTION, test.Description);
                model.Set(ModelNames.TestType.LABORATORY, test.uid_Laboratory);
                model.Set(ModelNames.TestType.TESTINSTRUCTIONS, test.TestInstructions);

                if (newEntity)
                {
                    newModels.Add(model);
                }
                else
                {
                    updatedModels.Add(model);
                }
            }

            // New and updated models are validated together in one call, so the rules can see the
            // whole imported set.
            List<DynamicModel> models = new List<DynamicModel>();
            models.AddRange(newModels);
            models.AddRange(updatedModels);

            // Only models with errors are kept. Each entry pairs a model with its errors.
            var errorList = ServiceLocator.Manager.Model.Validate(models, DefaultValidator.DatabaseAndLocal(Validations.ParentIdAndKeyField, Validations.ParentIdAndKeyField)).Where(kvp => kvp.Value.HasValidationErrors);

            // Saving is all or nothing: one error in any model means none of the new or updated
            // tests are written.
            if (errorList.Count() == 0)
            {
                ServiceLocator.Persistance.Save(newModels.ToArray());
                ServiceLocator.Persistance.Update(updatedModels.ToArray());
            }
            else
            {
                foreach (var kvp in errorList)
                {
                    foreach(var err in kvp.Value)
                    {
                        // Each message starts with the model's test name, so the caller can tell
                        // which imported test failed.
                        ValidationError error = new ValidationError(err.Property, kvp.Key[ModelNames.TestType.NAME] + " : " + err.Message);
                        errors.Add(error);
                    }
                }
            }

            return errors;
        }
        #endregion
    }
}
