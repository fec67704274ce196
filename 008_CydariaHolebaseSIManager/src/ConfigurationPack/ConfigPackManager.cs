/*
 * Manages configuration packs. It lists, loads, validates and creates them, and it builds the
 * filters that limit customisation rows to the system level, a configuration pack or a project.
 * Every public CreateConfigPack overload builds a ConfigPack and ends in the stream overload. That
 * overload saves the pack, resets ServiceLocator to the new id, seeds default tree nodes, options,
 * rules and picklists, imports the package and bundled patches, and then runs the upgrade. Copying
 * from a project or another pack first exports that source to a temporary package file and sends
 * it down the same path. The criteria and raw SQL filters resolve the project and pack the same
 * way, and SetConfigPackId, CanEdit and IsProjectCustomised all read the same uui_ConfigPack and
 * uui_Project owner pair.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Form;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Validation;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.Upgrade;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Form;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Tree;
using PickListItem = Cydaria.HolebaseSI.Model.PickList;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack
{
    /// <summary>
    /// The instance keeps only the progress event and a string list. All reads and writes go
    /// through ServiceLocator, so every result depends on which project is current and which pack
    /// id ServiceLocator holds at the time of the call.
    /// </summary>
    public class ConfigPackManager
    {
        #region Constants
        private const string DEFAULT_CONFIG_PACK_ID = "75e8ce5a-7ae0-41ca-86f0-aca1e7158073";

        /// <summary>
        /// Each read parses the constant string into a new Guid, so callers get equal values but
        /// separate instances.
        /// </summary>
        public Guid DefaultConfigPackId
        {
            get { return new Guid(DEFAULT_CONFIG_PACK_ID); }
        }
        public const string CONFIG_PACK_KEY_BRITISH = "British Standard - Default";
        public const string CONFIG_PACK_KEY_ASTM = "ASTM - Default";
        /// <summary>
        /// These prefixes match the start of the messages that ValidateIsUnique builds, so callers
        /// can tell which level a duplicate lives at. The system one ends with a full stop, so it
        /// does not match the configuration pack or project messages, which continue with " in".
        /// </summary>
        public const string EXISTS_IN_SYSTEM_SUBSTRING = "Item already exists.";
        public const string EXISTS_IN_CONFIGPACK_SUBSTRING = "Item already exists in configuration pack :";
        public const string EXISTS_IN_PROJECT_SUBSTRING = "Item already exists in project :";
        #endregion

        private List<string> _activeTempTables = new List<string>();

        /// <summary>
        /// Receives every progress event the import component reports while the stream
        /// CreateConfigPack overload runs. Import_ProgressChanged relays them here.
        /// </summary>
        public event ProcessFeedbackHandler ProgressChanged;
        protected virtual void OnProgressChanged(PrcoessEventArgs e)
        {
            if (ProgressChanged != null)
                ProgressChanged(this, e);
        }
        #region PublicVirtualConstructors
        /// <summary>
        /// A pack counts as deleted only when sysAction is 'delete'. The explicit null test is
        /// needed because in SQL a null sysAction fails a plain != comparison, which would hide
        /// live packs whose sysAction was never set.
        /// </summary>
        public List<ConfigPack> GetAllConfigPacks()
        {
            var query = SQLCriteria.For<ConfigPack>("cp");
            query.AddWhere("cp.sysAction is null or cp.sysAction != 'delete'", true);
            query.AddOrder("cp.Name asc");
            // The query manager returns an untyped list, so each row is cast back to ConfigPack
            // before the result is materialised.
            return ServiceLocator.DirectSQLManager.List<ConfigPack>(query)
                .Cast<ConfigPack>()
                .ToList();
        }

        public ConfigPack GetConfigPack(Guid id)
        {
            return (ConfigPack)ServiceLocator.DirectSQLManager.Load<ConfigPack>(id);
        }

        /// <summary>
        /// Core creation path. The other overloads either land here directly or come through the
        /// private overload after exporting a source. The progress handler is attached first so
        /// that progress from the package import below reaches ProgressChanged.
        /// </summary>
        public ValidationErrors CreateConfigPack(ConfigPack configPack, Stream hbpFile)
        {
            ServiceLocator.CPM.Import.ProgressChanged += Import_ProgressChanged;

            ValidationErrors errors = new ValidationErrors();
            // Metadata is read from the package before anything is saved. This lets SaveConfigPack
            // validate the copied version, which ValidateConfigPack requires to be present and
            // parseable by System.Version.
            ComponentMetaData cmetadata = ServiceLocator.CPM.ComponentImport.ReadComponentMetaData(hbpFile);
            configPack.HBSIVersion = cmetadata.CodeVersion;
            configPack.Author = cmetadata.ConfigPack_Author;
            configPack.Region = cmetadata.ConfigPack_Region;
            configPack.KeyName = cmetadata.ConfigPack_KeyName;

            // The save happens outside the try block. A name or version failure therefore throws
            // HBValidationFailedException with no rollback, because nothing has been written yet.
            SaveConfigPack(configPack);

            try
            {
                ServiceLocator.Reset(false, configPack.Id); //We need to reset the serviceLocator here so things get created with the right ID.

                #region Add Required Picklists
                // The unit picklist group is created for the new pack before any tree nodes,
                // options or imported components.
                ServiceLocator.CPM.Unit.AddUnitPickListGroup();
                #endregion

                #region Add Required TreeNodes
                //ProjectLevel
                TreeNodeDefinition rootNode = new TreeNodeDefinition
                {
                    Expanded = true
                };
                // The three folder KeyIds are fixed literals. Every pack created here therefore
                // gets the same keys for Summary, Reports and Saved Searches, and a KeyId lookup
                // such as GetCPMEntityByKeyId finds the right folder under whichever pack filter
                // is active.
                rootNode.KeyId = new Guid("5787FBFE-BCC0-E311-988B-000C2969CA23");
                rootNode.NodeType = TreeNodeDefinition.NodeTypes.folder;
                // The Order values 1002, 2000 and 3000 place the three folders in that sequence
                // relative to each other.
                rootNode.Order = 1002M;
                rootNode.ShowCount = false;
                rootNode.Title = "Summary";

                //ProjectLevel
                TreeNodeDefinition ReportNode = new TreeNodeDefinition
                {
                    Expanded = true
                };
                ReportNode.KeyId = new Guid("EE86FBFE-BCC0-E311-988B-000C2969CA23");
                ReportNode.NodeType = TreeNodeDefinition.NodeTypes.folder;
                ReportNode.Order = 2000M;
                ReportNode.ShowCount = false;
                ReportNode.Title = "Reports";

                //ProjectLevel
                TreeNodeDefinition SavedSearchNode = new TreeNodeDefinition
                {
                    Expanded = true
                };
                SavedSearchNode.KeyId = new Guid("F186FBFE-BCC0-E311-988B-000C2969CA23");
                SavedSearchNode.NodeType = TreeNodeDefinition.NodeTypes.folder;
                SavedSearchNode.Order = 3000M;
                SavedSearchNode.ShowCount = false;
                SavedSearchNode.Title = "Saved Searches";

                // Each node is stamped before it is added. With no current project it takes
                // uui_ConfigPack from ServiceLocator.ConfigPackId, which the reset above set to
                // the new pack's id.
                ServiceLocator.CPM.Manager.SetConfigPackId(rootNode);
                ServiceLocator.CPM.Manager.SetConfigPackId(ReportNode);
                ServiceLocator.CPM.Manager.SetConfigPackId(SavedSearchNode);

                ServiceLocator.CPM.Tree.AddTreeNodeDefinition(rootNode);
                ServiceLocator.CPM.Tree.AddTreeNodeDefinition(ReportNode);
                ServiceLocator.CPM.Tree.AddTreeNodeDefinition(SavedSearchNode);
                #endregion

                #region Add Options
                // These are .NET custom date and time patterns: day before month, four-digit year,
                // and HH for a 24-hour clock.
                ServiceLocator.CPM.Option.SetOption(OptionKey.DateTimeFormat, "dd/MM/yyyy HH:mm:ss");
                ServiceLocator.CPM.Option.SetOption(OptionKey.DateFormat, "dd/MM/yyyy");
                ServiceLocator.CPM.Option.SetOption(OptionKey.TimeFormat, "HH:mm:ss");

                // The CSV delimiter and quote go through SetProjectTemplateOption, while the three
                // date and time formats use SetOption.
                ServiceLocator.CPM.Option.SetProjectTemplateOption(OptionKey.CSVDelimiter, ",");
                // The escaped literal stores a single double-quote character as the CSV quote.
                ServiceLocator.CPM.Option.SetProjectTemplateOption(OptionKey.CSVQuoteCharacter, "\"");
                #endregion

                #region Add ValidationRules
                // The three geology rules are created inactive and the two distinctness rules
                // active. ClassName is a plain string, and nothing in this method checks it
                // against a type.
                ValidationDefinition invertedGeologyRule = new ValidationDefinition
                {
                    Name = "Geology Base Greater than Geology Top",
                    ClassName = "TopDepthIsGreaterThenBaseDepthRule",
                    Description = "Check to make sure that there are no inverted geology records",
                    IsActive = false
                };

                ValidationDefinition overlappingGeologyRule = new ValidationDefinition
                {
                    Name = "No Overlapping Geology Depths",
                    ClassName = "DepthsDoNotOverlapRule",
                    Description = "Check to make sure that there are no overlapping geology records",
                    IsActive = false
                };

                ValidationDefinition geologyBelowFinalDepthRule = new ValidationDefinition
                {
                    Name = "No Geology Allowed Deeper than Hole Final Depth",
                    ClassName = "BaseDepthDoesNotExceedFinalDepthRule",
                    Description = "Check to make sure that geology records are not logged below the final depth of the hole",
                    IsActive = false
                };

                ValidationDefinition duplicateSampleIdRule = new ValidationDefinition
                {
                    Name = "Duplicate Sample IDs",
                    ClassName = "DistinctSampleIDsRule",
                    Description = "Check to make sure that Sample ID is distinct",
                    IsActive = true
                };

                ValidationDefinition duplicateContainerBarcodeRule = new ValidationDefinition
                {
                    Name = "Duplicate Sample Container Barcodes",
                    ClassName = "DistinctCTANContainerIDsRule",
                    Description = "Check to make sure that barcode is distinct",
                    IsActive = true
                };

                ServiceLocator.CPM.Validation.AddValidationRule(invertedGeologyRule);
                ServiceLocator.CPM.Validation.AddValidationRule(overlappingGeologyRule);
                ServiceLocator.CPM.Validation.AddValidationRule(geologyBelowFinalDepthRule);
                ServiceLocator.CPM.Validation.AddValidationRule(duplicateSampleIdRule);
                ServiceLocator.CPM.Validation.AddValidationRule(duplicateContainerBarcodeRule);
                #endregion

                // The Document Category and Document Status picklists are added before the package
                // import runs.
                AddDocumentMetaDataPicklists();

                // This import's errors become the returned list, replacing the empty list created
                // above. The only later step that adds to it is the upgrade check.
                errors = ServiceLocator.CPM.ComponentImport.Import(hbpFile, false);

                // The TestingSchedule form is built after the import, so it covers whatever
                // properties that entity has once the package is loaded.
                EntityDefinition ent = ServiceLocator.CPM.Model.GetEntity(ModelNames.TestingSchedule.EntityName);
                PropertyDefinition[] testingScheduleProperties = ServiceLocator.CPM.Model.GetPropertiesForEntity(ent);

                FormDefinition form = new FormDefinition("TestingSchedule", ent);
                SetConfigPackId(form);
                ServiceLocator.CPM.Form.AddForm(form);

                foreach (PropertyDefinition prop in testingScheduleProperties)
                {
                    // System properties and properties whose NHibernateType is "Project" get no
                    // form field.
                    if (!prop.IsSystemProperty && prop.NHibernateType != "Project")
                    {
                        // The property named "uui_" plus the Laboratory entity name gets Order
                        // 1.00. This changes the PropertyDefinition object itself before the field
                        // is created from it.
                        if (prop.PropertyName == "uui_" + ModelNames.Laboratory.EntityName)
                        {
                            prop.Order = 1.00M;
                        }

                        FormFieldDefinition ff = new FormFieldDefinition(form, prop);
                        // The header goes through ModelCPM.RemoveIdPrefixFromPropertyName, the
                        // same helper ValidateIsUnique uses to turn key property names into column
                        // names.
                        ff.Header = ModelCPM.RemoveIdPrefixFromPropertyName(ff.Header);
                        SetConfigPackId(ff);
                        ServiceLocator.CPM.Form.AddField(form, ff);
                    }
                }

                // A missing embedded resource throws. That exception lands in the catch block
                // below, which removes the half-built pack.
                Stream alversion = ServiceLocator.GetResourceStream("HBCPatches.AlControl.hbc");
                if (alversion == null)
                {
                    throw new Exception("Unable to retrieve AlControl XML Mapping");
                }
                ServiceLocator.CPM.ComponentImport.Import(alversion, false);

                Stream testingschedule = ServiceLocator.GetResourceStream("HBCPatches.TestScheduling.hbc");
                if (testingschedule == null)
                {
                    throw new Exception("Unable to retrieve Test Schedule XML Mapping");
                }
                ServiceLocator.CPM.ComponentImport.Import(testingschedule, false);

                // Geometry fields and the default map are created only after all three imports
                // have run.
                ServiceLocator.CPM.Model.CreateGeometryFields();
                ServiceLocator.CPM.Map.CreateDefaultMap();


                //run the configpack upgrade code as project doesnt request the databases are at the latest verison
                UpgradeStatus upgradeStatus = ServiceLocator.Manager.UpgradeConfigPack.Upgrade();
                // A non-Ok upgrade is reported as an error entry rather than thrown, so the pack
                // is kept and the caller decides what to do with it.
                if (upgradeStatus != UpgradeStatus.Ok)
                {
                    errors.Add(new ValidationError("Error upgrading configpack : " + upgradeStatus.ToString(), ValidationStatus.Error, ValidationSource.ConfigPackException));
                }
            }
            catch (Exception ex)
            {
                //Failure - Clean up after ourselves
                ServiceLocator.Persistance.Delete(configPack);
                // On any failure after the save, the pack row is deleted, every CPM_ table row
                // stamped with this pack's id is marked sysAction 'delete', the handler is
                // detached, and the original exception is rethrown with its stack intact.
                DeleteConfigPack(configPack.Id);
                ServiceLocator.CPM.Import.ProgressChanged -= Import_ProgressChanged;
                throw;
            }

            // The handler is detached on success as well, so later imports do not raise this
            // manager's event.
            ServiceLocator.CPM.Import.ProgressChanged -= Import_ProgressChanged;
            return errors;
        }

        /// <summary>
        /// Forwards import progress unchanged to this manager's own subscribers.
        /// </summary>
        private void Import_ProgressChanged(object o, PrcoessEventArgs e)
        {
            OnProgressChanged(e);
        }

        /// <summary>
        /// Runs the name checks, then requires HBSIVersion to parse as System.Version. For example,
        /// "1.2.3" passes, while "7" fails because Version needs at least a major and a minor part,
        /// and "1.2-beta" fails because of the suffix.
        /// </summary>
        public ValidationErrors ValidateConfigPack(ConfigPack configPack)
        {
            ValidationErrors toReturn = ValidateConfigPackName(configPack);

            if (string.IsNullOrWhiteSpace(configPack.HBSIVersion))
            {
                toReturn.Add(new ValidationError("Version number is required"));
            }
            else
            {
                Version parsedVersion = null;
                if (!Version.TryParse(configPack.HBSIVersion, out parsedVersion))
                {
                    toReturn.Add(new ValidationError("Version number : " + configPack.HBSIVersion + ", is not a valid version number"));
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Collects errors rather than throwing. A blank or whitespace name adds the required error
        /// and still goes on to the duplicate check.
        /// </summary>
        public ValidationErrors ValidateConfigPackName(ConfigPack configPack)
        {
            ValidationErrors toReturn = new ValidationErrors();

            if (string.IsNullOrWhiteSpace(configPack.Name))
            {
                toReturn.Add(new ValidationError("Configuration Pack Name is required"));
            }

            var allConfigPacks = this.GetAllConfigPacks();
            // The comparison ignores case, so "Main" clashes with an existing "MAIN". Rows with
            // the same Id are skipped so that Update can revalidate a pack without clashing with
            // its own stored row.
            if (allConfigPacks.Any(c => c.Name.ToLower() == configPack.Name.ToLower() && c.Id != configPack.Id))
            {
                toReturn.Add(new ValidationError("A Configuration Pack with that name already exists"));
            }

            return toReturn;
        }

        /// <summary>
        /// Checks a proposed name before any pack object exists, using a throwaway ConfigPack that
        /// carries only the name.
        /// </summary>
        public ValidationErrors ValidateConfigPackName(string newConfigPackName)
        {
            ConfigPack p = new ConfigPack
            {
                Name = newConfigPackName
            };
            return this.ValidateConfigPackName(p);
        }

        /// <summary>
        /// The source pack is read from the project's uui_ConfigPack. Passing the project id makes
        /// the private overload open that project before exporting it.
        /// </summary>
        public virtual ValidationErrors CreateConfigPack(string newConfigPackName, DynamicModel project)
        {
            ConfigPack newConfigPack = new ConfigPack
            {
                CreatedBy = ServiceLocator.Manager.Auth.CurrentUserId,
                Name = newConfigPackName,
                SourceConfigPack = project.Get<Guid>("uui_ConfigPack")
            };

            return this.CreateConfigPack(newConfigPack, project.Id, project.Get<Guid>("uui_ConfigPack"));
        }

        /// <summary>
        /// FileMode.Open throws if the file is missing. The using block closes the file after
        /// creation returns or throws.
        /// </summary>
        public virtual ValidationErrors CreateConfigPack(string newConfigPackName, string hbpFilePath)
        {
            ConfigPack newConfigPack = new ConfigPack
            {
                CreatedBy = ServiceLocator.Manager.Auth.CurrentUserId,
                Name = newConfigPackName,
            };

            using (FileStream fs = new FileStream(hbpFilePath, FileMode.Open))
            {
                return this.CreateConfigPack(newConfigPack, fs);
            }
        }

        /// <summary>
        /// Creates a new configpack from stream
        /// </summary>
        /// <param name="newConfigPackName"></param>
        /// <param name="hbpFile"></param>
        /// <returns></returns>
        public ValidationErrors CreateConfigPack(string newConfigPackName, Stream hbpFile)
        {
            ConfigPack newConfigPack = new ConfigPack
            {
                CreatedBy = ServiceLocator.Manager.Auth.CurrentUserId,
                Name = newConfigPackName
            };

            return this.CreateConfigPack(newConfigPack, hbpFile);
        }

        /// <summary>
        /// When projectId is null, the source pack is loaded through ServiceLocator.Reset instead
        /// of opening a project.
        /// </summary>
        public virtual ValidationErrors CreateConfigPack(string newConfigPackName, Guid sourceConfigPackId, Guid? projectId = null)
        {
            ConfigPack newConfigPack = new ConfigPack
            {
                CreatedBy = ServiceLocator.Manager.Auth.CurrentUserId,
                Name = newConfigPackName,
                SourceConfigPack = sourceConfigPackId
            };

            return this.CreateConfigPack(newConfigPack, projectId, sourceConfigPackId);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The project comes from projectId, or from the current project when projectId is absent.
        /// A projectId equal to the current project reuses CurrentProject, and any other id is
        /// loaded with GetProject. The pack id is taken from the argument first, then from the
        /// project's uui_ConfigPack, and then from ServiceLocator.ConfigPackId.
        /// </summary>
        public ICriterion GetConfigPackFilterCriteria(string tableAlias = null, Guid? projectId = null, Guid? configPackId = null)
        {
            string aliasStr = string.Empty;

            if (!string.IsNullOrEmpty(tableAlias))
            {
                // The alias gets a trailing dot so it can be put directly in front of each column
                // name, for example "cp" gives "cp.uui_Project".
                aliasStr = tableAlias + ".";
            }

            DynamicModel project = null;
            if (ServiceLocator.Manager.Project.HasCurrentProject && !projectId.HasValue)
            {
                project = ServiceLocator.Manager.Project.CurrentProject;
            }
            else if (projectId.HasValue)
            {
                if (ServiceLocator.Manager.Project.HasCurrentProject && ServiceLocator.Manager.Project.CurrentProjectID == projectId)
                {
                    project = ServiceLocator.Manager.Project.CurrentProject;
                }
                else
                {
                    project = ServiceLocator.Manager.Project.GetProject(projectId.Value);
                }
            }

            if (!configPackId.HasValue && project != null)
            {
                configPackId = project.Get<Guid?>("uui_ConfigPack");
            }
            if (!configPackId.HasValue)
                configPackId = ServiceLocator.ConfigPackId;

            // With no project and no pack, only system-level rows match, meaning both owner
            // columns are null.
            if (project == null && !configPackId.HasValue)
            {
                return Restrictions.And(Restrictions.IsNull(aliasStr + ModelNames.GetPropertyName<CPMEntity>(x => x.uui_Project)),
                                        Restrictions.IsNull(aliasStr + ModelNames.GetPropertyName<CPMEntity>(x => x.uui_ConfigPack)));
            }
            else if (project != null)
            {
                // With a project, the filter matches rows of the resolved pack, rows owned by the
                // project, and system rows. No row is excluded when a key appears at more than one
                // level; that precedence exists only in AppendConfigPackFilterSQL.
                return Restrictions.Or(
                    Restrictions.And(
                        Restrictions.IsNull(aliasStr + ModelNames.GetPropertyName<CPMEntity>(x => x.uui_Project)),
                        Restrictions.Eq(aliasStr + ModelNames.GetPropertyName<CPMEntity>(x => x.uui_ConfigPack), configPackId)
                       ),
                    Restrictions.Or(
                        Restrictions.And(
                            Restrictions.Eq(aliasStr + ModelNames.GetPropertyName<CPMEntity>(x => x.uui_Project), project.Id),
                            Restrictions.IsNull(aliasStr + ModelNames.GetPropertyName<CPMEntity>(x => x.uui_ConfigPack))),
                        Restrictions.And(
                            Restrictions.IsNull(aliasStr + ModelNames.GetPropertyName<CPMEntity>(x => x.uui_Project)),
                            Restrictions.IsNull(aliasStr + ModelNames.GetPropertyName<CPMEntity>(x => x.uui_ConfigPack)))));
            }
            else if (project == null && configPackId.HasValue)
            {
                // With a pack and no project, the filter matches that pack's rows plus system
                // rows.
                return Restrictions.Or(
                        Restrictions.And(
                            Restrictions.IsNull(aliasStr + ModelNames.GetPropertyName<CPMEntity>(x => x.uui_Project)),
                            Restrictions.Eq(aliasStr + ModelNames.GetPropertyName<CPMEntity>(x => x.uui_ConfigPack), configPackId)
                           ),
                        Restrictions.And(
                            Restrictions.IsNull(aliasStr + ModelNames.GetPropertyName<CPMEntity>(x => x.uui_Project)),
                            Restrictions.IsNull(aliasStr + ModelNames.GetPropertyName<CPMEntity>(x => x.uui_ConfigPack))));
            }

            throw new NotImplementedException("Should be impossible to get here");
        }

        /// <summary>
        /// Works like GetConfigPackFilterCriteria but writes raw SQL. Unlike that method, a
        /// projectId of Guid.Empty counts as no project, even when a project is current, because
        /// neither branch below accepts it.
        /// </summary>
        public IDirectSQLQuery AppendConfigPackFilterSQL(Type t, IDirectSQLQuery criteria, string cpmTableAlias = null, Guid? projectId = null, Guid? configPackId = null)
        {
            string aliasStr = string.Empty;

            if (!string.IsNullOrEmpty(cpmTableAlias))
            {
                aliasStr = cpmTableAlias + ".";
            }

            DynamicModel project = null;
            if (ServiceLocator.Manager.Project.HasCurrentProject && !projectId.HasValue)
            {
                project = ServiceLocator.Manager.Project.CurrentProject;
            }
            else if (projectId.HasValue && projectId.Value != Guid.Empty)
            {
                if (ServiceLocator.Manager.Project.HasCurrentProject && ServiceLocator.Manager.Project.CurrentProjectID == projectId)
                {
                    project = ServiceLocator.Manager.Project.CurrentProject;
                }
                else
                {
                    project = ServiceLocator.Manager.Project.GetProject(projectId.Value);
                }
            }


            if (!configPackId.HasValue && project != null)
            {
                configPackId = project.Get<Guid?>("uui_ConfigPack");
            }
            if (!configPackId.HasValue)
                configPackId = ServiceLocator.ConfigPackId;

            // Soft-deleted rows are always excluded, whichever branch below runs.
            criteria.AddWhere(string.Format("{0}SysAction != 'delete' or {0}SysAction is null", aliasStr), true);

            #region no results from the cpm level tables
            if (project == null && !configPackId.HasValue)
            {
                var where = string.Format(@"({0}Project is null AND {0}ConfigPack is null)", aliasStr);
                criteria.AddWhere(where, true);
                return criteria;
            }
            #endregion
            #region get results from Project table - precedence over the ConfigPack table
            else if (project != null)
            {
                // The type's key fields are found by creating an instance, non-public constructors
                // allowed, and calling its KeyProperties method. The type therefore needs a
                // parameterless constructor, and KeyProperties must return a List<string>, or the
                // cast throws.
                List<string> keyFields = null;
                if (t != null)
                {
                    var instance = Activator.CreateInstance(t, true);
                    var method = t.GetMethod("KeyProperties");
                    if (method != null)
                    {
                        var keyProperties = method.Invoke(instance, null);
                        if (keyProperties != null)
                        {
                            keyFields = (List<string>)keyProperties;
                        }
                    }
                }

                string whereWithInKeyFields = string.Empty;
                if (keyFields != null && keyFields.Any())
                {
                    // Key names are matched to mapped columns ignoring case. If any key has no
                    // mapped column, the counts differ and HBPersistanceException is thrown. The
                    // main table is the one that holds the Id property.
                    var mappedProperties = ServiceLocator.Persistance.GetMappedPropertiesForSavingType(t);
                    string mainTable = mappedProperties.First(x => x.PropertyName == ModelNames.GetPropertyName<HolebaseSI.Model.Entity>(e => e.Id)).TableName;
                    var mappedKeyProperties = mappedProperties.Where(x => keyFields.Contains(x.PropertyName, StringComparer.InvariantCultureIgnoreCase));
                    if (mappedKeyProperties.Count() != keyFields.Count)
                    {
                        throw new HBPersistanceException("Error appending config. pack SQL. Key-Field mismatch for type " + t.Name);
                    }

                    // Each other table holding a key column is joined to the main table on Id with
                    // aliases t1, t2 and so on. For example, a key column in table B gives " FROM
                    // [A] as t0 INNER JOIN [B] as t1 on t1.Id = t0.Id".
                    List<string> keyPropertyTables = mappedKeyProperties.Select(x => x.TableName).Distinct().Where(s => s != mainTable).ToList();

                    Dictionary<string, string> tableAliases = new Dictionary<string, string>();
                    tableAliases.Add(mainTable, "t0");
                    int ctr = 1;
                    StringBuilder joinString = new StringBuilder(" FROM [" + mainTable + "] as t0");
                    foreach (string otherTable in keyPropertyTables)
                    {
                        string otherTableAlias = "t" + ctr++;
                        tableAliases.Add(otherTable, otherTableAlias);
                        joinString.Append(" INNER JOIN [" + otherTable + "] as " + otherTableAlias + " on " + otherTableAlias + ".Id = t0.Id");
                    }

                    // The select list and ON clause are built in the same loop so their column
                    // order matches. For example, keys Name in t0 and Type in t1 give
                    // "t0.[Name],t1.[Type]" and " ON d.[Name] = t0.[Name] AND d.[Type] =
                    // t1.[Type]".
                    List<string> selectFieldlist = new List<string>();
                    StringBuilder onString = new StringBuilder();
                    foreach (var mkp in mappedKeyProperties)
                    {
                        string table = tableAliases[mkp.TableName];
                        selectFieldlist.Add(table + ".[" + mkp.ColumnName + "]");

                        if (onString.Length == 0)
                        {
                            onString.Append(" ON ");
                        }
                        else
                        {
                            onString.Append(" AND ");
                        }

                        onString.Append("d.[" + mkp.ColumnName + "] = " + table + ".[" + mkp.ColumnName + "]");
                    }

                    string keyFieldSelectString = string.Join(",", selectFieldlist);

                    // The subquery groups every visible row (pack, project or system) by its key
                    // columns and keeps groups with more than one row. It then returns the Ids of
                    // this pack's rows in those groups. For example, "Clay" existing at both pack
                    // and project level gives a count of 2, so the pack row's Id is returned and
                    // excluded below.
                    whereWithInKeyFields = string.Format(@"SELECT t0.Id
                             {0}
                             INNER JOIN (
                                 SELECT {1}
                                 {0}
                                 WHERE (sysAction != 'delete' OR sysAction is null)
                                 AND
                                 (
                                     (
                                             ConfigPack = @ConfigPackId
                                     )
                                      OR
                                     (
                                             Project = @ProjectId
                                     )
                                      OR
                                     (
                                             Project is null AND ConfigPack is null
                                     )                                     
                                 )
                                 GROUP BY {1}
                                 HAVING COUNT(*) > 1
                              ) d {2}
                              WHERE t0.ConfigPack = @ConfigPackId
                              AND (t0.sysAction != 'delete' OR t0.sysAction is null)",
                                                            joinString.ToString(),
                                                            keyFieldSelectString,
                                                            onString.ToString());
                }

                // The outer parenthesis is left open on purpose, and each branch below must close
                // it. The key-field exclusion has to sit inside the same group so that it applies
                // to all three ownership cases.
                string whereStr = @"
                         (
                             (
                                    (
                                            {0}ConfigPack = @ConfigPackId
                                    )
                                     OR
                                    (
                                            {0}Project = @ProjectId
                                    )
                                     OR
                                    (
                                            {0}Project is null AND {0}ConfigPack is null
                                    )                                     
                            )";

                if (!string.IsNullOrEmpty(whereWithInKeyFields))
                {
                    // The subquery is inlined before string.Format runs, so it must contain no
                    // literal braces. It shares @ConfigPackId and @ProjectId with the outer
                    // filter.
                    whereStr += " AND {0}Id not in (" + whereWithInKeyFields + ") )";
                }
                else
                {
                    whereStr += ")";
                }

                var criteriaWhere = string.Format(whereStr, aliasStr);

                // Both parameters are added only in this branch, because only its SQL refers to
                // @ProjectId.
                criteria.AddParameter("@ProjectId", project.Id);
                criteria.AddParameter("@ConfigPackId", configPackId.Value);
                criteria.AddWhere(criteriaWhere, true);
                return criteria;
            }
            #endregion
            #region get results from ConfigPack table
            else if (project == null && configPackId.HasValue)
            {
                // With no project, only this pack's rows and system rows match, and no key-field
                // exclusion is applied.
                var criteriaWhere = string.Format(@"
                                     (
                                           ({0}Project is null AND {0}ConfigPack = @ConfigPackId)
                                            OR
                                           ({0}Project is null AND {0}ConfigPack is null)
                                      )        
                                ", aliasStr);
                criteria.AddParameter("@ConfigPackId", configPackId.Value);
                criteria.AddWhere(criteriaWhere, true);
                return criteria;
            }
            #endregion
            throw new NotImplementedException("Should be impossible to get here");
        }

        /// <summary>
        /// Each entity gets at most one owner. A current project takes precedence, and the pack id
        /// is cleared in that case. Otherwise the entity takes the ServiceLocator pack id, and with
        /// neither set the entity becomes system-level. ValidateIsUnique rejects entities with both
        /// owners set.
        /// </summary>
        public void SetConfigPackId(ICPMEntity cpmEntity)
        {
            if (cpmEntity != null)
            {
                if (ServiceLocator.Manager.Project.HasCurrentProject)
                {
                    cpmEntity.uui_ConfigPack = null;
                    cpmEntity.uui_Project = ServiceLocator.Manager.Project.CurrentProjectID;
                }
                else if (ServiceLocator.ConfigPackId.HasValue)
                {
                    cpmEntity.uui_ConfigPack = ServiceLocator.ConfigPackId;
                    cpmEntity.uui_Project = null;
                }
                else
                {
                    cpmEntity.uui_ConfigPack = null;
                    cpmEntity.uui_Project = null;
                }
            }
        }

        /// <summary>
        /// Returns true only when a project is current and the item is owned by that project with
        /// no pack set. A null item returns false.
        /// </summary>
        public bool IsProjectCustomised(ICPMEntity cpmItem)
        {
            bool toReturn = false;
            if (cpmItem != null)
            {
                if (ServiceLocator.Manager.Project.HasCurrentProject)
                {
                    if (cpmItem.uui_ConfigPack == null && cpmItem.uui_Project == ServiceLocator.Manager.Project.CurrentProjectID)
                    {
                        toReturn = true;
                    }
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Return true if edit mode allows hbsi customizers to edit global configpack information. This flag
        /// tells us if the item in the database has a - configpackid and no projectid in database
        /// </summary>
        /// <param name="cpmItem"></param>
        /// <returns></returns>
        public bool CanEdit(ICPMEntity cpmItem)
        {
            // With no current project, the check compares uui_ConfigPack with
            // ServiceLocator.ConfigPackId as nullable Guids. When no pack is loaded both sides are
            // null, so system-level items with no owners count as editable.
            if (cpmItem != null)
            {
                // An item flagged with DisableConfigPackIdReset is editable regardless of its
                // owners.
                if (cpmItem.DisableConfigPackIdReset)
                {
                    return true;
                }
                else if (ServiceLocator.Manager.Project.HasCurrentProject)
                {
                    if (cpmItem.uui_ConfigPack == null && cpmItem.uui_Project == ServiceLocator.Manager.Project.CurrentProjectID)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (cpmItem.uui_Project == null && cpmItem.uui_ConfigPack == ServiceLocator.ConfigPackId)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true only when neither owner column has a value, the same state SetConfigPackId
        /// produces when there is no project and no pack.
        /// </summary>
        public bool IsSystemLevel(ICPMEntity cpmEntity)
        {
            return !(cpmEntity.uui_ConfigPack.HasValue || cpmEntity.uui_Project.HasValue);
        }

        /// <summary>
        /// Validates the name and version before inserting, and throws HBValidationFailedException,
        /// carrying the collected errors, instead of writing an invalid pack.
        /// </summary>
        private void SaveConfigPack(ConfigPack configPack)
        {
            ValidationErrors validationErrors = this.ValidateConfigPack(configPack);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Config pack failed validation on save", validationErrors);
            }

            ServiceLocator.DirectSQLManager.Insert(configPack);
        }

        /// <summary>
        /// Uses the same validation as insert. The duplicate-name check skips rows with this pack's
        /// Id, so keeping the current name passes.
        /// </summary>
        public void Update(ConfigPack configPack)
        {
            ValidationErrors validationErrors = this.ValidateConfigPack(configPack);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Config pack failed validation on save", validationErrors);
            }

            ServiceLocator.DirectSQLManager.Update(configPack);
        }

        /// <summary>
        /// Does nothing unless CanEdit allows the item. The stored row is reloaded by the entity's
        /// runtime type name and Id. Both the stored copy and the caller's object are flipped
        /// separately, so if they already differed they still differ afterwards.
        /// </summary>
        public void ToggleActive(ICPMEntity entity)
        {
            if (ServiceLocator.CPM.Manager.CanEdit(entity))
            {
                var cpmItem = ServiceLocator.Persistance.Load<CPMEntity>(entity.GetType().Name, entity.Id);
                if (cpmItem != null)
                {
                    cpmItem.IsActive = !cpmItem.IsActive;

                    entity.IsActive = !entity.IsActive;

                    ServiceLocator.Persistance.Update(cpmItem);
                    // The model is told something changed only after the update has been written.
                    ServiceLocator.CPM.Model.ModelChanged(false);
                }
            }
        }

        /// <summary>
        /// Check that an item (with the same key fields) does not exist in the current CPM/Project DB with the same
        /// keys on the customisation level. For NON CPMEntities this is disregarded
        /// </summary>
        /// <param name="cpmItem"></param>
        /// <returns></returns>
        public ValidationErrors ValidateIsUnique(CPMEntity cpmItem)
        {
            // Returns one error per other live row with the same key values within the item's
            // visibility scope. An empty list means the item is unique, or that the item is null
            // or has no key properties.
            ValidationErrors toReturn = new ValidationErrors();

            if (cpmItem != null)
            {
                // An entity owned by both a pack and a project is invalid here and throws, rather
                // than being checked at either level.
                if (cpmItem.uui_ConfigPack != null && cpmItem.uui_Project != null)
                {
                    throw new HBPersistanceException(string.Format("Config. pack and Project are both set for CPMEntity: '{0}'", cpmItem.ToString()));
                }

                if (cpmItem != null && cpmItem.KeyProperties() != null && cpmItem.KeyProperties().Count > 0)
                {
                    string tableToQuery = null;
                    // Unit definitions are stored across two tables, so their picklist columns and
                    // unit columns are joined under a single alias. Documents and their property
                    // links use SYS_ tables, and every other type uses "CPM_" plus its type name.
                    if (cpmItem is UnitDefinition)
                    {
                        tableToQuery = @"
                            (SELECT p.* , u.[Type], u.[DisplayFormat] 
                             FROM CPM_PickList p
                             INNER JOIN CPM_UnitDefinition u ON u.Id = p.Id)
                        ";
                    }
                    else if (cpmItem is Document)
                    {
                        tableToQuery = "[SYS_" + typeof(Document).Name + "]";
                    }
                    else if (cpmItem is DocumentPropertyLink)
                    {
                        tableToQuery = "[SYS_" + typeof(DocumentPropertyLink).Name + "]";
                    }
                    else
                    {
                        tableToQuery = "[CPM_" + cpmItem.GetType().Name + "]";
                    }

                    var critera = new DirectSQLQuery();
                    string whereToAdd = string.Empty;

                    foreach (var key in cpmItem.KeyProperties())
                    {
                        string keyWithoutId = ModelCPM.RemoveIdPrefixFromPropertyName(key);
                        // Enum values are compared by name as strings and null keys with "is
                        // null". For example, Name "Clay" with a null group gives "AND
                        // cpmTbl.[Name] = <param> AND cpmTbl.[Group] is null".
                        object value = cpmItem.GetType().GetProperty(key).GetValue(cpmItem, null);
                        if (value != null)
                        {
                            object valueToAdd = null;

                            if (value.GetType().IsEnum)
                            {
                                valueToAdd = value.ToString();
                            }
                            else
                            {
                                valueToAdd = value;
                            }

                            // AddParameter returns a generated parameter name, which is put
                            // directly into the SQL text while the value stays bound as a
                            // parameter.
                            string parameterName = critera.AddParameter(valueToAdd);
                            whereToAdd += string.Format("AND cpmTbl.[{0}] = {1} ", keyWithoutId, parameterName);
                        }
                        else
                        {
                            whereToAdd += string.Format("AND cpmTbl.[{0}] is null  ", keyWithoutId);
                        }
                    }

                    // The item's own Id is excluded so an edited item does not match itself.
                    // Matches whose owning project or pack is soft-deleted are ignored, and
                    // unowned rows pass those checks because their left-joined columns are null.
                    var sqlFormatString = @"SELECT cpmTbl.Id, p.[ProjectID], c.Name as ConfigPackName
                          FROM {0} cpmTbl
                          LEFT JOIN [COR_Project] p ON p.Id = cpmTbl.Project
                          LEFT JOIN [CPM_ConfigPack] c ON c.Id = cpmTbl.ConfigPack
                          WHERE (cpmTbl.sysAction is null OR cpmTbl.sysAction != 'delete')
                          AND cpmTbl.Id != @itemId
                          AND (p.sysAction is null OR p.sysAction != 'delete')
                          AND (c.sysAction is null OR c.sysAction != 'delete')
                          {1}
                          {2}";

                    string extraWhere = null;

                    //System Level
                    if (cpmItem.uui_ConfigPack == null && cpmItem.uui_Project == null)
                    {
                        extraWhere = string.Empty;
                    }//Config Pack Level
                    else if (cpmItem.uui_ConfigPack != null)
                    {
                        // A pack-level item is compared against system rows, this pack's rows, and
                        // rows of any project built on this pack.
                        extraWhere = @"AND ((cpmTbl.ConfigPack is null and cpmTbl.Project is null)
                                   OR c.Id = @ConfigPackId
                                   OR p.Id in (SELECT Id from COR_Project where ConfigPack = @ConfigPackId))";
                        critera.AddParameter("@ConfigPackId", cpmItem.uui_ConfigPack);

                    }//Project Level
                    else
                    {
                        // A project-level item is compared against system rows, its own rows, and
                        // the rows of the pack that the project uses.
                        extraWhere = @"AND ((cpmTbl.ConfigPack is null and cpmTbl.Project is null)
                                   OR p.Id = @projectId
                                   OR c.Id = (SELECT ConfigPack from COR_Project where Id = @projectId))";
                        critera.AddParameter("@projectId", cpmItem.uui_Project);
                    }

                    critera.Sql = string.Format(sqlFormatString, tableToQuery, whereToAdd, extraWhere);
                    critera.AddParameter("@itemId", cpmItem.Id);

                    using (IDataReader r = ServiceLocator.DirectSQLManager.ExecuteReader(critera))
                    {
                        while (r.Read())
                        {
                            ValidationError err = null;
                            // The message prefers the pack name, then the project's ProjectID, and
                            // falls back to the system-level text. These are the prefixes the
                            // EXISTS_ constants match.
                            if (r["ConfigPackName"] != null && r["ConfigPackName"] != DBNull.Value)
                            {
                                err = new ValidationError("Item already exists in configuration pack : " + r["ConfigPackName"].ToString() + ". " + cpmItem.ToString());
                            }
                            else if (r["ProjectID"] != null && r["ProjectID"] != System.DBNull.Value)
                            {
                                err = new ValidationError("Item already exists in project : " + r["ProjectID"].ToString() + ". " + cpmItem.ToString());
                            }
                            else
                            {
                                err = new ValidationError("Item already exists. " + cpmItem.ToString());
                            }

                            toReturn.Add(err);
                        }

                        r.Close();
                    }
                }
            }

            return toReturn;
        }
        #endregion

        /// <summary>
        /// Picklists come from the picklist cache when it is enabled, and property definitions come
        /// from the model while a bulk import runs. Any other case queries by KeyId under the
        /// current pack filter.
        /// </summary>
        public T GetCPMEntityByKeyId<T>(Guid key)
        {
            T toReturn = default(T);
            bool didCached = false;
            if (ServiceLocator.CPM.PickList.EnableCache && typeof(T) == typeof(PickListItem))
            {
                toReturn = (T)(object)ServiceLocator.CPM.PickList.GetFromKeyId(key);
                // A cached result is returned as is, even if it is null, and no database query is
                // made.
                didCached = true;
            }
            if (ServiceLocator.CPM.Model.BulkImport && typeof(T) == typeof(PropertyDefinition))
            {
                toReturn = (T)(object)ServiceLocator.CPM.Model.GetFromKeyId(key);
                didCached = true;
            }

            if (!didCached)
            {
                try
                {
                    DetachedCriteria criteria = DetachedCriteria.For<T>();
                    criteria.Add(Restrictions.Eq(ModelNames.GetPropertyName<CPMEntity>(e => e.KeyId), key));
                    // The filter is built from the current project and ServiceLocator pack id, so
                    // the same key can resolve to a different row after either one changes.
                    criteria.Add(GetConfigPackFilterCriteria());

                    toReturn = ServiceLocator.Persistance.Load<T>(criteria);
                }
                catch (Exception)
                {
                    // The key and type are logged before rethrowing, so the caller still receives
                    // the original exception.
                    Log.Error("Error getting item via KeyID. Type : " + typeof(T).Name + ", KeyID : " + key.ToString());
                    throw;
                }
            }

            return toReturn;
        }

        #region Utility - Project + CPM common methods
        /// <summary>
        /// Returns a filter on the ConfigPack entity's IsActive property equal to true.
        /// </summary>
        public Filter GetActiveConfigPackFilter()
        {
            EntityDefinition cpEntity = ServiceLocator.CPM.Model.GetEntity(typeof(ConfigPack).Name);
            return new Filter(ServiceLocator.CPM.Model.GetProperty(cpEntity, ModelNames.GetPropertyName<ConfigPack>(x => x.IsActive)),
                Operator.Equals, true);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Creates two picklist groups for the new pack and links them to DocumentMetaData's
        /// category and status properties. It then adds twelve category items and four status
        /// items, each stamped with the pack.
        /// </summary>
        private void AddDocumentMetaDataPicklists()
        {
            var category = new PickListGroupDefinition("Document Category");
            var status = new PickListGroupDefinition("Document Status");

            SetConfigPackId(category);
            SetConfigPackId(status);

            ServiceLocator.CPM.PickList.AddPickListGroup(category);
            ServiceLocator.CPM.PickList.AddPickListGroup(status);
            var categoryPd = ServiceLocator.CPM.Model.GetProperty(typeof(DocumentMetaData).Name, ModelNames.GetPropertyName<DocumentMetaData>(d => d.uui_Category));
            var statusPd = ServiceLocator.CPM.Model.GetProperty(typeof(DocumentMetaData).Name, ModelNames.GetPropertyName<DocumentMetaData>(d => d.uui_Status));

            // Groups are linked only after they have been added.
            ServiceLocator.CPM.PickList.LinkGroupToProperty(category, categoryPd);
            ServiceLocator.CPM.PickList.LinkGroupToProperty(status, statusPd);

            var pls = new List<PickListItem>
            {
                new PickListItem("Core Run Photographs", "Core Run Photographs", category),
                new PickListItem("Certificates", "Certificates", category),
                new PickListItem("Reports", "Reports", category),
                new PickListItem("Logs", "Logs", category),
                new PickListItem("Sketches", "Sketches", category),
                new PickListItem("Miscellaneous", "Miscellaneous", category),
                new PickListItem("Imported", "Imported", category),
                new PickListItem("Sections", "Sections", category),
                new PickListItem("Drawings", "Drawings", category),
                new PickListItem("Trial Pit Sketches", "Trial Pit Sketches", category),
                new PickListItem("Site Plans", "Site Plans", category),
                new PickListItem("Trial Pit Photographs", "Trial Pit Photographs", category),
                new PickListItem ("Final", "Final", status),
                new PickListItem ("Undefined", "Unset", status),
                new PickListItem ("Draft", "Draft", status),
                new PickListItem ("Preliminary", "Preliminary", status)
            };

            foreach (var pl in pls)
            {
                SetConfigPackId(pl);
                ServiceLocator.CPM.PickList.AddPickList(pl);
            }
        }

        /// <summary>
        /// Only the name is checked here. The version comes from the exported package's metadata
        /// and is validated later in the stream overload. Loading the source changes global
        /// ServiceLocator state, and the stream overload then resets it to the new pack.
        /// </summary>
        private ValidationErrors CreateConfigPack(ConfigPack configPack, Guid? projectId, Guid sourceConfigPackId)
        {
            ValidationErrors validations = this.ValidateConfigPackName(configPack);
            if (validations.HasValidationErrors)
            {
                // Fail with validation errors
                return validations;
            }

            // A new Guid gives each temporary package a distinct name in the user's temp data
            // directory.
            string fileName = System.IO.Path.Combine(ServiceLocator.UserTempDataDirectory, "CPM_" + Guid.NewGuid().ToString());
            FileInfo fi = new FileInfo(fileName);

            //Need to load the correct ConfigPack
            if (projectId != null)
            {
                ServiceLocator.Manager.Project.OpenProject(projectId.Value);
            }
            else
            {
                //Need to load the specified ConfigPack
                ServiceLocator.Reset(false, sourceConfigPackId);
            }

            //Create a temp HBP for settign up the rest of the ConfigPacks
            ServiceLocator.CPM.Export.ExportPack(fi);
            // The exported file is reopened as a stream and passed to the stream overload. On the
            // normal path it is closed and the file is deleted afterwards.
            FileStream stream = new FileStream(fileName, FileMode.Open);

            validations = this.CreateConfigPack(configPack, stream);

            stream.Close();
            System.IO.File.Delete(fileName);
            return validations;
        }

        private string GetPickListGroupTempTableName(Guid configPackId)
        {
            // The ## prefix names SQL Server global temporary tables, and the pack id keeps each
            // name distinct per pack.
            return "##PickListGroup_" + configPackId.ToString();
        }

        private string GetPickListTempTableName(Guid configPackId)
        {
            return "##PickList_" + configPackId.ToString();
        }

        private string GetGridDefinitionTempTableName(Guid configPackId)
        {
            return "##Grid_" + configPackId.ToString();
        }

        private string GetFormDefinitionTempTableName(Guid configPackId)
        {
            return "##Form_" + configPackId.ToString();
        }

        private string GetVectorySymbolDefinitionTempTableName(Guid configPackId)
        {
            return "##Symbol" + configPackId.ToString();
        }

        private void DeleteConfigPack(Guid id)
        {
            // Finds every table whose name matches 'CPM_%' and that has both a ConfigPack column
            // and a sysAction column in the SQL Server catalog, so new pack-owned tables are
            // covered without changing this method.
            string getTablesWithSysActionSQL = @"

            SELECT DISTINCT t.name from sys.tables t
            INNER JOIN sys.columns c ON c.object_id = t.object_id
			INNER JOIN sys.columns c2 ON c2.object_id = t.object_id
            where t.name like 'CPM_%' and c.name = 'ConfigPack'
			and c2.name = 'sysAction'

            ";

            StringBuilder sb = new StringBuilder();

            using (var rdr = ServiceLocator.DirectSQLManager.ExecuteReader(getTablesWithSysActionSQL))
            {
                while (rdr.Read())
                {
                    string tableName = rdr.GetString(0);
                    // All updates go into one batch that shares a single @configPackId parameter.
                    // Rows are soft-deleted only, and project-owned rows, whose ConfigPack is
                    // null, are left untouched.
                    sb.AppendLine(string.Format("UPDATE [{0}] set sysAction = 'delete' WHERE ConfigPack = @configPackId; ", tableName));
                }
            }

            var criteria = new DirectSQLQuery(sb.ToString());
            criteria.AddParameter("@configPackId", id);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(criteria);
        }
        #endregion
    }
}
