/*
 * Extends the configuration-pack model for laboratory test scheduling and then moves archived
 * schedule data into the live tables. AddLabModel defines a Laboratory entity and a Test Type
 * entity, each with properties, a grid, a form and form fields, plus a category pick list and a
 * collection linking laboratories to test types. AddRelationships adds a test count to schedule
 * details, references from details to sample information and from schedules to laboratories, and
 * places the laboratory field on each loaded schedule form. FinalStage runs one SQL batch that
 * builds laboratories from archived issuer names and copies archived schedules and details into
 * COR tables, then imports a report component into each project that still has archived schedules.
 * The batch writes COR_Laboratory, Laboratory, TestCount and SampleInformation columns, whose
 * names match what the other two methods define.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Form;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Form;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;

namespace Cydaria.HolebaseSI.Manager.Upgrade.CustomUpgrade
{
    public static class TestSchedulingUpgrade
    {
        /// <summary>
        /// Every definition is built in memory first and registered afterwards. Fixed Guids give
        /// the entities and properties the same KeyId on every run.
        /// </summary>
        public static void AddLabModel()
        {
            EntityDefinition eDef = new EntityDefinition(ModelNames.Laboratory.EntityName, "Laboratory");
            eDef.KeyId = new Guid("97943ec7-b4de-42c3-bc38-0d365c89976f");

            PropertyDefinition name = PropertyDefinition.NewPropertyString(eDef, ModelNames.Laboratory.NAME, 255,
                DisplayType.ShortText, "Laboratory Name");
            // The laboratory name is the entity's key column and cannot be null. FinalStage's SQL
            // fills only Id and LaboratoryName when it creates laboratories.
            name.IsKeyColumn = true;
            name.Order = 1;
            name.IsNullable = false;
            name.KeyId = new Guid("11a74f47-c750-423b-8117-d6e3f020d396");
            PropertyDefinition address = PropertyDefinition.NewPropertyString(eDef, "Address", 255, DisplayType.LongText, null);
            address.Order = 2;
            address.KeyId = new Guid("24766d6e-a758-4bf5-9338-31f65ad99abd");
            PropertyDefinition phone = PropertyDefinition.NewPropertyString(eDef, "Telephone", 255, DisplayType.ShortText, null);
            phone.Order = 3;
            phone.KeyId = new Guid("0eaea692-688e-4866-bdf1-047a43e03a69");
            PropertyDefinition email = PropertyDefinition.NewPropertyString(eDef, "Email", 255, DisplayType.ShortText, null);
            email.Order = 4;
            email.KeyId = new Guid("2b3cb11b-a1fc-46e4-b19f-5dfef4c0669b");
            PropertyDefinition mamgerName = PropertyDefinition.NewPropertyString(eDef, "LabManagerName", 255, DisplayType.ShortText, "Lab Manager Name");
            mamgerName.Order = 5;
            mamgerName.KeyId = new Guid("54cde3e0-6aeb-48b1-b6ed-0fe6481adf51");
            PropertyDefinition accreditation = PropertyDefinition.NewPropertyString(eDef, "Accreditation", 255, DisplayType.ShortText, null);
            accreditation.Order = 6;
            accreditation.KeyId = new Guid("39850c29-57e0-481a-97f8-a7b9e89ff910");

            // The entity is registered before its properties. Each property was created against
            // eDef, so AddProperty attaches it to that entity.
            ServiceLocator.CPM.Model.AddEntityWithGrid(eDef, null);
            ServiceLocator.CPM.Model.AddProperty(name);
            ServiceLocator.CPM.Model.AddProperty(address);
            ServiceLocator.CPM.Model.AddProperty(phone);
            ServiceLocator.CPM.Model.AddProperty(email);
            ServiceLocator.CPM.Model.AddProperty(mamgerName);
            ServiceLocator.CPM.Model.AddProperty(accreditation);

            // Each form field binds the form to one property. The form itself is added before its
            // fields, and fields are added in the same order as the property Order values, 1 to 6.
            FormDefinition formDef = new FormDefinition("Laboratory", eDef);
            FormFieldDefinition nameFormField  = new FormFieldDefinition(formDef, name);
            FormFieldDefinition addressFormField = new FormFieldDefinition(formDef, address);
            FormFieldDefinition phoneFormField = new FormFieldDefinition(formDef, phone);
            FormFieldDefinition emailFormField = new FormFieldDefinition(formDef, email);
            FormFieldDefinition mamgerNameFormField = new FormFieldDefinition(formDef, mamgerName);
            FormFieldDefinition accreditationFormField = new FormFieldDefinition(formDef, accreditation);
            ServiceLocator.CPM.Form.AddForm(formDef);
            ServiceLocator.CPM.Form.AddField(formDef, nameFormField);
            ServiceLocator.CPM.Form.AddField(formDef, addressFormField);
            ServiceLocator.CPM.Form.AddField(formDef, phoneFormField);
            ServiceLocator.CPM.Form.AddField(formDef, emailFormField);
            ServiceLocator.CPM.Form.AddField(formDef, mamgerNameFormField);
            ServiceLocator.CPM.Form.AddField(formDef, accreditationFormField);

            // Test Type follows the same pattern as Laboratory: key name column, then
            // registration, then form.
            EntityDefinition ttDef = new EntityDefinition(ModelNames.TestType.EntityName, "Test Type");
            ttDef.KeyId = new Guid("291e85b3-a444-42d0-8b5e-262f4fca1adb");
            PropertyDefinition ttName = PropertyDefinition.NewPropertyString(ttDef, ModelNames.TestType.NAME, 255, DisplayType.ShortText, "Test Name");
            ttName.Order = 1;
            ttName.IsKeyColumn = true;
            ttName.IsNullable = false;
            ttName.KeyId = new Guid("bd5fa912-0e74-4dc1-9e97-b6857ed70667");

            PropertyDefinition code = PropertyDefinition.NewPropertyString(ttDef, ModelNames.TestType.CODE, 255, DisplayType.ShortText, "Test Code");
            code.Order = 2;
            code.KeyId = new Guid("4abc703c-f67e-4216-a52b-b5b82d50276e");
            PropertyDefinition description = PropertyDefinition.NewPropertyString(ttDef, ModelNames.TestType.DESCRIPTION, 255, DisplayType.ShortText, null);
            description.Order = 3;
            description.KeyId = new Guid("09cad080-5ffd-44de-a0bc-1321c39b46bd");
            PropertyDefinition instructions = PropertyDefinition.NewPropertyString(ttDef, "TestInstructions", 255, DisplayType.LongText, "Test Instructions");
            instructions.Order = 4;
            instructions.KeyId = new Guid("5dcaace0-0995-43b0-8b9e-0abff23ccebf");
            // Category is a pick-list property. The group and pick-list definition created below
            // supply its values.
            PropertyDefinition testCategory = PropertyDefinition.NewPropertyPickList(ttDef, "Category");
            testCategory.Order = 5;
            testCategory.KeyId = new Guid("15a8f366-ce6b-426d-960b-1873636d6692");

            ServiceLocator.CPM.Model.AddEntityWithGrid(ttDef, null);
            ServiceLocator.CPM.Model.AddProperty(ttName);
            ServiceLocator.CPM.Model.AddProperty(code);
            ServiceLocator.CPM.Model.AddProperty(description);
            ServiceLocator.CPM.Model.AddProperty(instructions);
            ServiceLocator.CPM.Model.AddProperty(testCategory);

            PickListGroupDefinition pickListGroup = new PickListGroupDefinition("Test Type Category");
            pickListGroup.KeyId = new Guid("6b46d1a1-c436-4f0e-8043-cc6f6eb28d3b");
            // The pick list is tied to the Category property by entity and property name, not by
            // object, and it belongs to the "Test Type Category" group.
            PickListDefinition pickList = new PickListDefinition(testCategory.EntityName, testCategory.PropertyName, pickListGroup);

            // The group is added before the pick-list definition that refers to it.
            ServiceLocator.CPM.PickList.AddPickListGroup(pickListGroup);
            ServiceLocator.CPM.PickList.AddPickListDefinition(pickList);

            FormDefinition ttScreen = new FormDefinition("Test Type", ttDef);
            FormFieldDefinition ttNameField = new FormFieldDefinition(ttScreen, ttName);
            FormFieldDefinition codeField = new FormFieldDefinition(ttScreen, code);
            FormFieldDefinition descriptionField = new FormFieldDefinition(ttScreen, description);
            FormFieldDefinition instructionsField = new FormFieldDefinition(ttScreen, instructions);
            FormFieldDefinition testCategoryField = new FormFieldDefinition(ttScreen, testCategory);
            ServiceLocator.CPM.Form.AddForm(ttScreen);
            ServiceLocator.CPM.Form.AddField(ttScreen, ttNameField);
            ServiceLocator.CPM.Form.AddField(ttScreen, codeField);
            ServiceLocator.CPM.Form.AddField(ttScreen, descriptionField);
            ServiceLocator.CPM.Form.AddField(ttScreen, instructionsField);
            ServiceLocator.CPM.Form.AddField(ttScreen, testCategoryField);

            // The collection from Laboratory to Test Type creates a link property on Test Type. It
            // is fetched by its name, the Laboratory entity name prefixed with "uui_", so it can
            // get a fixed KeyId and a form field.
            ServiceLocator.CPM.Model.AddCollection(eDef, ttDef);
            PropertyDefinition labIdPorp = ServiceLocator.CPM.Model.GetProperty(ttDef, "uui_" + ModelNames.Laboratory.EntityName);
            labIdPorp.KeyId = new Guid("61b8271b-ca8c-4660-8b5a-8a664f3d01e3");
            // Only this field sets Header and Index in its initializer; the other Test Type fields
            // keep their defaults.
            FormFieldDefinition nameFormfield = new FormFieldDefinition(ttScreen, labIdPorp) {Header = "Laboratory", Index = 0};
            ServiceLocator.CPM.Form.AddField(ttScreen, nameFormfield);
        }

        /// <summary>
        /// Reads archived schedule data and writes it into the live tables in one batch, then
        /// visits affected projects. Any exception is logged and rethrown, so the caller sees the
        /// failure.
        /// </summary>
        public static void FinalStage()
        {
            try
            {
                // The statements depend on their order. Laboratories are created first, one per
                // distinct non-null IssuedTo. Then each archived schedule gets the laboratory
                // whose name equals its IssuedTo, and only after that are schedules copied with
                // their Laboratory value. Details are copied only when SampleInformation is set,
                // and those rows are then removed from the archive. Archived schedules with no
                // remaining details are deleted. Every live detail then gets TestCount 1. Each
                // live schedule's ScheduleType is set to a fixed pick-list value from the "Test
                // Schedule Type" group, matched through the schedule's project config pack.
                string sql = @"



                    INSERT INTO [dbo].[COR_Laboratory]
                               ([Id]           
                               ,[LaboratoryName]
                              )
                    SELECT newid(), IssuedTo FROM (
                    select distinct IssuedTo from ARC_TestingSchedule WHERE IssuedTo is not null
                    ) t

                    UPDATE ARC_TestingSchedule SET Laboratory = l.Id
                    FROM [COR_Laboratory] l
                    WHERE ARC_TestingSchedule.IssuedTo = l.LaboratoryName


                    INSERT INTO [dbo].[COR_TestingSchedule]
                               ([Id]
                               ,[sysUser]
                               ,[sysDate]
                               ,[sysAction]
                               ,[sysActionDesc]
                               ,[Snapshot]
                               ,[AssociatedFileReference]
                               ,[DateDue]
                               ,[DateIssue]
                               ,[PreparedBy]
                               ,[Remarks]
                               ,[ScheduleReference]
                               ,[Status]
                               ,[Project]                                                                                           
                               ,[Laboratory])
                         SELECT
                                [Id]
                               ,[sysUser]
                               ,[sysDate]
                               ,[sysAction]
                               ,[sysActionDesc]
                               ,[Snapshot]
                               ,[AssociatedFileReference]
                               ,[DateDue]
                               ,[DateIssue]
                               ,[PreparedBy]
                               ,[Remarks]
                               ,[ScheduleReference]
                               ,[Status]
                               ,[Project]
                               ,[Laboratory]
                        FROM ARC_TestingSchedule


                    INSERT INTO [dbo].[COR_TestingScheduleDetails]
                               ([Id]
                               ,[sysUser]
                               ,[sysDate]
                               ,[sysAction]
                               ,[sysActionDesc]
                               ,[Snapshot]
                               ,[AssociatedFileReference]
                               ,[COCReference]
                               ,[DateCompleted]
                               ,[DateDue]
                               ,[DependentOptions]
                               ,[DepthTop]
                               ,[Details]
                               ,[LocationID]
                               ,[Method]
                               ,[Preparation]
                               ,[Remarks]
                               ,[SampleID]
                               ,[SampleReference]
                               ,[Testmethod]
                               ,[TestName]
                               ,[Status]
                               ,[Type]
                               ,[TestingSchedule]
                               ,[Project]                               
                               ,[SampleInformation])
                         SELECT 
                                [Id]
                               ,[sysUser]
                               ,[sysDate]
                               ,[sysAction]
                               ,[sysActionDesc]
                               ,[Snapshot]
                               ,[AssociatedFileReference]
                               ,[COCReference]
                               ,[DateCompleted]
                               ,[DateDue]
                               ,[DependentOptions]
                               ,[DepthTop]
                               ,[Details]
                               ,[LocationID]
                               ,[Method]
                               ,[Preparation]
                               ,[Remarks]
                               ,[SampleID]
                               ,[SampleReference]
                               ,[Testmethod]
                               ,[TestName]
                               ,[Status]
                               ,[Type]
                               ,[TestingSchedule]
                               ,[Project]                               
                               ,[SampleInformation]
                        FROM ARC_TestingScheduleDetails
                        WHERE SampleInformation is not null

                    DELETE FROM ARC_TestingScheduleDetails WHERE SampleInformation is not null
                    DELETE FROM ARC_TestingSchedule WHERE Id not in 
                    (
                        SELECT TestingSchedule FROM ARC_TestingScheduleDetails
                    )
                
                    UPDATE COR_TestingScheduleDetails SET [TestCount] = 1

                    UPDATE COR_TestingSchedule SET ScheduleType = t.Id
                    FROM 
                    COR_TestingSchedule ts
                    INNER JOIN COR_Project p on p.Id = ts.Project
                    INNER JOIN
                    (
                    SELECT DISTINCT p.Id, p.ConfigPack FROM CPM_PickList p
                    INNER JOIN CPM_PickListGroupDefinition g ON g.Id = p.PickListGroupDefinition
                    WHERE Value = 'Holebase SI' and g.Name = 'Test Schedule Type'
                    ) t ON t.ConfigPack = p.ConfigPack

                     select distinct t.project from ARC_TestingSchedule t
                      INNER JOIN cor_project p on p.Id = t.Project
                      WHERE (p.sysAction != 'delete' or p.sysAction is null) AND p.HasData = 1

            ";

                // Holds the project Ids returned by the batch's closing SELECT. These are
                // non-deleted projects with HasData = 1 that still own archived schedules.
                List<Guid> projectToUpgrade = new List<Guid>();


                // The INSERT, UPDATE and DELETE statements produce no result set, so the reader's
                // rows are those of the final SELECT. Column 0 is the project Id.
                using (IDataReader dataReader = ServiceLocator.DirectSQLManager.ExecuteReader(sql))
                {
                    while (dataReader.Read())
                    {
                        Guid projecId = dataReader.GetGuid(0);
                        projectToUpgrade.Add(projecId);
                    }
                }

                // All Ids are gathered and the reader disposed before any project is opened. Each
                // project is opened first so that the component import goes into that project. A
                // fresh resource stream is read on each pass.
                foreach (var id in projectToUpgrade)
                {
                    ServiceLocator.Manager.Project.OpenProject(id);

                    var reportComponent = ServiceLocator.GetFromResourcesAsStream("ArchiveTestScheduleReportView.hbc");
                    ServiceLocator.CPM.ComponentImport.Import(reportComponent, false);
                }

                // Returns the service locator from the last opened project to system level once
                // every project has been processed.
                ServiceLocator.ResetToSystemLevel();
            }
            catch (Exception ex)
            {
                Log.Error("Error porting test schedules from archive tables", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Extends the existing schedule entities rather than creating new ones, so those entities
        /// must already exist when this runs.
        /// </summary>
        public static void AddRelationships()
        {
            EntityDefinition tsdDef = ServiceLocator.CPM.Model.GetEntity(ModelNames.TestingScheduleDetails.EntityName);
            // Integer Test Count property on schedule details. FinalStage's SQL sets a TestCount
            // column to 1 on every live detail row.
            PropertyDefinition testCountProp = PropertyDefinition.NewPropertyIntegar(tsdDef, ModelNames.TestingScheduleDetails.TEST_COUNT, "Test Count");
            testCountProp.KeyId = new Guid("cc885668-dcef-4641-80c3-7bd448cf8d3f");
            // The config pack Id is set on the property before it is added to the model.
            ServiceLocator.CPM.Manager.SetConfigPackId(testCountProp);
            ServiceLocator.CPM.Model.AddProperty(testCountProp);

            EntityDefinition sampleDef = ServiceLocator.CPM.Model.GetEntity(ModelNames.SampleInformation.EntityName);
            // Links each schedule detail to a sample-information record using the KeyField
            // reference setting. FinalStage later copies only details whose SampleInformation is
            // set.
            ServiceLocator.CPM.Model.AddRefernce(tsdDef, sampleDef, Manager.ConfigurationPack.Model.ModelCPM.ReferenceFieldSetting.KeyField, true);

            EntityDefinition tsDef = ServiceLocator.CPM.Model.GetEntity(ModelNames.TestingSchedule.EntityName);
            EntityDefinition labDef = ServiceLocator.CPM.Model.GetEntity(ModelNames.Laboratory.EntityName);
            // Laboratory on a schedule is an optional reference, so schedules with no IssuedTo in
            // the archive stay valid with a null Laboratory.
            ServiceLocator.CPM.Model.AddRefernce(tsDef, labDef, Manager.ConfigurationPack.Model.ModelCPM.ReferenceFieldSetting.Optional, true);

            IList<FormDefinition> formDefs = ServiceLocator.CPM.Form.Load(tsDef, true);


            // The reference above creates a "uui_"-prefixed laboratory property on the schedule
            // entity. An Order of 1.07 sorts it after a property with Order 1 and before one with
            // Order 2.
            PropertyDefinition labIdPorp = ServiceLocator.CPM.Model.GetProperty(tsDef, "uui_" + ModelNames.Laboratory.EntityName);
            labIdPorp.Order = 1.07m;
            // A separate field is built for each form because each FormFieldDefinition is bound to
            // one form. If Load returns no forms, no field is added.
            foreach (FormDefinition formDef in formDefs)
            {
                FormFieldDefinition labFormField = new FormFieldDefinition(formDef, labIdPorp) {Header = "Laboratory" };
                ServiceLocator.CPM.Form.AddField(formDef, labFormField);
            }
        }
    }
}
