/*
 * Creates and fills a new database on first start, then optionally adds a sample project.
 * IsSetupRequired decides whether setup is needed. LoadInitalDBContent runs the bundled SQL
 * scripts in one transaction, upgrades the schema, stores default images and document templates,
 * imports the chosen config pack and writes setup metadata. SetupTestProject runs after that,
 * because it reads the default config pack's name to pick a sample project. The constructor fills
 * two lookups keyed by exact config pack name, and _progressStep tags each stage in the startup
 * progress feedback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Reflection;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Manager.Documents;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Upgrade;
using Cydaria.HoleBASESI.CoreResources.Manager;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using System.Security.Principal;
using System.Security.AccessControl;
using Cydaria.HolebaseSI.Model.Import;

namespace Cydaria.HolebaseSI.Manager.SystemTools
{
    using Model = Cydaria.HolebaseSI.Model;
    public class StartUpManager
    {
        /// <summary>
        /// Prefix of embedded resource names that GetConfigPacks treats as config packs; the pack
        /// name is the segment just before the ".hbp" extension.
        /// </summary>
        private const string CONFIG_PACK_RESOURCE_PATH = "Cydaria.HolebaseSI.StartupData.StartupScripts.ConfigPacks";

        /// <summary>
        /// Backing field for DoNotLoadCoreData; in this class it is read only by SetupTestProject,
        /// where true suppresses the sample project.
        /// </summary>
        private bool _doNotLoadCoreData = false;
        /// <summary>
        /// Stage number passed to SendStartupFeedback: 4 while the SQL scripts run and 5 while the
        /// config pack imports.
        /// </summary>
        private int _progressStep = 0;
        /// <summary>
        /// When _hbcStep is positive, Import_ProgressChanged reports progress from these two values
        /// instead of the event's own percentage.
        /// </summary>
        private int _hbcStep;
        private int _hbcTotalSteps;
        /// <summary>
        /// Used by SetupTestProject when the active config pack's name has no entry in
        /// _sampleProjectLookup.
        /// </summary>
        private SampleProject _defaultSampleProject;

        /// <summary>
        /// These names are the keys of both lookups and must equal the packName passed to
        /// LoadSelectedConfigPack, which also becomes the config pack's Name.
        /// </summary>
        const string ASTM_IMPERIAL_CONFIG_PACK = "ASTM I - American Default";
        const string ASTM_METRIC_CONFIG_PACK = "ASTM M - American Metric";
        const string AUSTRALIAN_CONFIG_PACK = "AUS - Australian Default";
        const string BRITISH_CONFIG_PACK = "BS - British Standard";

        /// <summary>
        /// Config pack name to the coordinate system codes switched on by LoadSelectedConfigPack;
        /// packs with no entry get none.
        /// </summary>
        private Dictionary<string, List<string>> _defaultCoordinateSystems = new Dictionary<string, List<string>>();
        /// <summary>
        /// Config pack name to the sample data that SetupTestProject imports for that pack.
        /// </summary>
        private Dictionary<string, SampleProject> _sampleProjectLookup = new Dictionary<string, SampleProject>();

        public StartUpManager()
        {
            // Sample data is loaded by default; callers clear this before SetupTestProject to skip
            // it.
            LoadSampleData = true;

            _defaultCoordinateSystems.Add(BRITISH_CONFIG_PACK, new List<string> { "SR-ORG:6971" });

            var astmCoordSystems = new List<string>
            {
                "EPSG:26701",
                "EPSG:26902",
                "EPSG:26903",
                "EPSG:26904",
                "EPSG:26905",
                "EPSG:26906",
                "EPSG:26907",
                "EPSG:26908",
                "EPSG:26909",
                "EPSG:26910",
                "EPSG:26911",
                "EPSG:26912",
                "EPSG:26913",
                "EPSG:26914",
                "EPSG:26915",
                "EPSG:26916",
                "EPSG:26917",
                "EPSG:26918",
                "EPSG:26919",
                "EPSG:26920"
            };

            // Both ASTM packs share the same list instance, so a change to one entry's list shows
            // in the other.
            _defaultCoordinateSystems.Add(ASTM_IMPERIAL_CONFIG_PACK, astmCoordSystems);
            _defaultCoordinateSystems.Add(ASTM_METRIC_CONFIG_PACK, astmCoordSystems);

            var ausCoordSystems = new List<string>
            {
                "EPSG:28358",
                "EPSG:28350",
                "EPSG:28356",
                "SR-ORG:7400",
                "EPSG:28348",
                "EPSG:28353",
                "EPSG:28355",
                "EPSG:28354",
                "EPSG:28352",
                "EPSG:28349",
                "EPSG:28351",
                "EPSG:28357"
            };

            _defaultCoordinateSystems.Add(AUSTRALIAN_CONFIG_PACK, ausCoordSystems);

            // ASTM samples are zipped CSV files that SetupTestProject reads as binary, while the
            // AGS4 samples are read as text.
            _sampleProjectLookup.Add(ASTM_IMPERIAL_CONFIG_PACK, new SampleProject
            {
                uui_MapCoordinateSystem = Guid.Parse("30A2C42B-253C-E511-80B9-00155D0A0305"),
                ResourceName = "ASTM_Imperial_SampleProject.zip",
                MappingType = XMLMappingType.ImportCSV,
                SourceFormat = SourceFormat.CSV,
                ImportMappingName = "Default - ASTM"
            });

            _sampleProjectLookup.Add(ASTM_METRIC_CONFIG_PACK, new SampleProject
            {
                uui_MapCoordinateSystem = Guid.Parse("682f0f8f-07cd-4f24-85da-4110ee733ee4"),
                ResourceName = "ASTM_Metric_SampleProject.zip",
                MappingType = XMLMappingType.ImportCSV,
                SourceFormat = SourceFormat.CSV,
                ImportMappingName = "Default - ASTM"
            });

            _sampleProjectLookup.Add(AUSTRALIAN_CONFIG_PACK, new SampleProject
            {
                uui_MapCoordinateSystem = Guid.Parse("C554CA8E-CBDB-4A95-A31B-83C5CB7E617E"),
                ResourceName = "Australian - Sample Project.ags",
                MappingType = XMLMappingType.ImportAGS4,
                SourceFormat = SourceFormat.AGS4,
                ImportMappingName = "RTA Default"
            });

            // Fallback for any pack not listed above, including the "default" name used when no
            // pack is chosen.
            _defaultSampleProject = new SampleProject
            {
                uui_MapCoordinateSystem = Guid.Parse("9D0E3B23-6E2B-4F09-99B3-40319186D582"),
                ResourceName = "SampleProject.ags",
                MappingType = XMLMappingType.ImportAGS4,
                SourceFormat = SourceFormat.AGS4,
                ImportMappingName = "Default"
            };
        }

        /// <summary>
        /// Do not load any core data that would normally be loaded.
        /// Used when we want to upgrade without overwriting standards / configuration
        /// </summary>
        public bool DoNotLoadCoreData
        {
            get { return _doNotLoadCoreData; }
            set { _doNotLoadCoreData = value; }
        }

        public bool LoadSampleData { get; set; }

        /// <summary>
        /// Quickly checks to see if the database requires setting up - false if already setup
        /// </summary>
        /// <returns></returns>
        public bool IsSetupRequired()
        {
            // A web connection never reports setup as required and runs no SQL.
            if (ServiceLocator.IsWebConnection)
            {
                return false;
            }

            // Counts user tables named CPM_EntityDefinition, so the result is 0 or 1.
            string cmdText = "SELECT Count(*) FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[CPM_EntityDefinition]') AND type in (N'U')";

            object result = null;
            try
            {
                result = ServiceLocator.DirectSQLManager.ExecuteScalar(cmdText);
            }
            catch (Exception e)
            {
                Log.Error("Error checking if Entity Definition table exist. SQL : " + cmdText, e);
                throw e;
            }

            // A null scalar is treated as a failed check rather than as "not set up".
            if (result == null)
            {
                Log.Error("Error checking if Entity Definition table exist. SQL : " + cmdText);
                throw new HBBaseException("Error checking if Entity Definition table exist.");
            }

            // The table's absence means setup is required: a count of "0" returns true and "1"
            // returns false.
            return int.Parse(result.ToString()) == 0;
        }

        /// <summary>
        /// Must run against an empty database. Only the SQL scripts share the transaction; every
        /// step after the commit runs outside it.
        /// </summary>
        public void LoadInitalDBContent(String configPackName)
        {
            using (HBSQLTransaction transaction = new HBSQLTransaction(HBSQLTransaction.DBType.Main))
            {
                // A blank name falls back to "default", so the resource read later is
                // "default.hbp".
                if (string.IsNullOrWhiteSpace(configPackName))
                {
                    configPackName = "default";
                }

                // Stage 4 tags the script progress forwarded by
                // DirectSQLManager_ExecuteScriptProgress.
                _progressStep = 4;
                IDbTransaction dbTran = transaction.Transaction;

                try
                {
                    // Script progress is forwarded only while this handler is attached; it is
                    // detached once the script finishes.
                    ServiceLocator.DirectSQLManager.ExecuteScriptProgress += DirectSQLManager_ExecuteScriptProgress;

                    // The four scripts are joined into one text and run in this order: schema,
                    // system data, model, then map.
                    String cmdText = ServiceLocator.GetFromDataProject("Schema.sql");
                    cmdText += ServiceLocator.GetFromDataProject("SysData.sql");
                    cmdText += ServiceLocator.GetFromDataProject("InitModel.sql");
                    cmdText += ServiceLocator.GetFromDataProject("MapCPM.sql");

                    ServiceLocator.DirectSQLManager.ExecuteScript(cmdText, dbTran);
                    ServiceLocator.DirectSQLManager.ExecuteScriptProgress -= DirectSQLManager_ExecuteScriptProgress;
                }
                catch (Exception e)
                {
                    ServiceLocator.GlobalLogger.LogError("Error running configpack script", e);
                    // A failed script rolls back the whole transaction, so no part of the schema
                    // is left behind, and the error is then rethrown.
                    dbTran.Rollback();
                    throw e;
                }

                // The commit comes before the upgrade checks because those read the tables the
                // scripts just created.
                dbTran.Commit();

                // ServiceLocator is reset after the critical upgrade, and again after a full
                // upgrade, before any further manager is used.
                ServiceLocator.Manager.Upgrade.CriticalCheckAndUpgrade();
                ServiceLocator.Reset();

                // UpgradeRequired must end in Ok, Ok goes straight on, and any other status stops
                // setup with an exception.
                UpgradeStatus status = ServiceLocator.Manager.Upgrade.Check();
                if (status == UpgradeStatus.UpgradeRequired)
                {
                    if (ServiceLocator.Manager.Upgrade.Upgrade() != UpgradeStatus.Ok)
                    {
                        throw new HBBaseException("Error upgrading database");
                    }
                    ServiceLocator.Reset();
                }
                else if (status != UpgradeStatus.Ok)
                {
                    throw new HBBaseException("Upgrade failed : " + status.ToString());
                }

                //add document defs after the data & schema folders are setup
                LoadDefaultMappingImages();
                // Links images only to the Project status and category picklists created by the
                // scripts.
                LoadProjectPickListImages();

                ServiceLocator.CPM.Map.CreateProjectMap();
                // Each template is created, or overwritten if a document of that name and type
                // already exists, and tagged with the config pack id.
                AddDocumentFromResource("AwaitingImage", DocumentType.boreholeLog_images, "Cydaria.HolebaseSI.StartupData.BoreholeLogs.AwaitingImage.png");
                AddDocumentFromResource("KeyHasNotBeenSet", DocumentType.boreholeLog_images, "Cydaria.HolebaseSI.StartupData.BoreholeLogs.KeyHasNotBeenSet.png");
                AddDocumentFromResource("CPT Geology Code", DocumentType.civil_profile_strip_template, "Cydaria.HolebaseSI.StartupData.BoreholeLogTemplates.CivilProfiles.CPT Geology Code.xml");
                AddDocumentFromResource("Geology Code", DocumentType.civil_profile_strip_template, "Cydaria.HolebaseSI.StartupData.BoreholeLogTemplates.CivilProfiles.Geology Code.xml");
                AddDocumentFromResource("Legend Code", DocumentType.civil_profile_strip_template, "Cydaria.HolebaseSI.StartupData.BoreholeLogTemplates.CivilProfiles.Legend Code.xml");
                AddDocumentFromResource("Geology Code2", DocumentType.civil_profile_strip_template, "Cydaria.HolebaseSI.StartupData.BoreholeLogTemplates.CivilProfiles.Geology Code2.xml");
                AddDocumentFromResource("SPT N Value", DocumentType.civil_profile_strip_template, "Cydaria.HolebaseSI.StartupData.BoreholeLogTemplates.CivilProfiles.SPT N Value.xml");

                // The config pack is imported after the templates, and the metadata is written
                // last, so a failure before this point leaves no SetupDate or DatabaseId.
                LoadSelectedConfigPack(configPackName);

                AddDBMetaData();
            }
        }

        /// <summary>
        /// Imports "&lt;packName&gt;.hbp" as the default config pack and then switches on that
        /// pack's coordinate systems. Validation errors raise HBValidationFailedException.
        /// </summary>
        private void LoadSelectedConfigPack(string packName)
        {
            _progressStep = 5;

            // The same stream is passed first to ReadComponentMetaData and then to
            // CreateConfigPack.
            Stream sdtMetaData = ServiceLocator.GetResourceStream(packName + ".hbp");
            ComponentMetaData metaData = ServiceLocator.CPM.ComponentImport.ReadComponentMetaData(sdtMetaData);

            // Creating the pack with DefaultConfigPackId makes the imported pack the default one
            // that SetupTestProject later reads.
            var configPack = new Model.ConfigurationPack.ConfigPack(ServiceLocator.CPM.Manager.DefaultConfigPackId)
            {
                Name = packName,
                Author = metaData.ConfigPack_Author,
                KeyName = metaData.ConfigPack_KeyName,
                Region = metaData.ConfigPack_Region
            };

            ServiceLocator.CPM.Import.ProgressChanged += Import_ProgressChanged;
            var validationErrors = ServiceLocator.CPM.Manager.CreateConfigPack(configPack, sdtMetaData);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Config pack failed validation",validationErrors);
            }
            ServiceLocator.CPM.Import.ProgressChanged -= Import_ProgressChanged;

            // For example, "BS - British Standard" switches on its single listed system, while
            // "default" has no entry and switches on nothing.
            if (_defaultCoordinateSystems.ContainsKey(packName))
            {
                ServiceLocator.CPM.Map.SetMapCoordinateSystemActive(_defaultCoordinateSystems[packName]);
            }
        }

        /// <summary>
        /// Example of the step-based value: with _hbcTotalSteps 4 and _hbcStep 3, step is 0.25 and
        /// percent is 25 × 2 = 50, which is the share of steps already finished.
        /// </summary>
        private void Import_ProgressChanged(object o, PrcoessEventArgs e)
        {
            int percent = e.PercentComplete;
            if (_hbcStep > 0)
            {
                double step = 1 / Convert.ToDouble(_hbcTotalSteps);
                percent = Convert.ToInt32((step * 100) * (_hbcStep - 1));
            }
            ServiceLocator.SendStartupFeedback(ServiceLocatorResources.LoadingConfiguration, _progressStep, percent);
        }

        /// <summary>
        /// Missing resources give a null stream and are skipped, so the list holds only resources
        /// that were found.
        /// </summary>
        private void AddHBCStreamToList(string resourceName, List<Stream> hbcs)
        {
            Stream hbcStream = ServiceLocator.GetResourceStream(resourceName);
            if (hbcStream != null)
            {
                hbcs.Add(hbcStream);
            }
        }

        /// <summary>
        /// Passes the script's own percentage through, tagged with the current stage.
        /// </summary>
        private void DirectSQLManager_ExecuteScriptProgress(object o, PrcoessEventArgs e)
        {
            ServiceLocator.SendStartupFeedback(ServiceLocatorResources.LoadingConfiguration, _progressStep, e.PercentComplete);
        }

        /// <summary>
        /// Keeps the DatabaseVersion row, replaces every other SYS_About row, then stores the setup
        /// time and a newly generated DatabaseId. Each call therefore gives the database a new id.
        /// </summary>
        private void AddDBMetaData()
        {
            // DateTime.Now.ToString() uses the current culture's format, so the stored text
            // depends on the machine running setup.
            About about = new About(AboutKey.SetupDate, DateTime.Now.ToString());
            About idAbout = new About(AboutKey.DatabaseId, Guid.NewGuid().ToString());

            // DatabaseVersion is kept because it records the upgrade state already applied by
            // LoadInitalDBContent.
            ServiceLocator.DirectSQLManager.ExecuteNonQuery("DELETE FROM SYS_About WHERE [Key] != '" + AboutKey.DatabaseVersion + "'");
            ServiceLocator.Persistance.Save(about);
            ServiceLocator.Persistance.Save(idAbout);
        }

        /// <summary>
        /// Returns the stored DatabaseId. It returns "New DB" when SYS_About
        /// is missing and an empty string when no DatabaseId row exists.
        /// </summary>
        public string GetStoredDatabaseId()
        {
            if (ServiceLocator.DirectSQLManager.DoesExistInDatabase("SYS_About"))
            {
                string sql = "select Value from sys_about WHERE [Key] = 'DatabaseId'";
                object result = ServiceLocator.DirectSQLManager.ExecuteScalar(sql);
                if (result == null)
                {
                    return string.Empty;
                }
                return result.ToString();
            }
            return "New DB";
        }

        /// <summary>
        /// Runs only when LoadSampleData is true and DoNotLoadCoreData is false. The sample is
        /// chosen by the default config pack's Name; for example, "AUS - Australian Default"
        /// imports the AGS4 file with the "RTA Default" mapping.
        /// </summary>
        public void SetupTestProject()
        {
            if (LoadSampleData && !_doNotLoadCoreData)
            {
                DynamicModel section = new DynamicModel("Project");
                var configPack = ServiceLocator.CPM.Manager.GetConfigPack(ServiceLocator.CPM.Manager.DefaultConfigPackId);
                SampleProject sampleProject;

                if (!_sampleProjectLookup.TryGetValue(configPack.Name, out sampleProject))
                {
                    sampleProject = _defaultSampleProject;
                }

                // Fixed values for the sample project; the coordinate system comes from the chosen
                // sample entry.
                section["ProjectID"] = "TestProject";
                section["ProjectTitle"] = "Test Project";
                section["SiteLocation"] = "Test Location";
                section["ProjectEngineer"] = "Test Engineer";
                section["ClientName"] = "Test Client";
                section["ContractorsName"] = "Test Contractor";
                section["Remarks"] = "Test Memo";
                section["uui_Status"] = Guid.Parse("F7D35E30-6D4C-44F8-B8CF-A11800A4ACD7");
                section["uui_Category"] = Guid.Parse("BEE0D9FA-E41C-4867-9568-80D265CEBE56");
                section["uui_MapCoordinateSystem"] = sampleProject.uui_MapCoordinateSystem;
                section["HasData"] = true; // just set it on automatically - needs to be true for sample project to launch.
                section["AutomaticallyCreateUndefinedPicklistEntries"] = true;
                section["AutomaticallyImportAbbreviations"] = true;
                section["uui_ConfigPack"] = ServiceLocator.CPM.Manager.DefaultConfigPackId;

                // The project is opened so that CurrentProjectID is set, which the zipped CSV
                // import below relies on.
                ServiceLocator.Manager.Project.AddProject(section);
                ServiceLocator.Manager.Project.OpenProject(section.Id);


                // save the sample data out to temp folder so that it can be imported from a file
                string tempPath = Path.Combine(ServiceLocator.UserTempDataDirectory, sampleProject.ResourceName);
                byte[] content = null;

                // CSV samples are loaded as binary under the SampleData resource prefix. Other
                // samples are loaded as text by their bare name and encoded as ASCII, so any
                // character outside ASCII is not kept.
                if (sampleProject.MappingType == XMLMappingType.ImportCSV)
                {
                    content = ServiceLocator.GetBinaryFromDataProject("Cydaria.HolebaseSI.StartupData.SampleData." + sampleProject.ResourceName);
                }
                else
                {
                    string s = ServiceLocator.GetFromDataProject(sampleProject.ResourceName);
                    content = Encoding.ASCII.GetBytes(s);
                }

                // Writes the sample into the user's temp data directory, replacing any file of the
                // same name.
                File.WriteAllBytes(tempPath, content);

                // Get The correct mapping
                var mappingType = sampleProject.MappingType;

                // The mapping is looked up by name and import type, such as "Default - ASTM" with
                // ImportCSV.
                XMLMappingDefinition mapping =
                    ServiceLocator.CPM.XMLMapping.Load(sampleProject.ImportMappingName, mappingType);

                // A missing mapping is only logged. The project already exists with no imported
                // data and is still closed below.
                if (mapping == null)
                {
                    Log.Error("Could not find import mapping : " + sampleProject.ImportMappingName + ", " + mappingType.ToString());
                }
                else
                {
                    // Validation is skipped for the bundled sample, and the project and map are
                    // configured from the imported data.
                    ImportOptions options = new ImportOptions
                    {
                        ProcessProject = true,
                        ConfigureMap = true,
                        SkipValidation = true
                      
                    };

                    ImportPreparationResult prep = null;

                    // Both branches target the same project, since the project opened above is
                    // section.Id.
                    if (sampleProject.MappingType == XMLMappingType.ImportCSV)
                    {
                        prep = ServiceLocator.Manager.Import.ImportZippedCsv(ServiceLocator.Manager.Project.CurrentProjectID.Value, SourceFormat.CSV, mapping, tempPath, options);
                    }
                    else
                    {
                        prep = ServiceLocator.Manager.Import.Import(section.Id, sampleProject.SourceFormat, mapping, tempPath, options);
                    }

                    // The preparation step only builds prep; this second call performs the import,
                    // using the snapshot value from options.
                    ServiceLocator.Manager.Import.Import(prep, false, options.Snapshot);
                }

                // The sample project is closed so that startup ends with no project open.
                ServiceLocator.Manager.Project.CloseProject();
            }
        }

        private void LoadProjectPickListImages()
        {
            // We have a set list of imges we want picklists linked to that we can enumerate
            var picklistPropertyDefinitions = new List<PropertyDefinition>();
            var statusDefinition = ServiceLocator.CPM.Model.GetProperty("Project", "uui_Status");
            var categoryDefinition = ServiceLocator.CPM.Model.GetProperty("Project", "uui_Category");
            picklistPropertyDefinitions.Add(statusDefinition);
            picklistPropertyDefinitions.Add(categoryDefinition);

            SetProjectPickListImages(picklistPropertyDefinitions);
        }

        /// <summary>
        /// For every picklist entry, looks for an unselected and a selected image resource, built
        /// as prefix.Entity.Property.Value.png. Each image found replaces any document of the same
        /// name and type and is then linked to that picklist entry.
        /// </summary>
        private void SetProjectPickListImages(List<PropertyDefinition> picklistPropertyDefinitions)
        {
            foreach (var picklistDef in picklistPropertyDefinitions)
            {
                foreach (var picklist in ServiceLocator.CPM.PickList.GetPickListsForProperty(picklistDef))
                {
                    var unselectedImageKey = "Cydaria.HolebaseSI.StartupData.SystemPickListImages." + picklistDef.EntityName + "." + picklistDef.PropertyName + "." + picklist.Value + ".png";
                    var selectedImageKey = "Cydaria.HolebaseSI.StartupData.SystemPickListImagesSelected." + picklistDef.EntityName + "." + picklistDef.PropertyName + "." + picklist.Value + ".png";
                    // A missing resource gives null content, and that image is simply skipped.
                    var unselectedContent = ServiceLocator.GetBinaryFromDataProject(unselectedImageKey);
                    var selectedContent = ServiceLocator.GetBinaryFromDataProject(selectedImageKey);

                    if (unselectedContent != null)
                    {
                        // Documents are found by the picklist value as name, so an earlier image
                        // with that name is deleted before the new one is saved.
                        var document = ServiceLocator.Manager.Document.GetDocument(picklist.Value, DocumentType.mapImages);
                        if (document != null)
                        {
                            ServiceLocator.Manager.Document.DeleteDocument(document);
                        }
                        document = new Document { Name = picklist.Value, Type = DocumentType.mapImages };
                        // Wait() blocks until the save finishes, so the link below refers to a
                        // stored document.
                        ServiceLocator.Manager.Document.SaveDocumentAsync(document, unselectedContent).Wait();
                        ServiceLocator.Manager.Document.LinkDocument(picklist.Id, "PickList", document);
                    }


                    if (selectedContent != null)
                    {
                        var document = ServiceLocator.Manager.Document.GetDocument(picklist.Value, DocumentType.mapImagesSelected);
                        if (document != null)
                        {
                            ServiceLocator.Manager.Document.DeleteDocument(document);
                        }
                        document = new Document { Name = picklist.Value, Type = DocumentType.mapImagesSelected };
                        ServiceLocator.Manager.Document.SaveDocumentAsync(document, selectedContent).Wait();
                        ServiceLocator.Manager.Document.LinkDocument(picklist.Id, "PickList", document);
                    }
                }
            }
        }

        /// <summary>
        /// Both flags are constants set to true, so a missing document is created and an existing
        /// one is reused and overwritten. The document is tagged with the config pack id, and
        /// missing resource content is logged instead of saved.
        /// </summary>
        private void AddDocumentFromResource(string name, DocumentType type, string resource)
        {
            const bool addtoLibary = true;
            const bool replaceCore = true;
            bool existingDocument = false;
            var doc = ServiceLocator.Manager.Document.GetDocument(name, type);
            // Records whether the document existed before a new object can be put into doc.
            existingDocument = (doc != null); 
            if (doc == null && addtoLibary)
            {
                doc = new Document { Name = name, Type = type };
            }
            if (doc != null)
            {
                if ((existingDocument && replaceCore) || !existingDocument)
                {
                    ServiceLocator.CPM.Manager.SetConfigPackId(doc);
                    byte[] content = ServiceLocator.GetBinaryFromDataProject(resource);
                    if (content != null)
                    {
                        ServiceLocator.Manager.Document.SaveDocumentAsync(doc, content).Wait();
                    }
                    else
                    {
                        Log.Error("Data null for resource : " + resource);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the default and selected point marker images. Unlike AddDocumentFromResource, it
        /// looks up no existing document and does not check for null content before saving.
        /// </summary>
        public static void LoadDefaultMappingImages()
        {
            byte[] imageData = ServiceLocator.GetBinaryFromDataProject("Cydaria.HolebaseSI.StartupData.MapImages.DefaultPoint.png");
            byte[] imageSelectedData = ServiceLocator.GetBinaryFromDataProject("Cydaria.HolebaseSI.StartupData.MapImages.SelectedDefaultPoint.png");

            var image = new Document { Name = "DefaultPoint", Type = DocumentType.PointMarker };
            var selectedImage = new Document { Name = "SelectedDefaultPoint", Type = DocumentType.PointMarker };
            ServiceLocator.Manager.Document.SaveDocumentAsync(image, imageData).Wait();
            ServiceLocator.Manager.Document.SaveDocumentAsync(selectedImage, imageSelectedData).Wait();
        }

        /// <summary>
        /// Lists the config pack names embedded as .hbp resources, in sorted resource order. The
        /// name is the second-to-last dot-separated segment; for example, "...ConfigPacks.BS -
        /// British Standard.hbp" gives "BS - British Standard".
        /// </summary>
        public List<string> GetConfigPacks()
        {
            var packs = new List<string>();

            // Resources are read from the assembly that defines StartUpDataDummyClass's type.
            foreach (string resource in Assembly.GetAssembly(ServiceLocator.StartUpDataDummyClass.GetType()).GetManifestResourceNames().OrderBy(r => r))
            {
                if (resource.StartsWith(CONFIG_PACK_RESOURCE_PATH))
                {
                    // Because the split is on every dot, a pack name that itself contains a dot
                    // yields only its last segment.
                    var parts = resource.Split('.');
                    int tempPackNameIndex = parts.Length - 2;
                    int extIndex = parts.Length - 1;

                    if (parts.Count() > 0 && parts[extIndex] == "hbp")
                    {
                        packs.Add(parts[tempPackNameIndex]);
                    }
                }
            }
            return packs;
        }
    }
}
