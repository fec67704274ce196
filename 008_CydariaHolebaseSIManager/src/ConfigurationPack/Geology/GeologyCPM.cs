using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Geology;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HoleBASESI.CoreResources;
using ValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Geology
{
    public class GeologyCPM
    {
        /// <summary>
        /// Get all Geology Line styles that map to picklists.
        /// </summary>
        /// <returns>All Geology Line styles that map to picklists.</returns>
        public IEnumerable<GeologyLineStyleDetails> GetGeologyLineStyles()
        {
            var criteria = SQLCriteria.For<GeologyLineStyleDefinition>("g");
            // PickListId is filled from the joined pick list's Id, so a style used by several pick
            // lists is returned once per pick list, and a style used by none is left out.
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<GeologyLineStyleDetails>(x => x.PickListId), "p.Id"));
            criteria.Projections.AddRange(ServiceLocator.DirectSQLManager.BuildProjectionsFromObject(typeof(GeologyLineStyleDefinition), criteria));
            criteria.AddJoin("INNER JOIN CPM_PickList p ON p.[GeologyLineStyleDefinition] = g.Id");
            // The config pack filter is applied to both aliases, so the style and the pick list
            // must each pass it.
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(GeologyLineStyleDefinition), criteria, "g", null, null);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickList), criteria, "p", null, null);
            return ServiceLocator.DirectSQLManager.List<GeologyLineStyleDetails>(criteria);
        }

        /// <summary>
        /// Get all available Geology Line styles
        /// </summary>
        /// <returns>All available Geology Line styles</returns>
        public IEnumerable<GeologyLineStyleDefinition> GetGeologyLineStyleDefinitions()
        {

            var criteria = SQLCriteria.For<GeologyLineStyleDefinition>();
            criteria.Projections.AddRange(ServiceLocator.DirectSQLManager.BuildProjectionsFromObject(typeof(GeologyLineStyleDefinition), criteria));
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(GeologyLineStyleDefinition), criteria);
            return ServiceLocator.DirectSQLManager.List<GeologyLineStyleDefinition>(criteria);
        }

        /// <summary>
        /// Returns a dictionary of the config package entities matching the specified GeologyLineStyleDefinitions for the purpose of exporting a configpack
        /// </summary>
        /// <param name="styles">The GeologyLineStyleDefinitions of the configpack to export</param>
        public Dictionary<Type, List<CPMEntity>> GetExportItems(params GeologyLineStyleDefinition[] styles)
        {
            var returnValue = new Dictionary<Type, List<CPMEntity>>();

            returnValue.Add(typeof(GeologyLineStyleDefinition), new List<CPMEntity>());
            // An empty argument list means export every style visible through the config pack
            // filter, not export nothing.
            if (styles.Any())
            {
                returnValue[typeof(GeologyLineStyleDefinition)].AddRange(styles);
            }
            else
            {
                returnValue[typeof(GeologyLineStyleDefinition)].AddRange(GetGeologyLineStyleDefinitions());
            }

            return returnValue;
        }

        /// <summary>
        /// Returns a dictionary of the config package entities matching the specified GeologyLineStyleDefinitions for the purpose of exporting a configpack
        /// </summary>
        /// <param name="styleIds">The Ids of the GeologyLineStyleDefinitions of the configpack to export</param>
        public Dictionary<Type, List<CPMEntity>> GetExportItems(IList<Guid> styleIds)
        {
            var returnValue = new Dictionary<Type, List<CPMEntity>>{{ typeof(GeologyLineStyleDefinition), new List<CPMEntity>() }};
            returnValue[typeof(GeologyLineStyleDefinition)].AddRange(GetGeologyLineStyleDefinitions(styleIds));
            return returnValue;
        }

        /// <summary>
        /// Gets geology line style definitions by Id
        /// </summary>
        /// <param name="styleIds">Ids of style definitions to retrieve</param>
        /// <see cref="GeologyLineStyleDefinition"/> 
        /// <returns>Geology Line Style Definitions with the specified Ids</returns>
        public IEnumerable<GeologyLineStyleDefinition> GetGeologyLineStyleDefinitions(IList<Guid> styleIds)
        {
            SQLCriteria criteria = SQLCriteria.For<GeologyLineStyleDefinition>("g");

            criteria.Projections.AddRange(ServiceLocator.DirectSQLManager.BuildProjectionsFromObject(typeof(GeologyLineStyleDefinition), criteria));

            var sessionId = ServiceLocator.DirectSQLManager.CreateTemporarySession(styleIds);
            // Only ids written to sys_Temporary under this session match, so the join both filters
            // to the requested ids and keeps the query free of an unbounded IN list. An empty id
            // list therefore returns no styles.
            criteria.AddJoin("INNER JOIN sys_Temporary t ON t.[Key] = g.Id AND t.[Session] = @sessionId");
            criteria.AddParameter("sessionId", sessionId);

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(GeologyLineStyleDefinition), criteria, "g");
            var returnValue = ServiceLocator.DirectSQLManager.List<GeologyLineStyleDefinition>(criteria);

            // The temporary rows are removed only after List has run; if List throws, this line is
            // skipped and the rows for this session stay behind.
            ServiceLocator.DirectSQLManager.DeleteTemperaryItems(sessionId);

            return returnValue;
        }

        /// <summary>
        /// Delete specified Geology Line styles
        /// </summary>
        /// <param name="styles">Geology Line styles to delete</param>
        public void DeleteStyles(IEnumerable<GeologyLineStyleDefinition> styles)
        {
            GeologyLineStyleDefinition[] stylesToDelete = styles.ToArray();
            ServiceLocator.Persistance.Delete(stylesToDelete);
        }

        private void SetConfigPack(CPMEntity cpmEntity)
        {
            if (cpmEntity != null)
            {
                // DisableConfigPackIdReset is set before the id is assigned so the current pack id
                // is not replaced later. A null entity is ignored.
                cpmEntity.DisableConfigPackIdReset = true;
                cpmEntity.uui_ConfigPack = ServiceLocator.ConfigPackId.Value;
            }
        }

        /// <summary>
        /// Validates a GeologyLineStyle for insert
        /// </summary>
        /// <param name="style">The GeologyLineStyle to validate</param>
        /// <returns>ValidationErrors</returns>
        public ValidationErrors ValidateGeologyLineStyleForInsert(GeologyLineStyleDefinition style)
        {
            var validationErrors = ValidateGeologyLineStyleCommon(style);

            if (!validationErrors.HasValidationErrors)
            {
                validationErrors.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(style));
            }

            return validationErrors;
        }

        /// <summary>
        /// Validates a GeologyLineStyle for update
        /// </summary>
        /// <param name="style">The GeologyLineStyle to validate</param>
        /// <returns>ValidationErrors</returns>
        public ValidationErrors ValidateGeologyLineStyleForUpdate(GeologyLineStyleDefinition style)
        {
            var validationErrors = ValidateGeologyLineStyleCommon(style);

            if (!validationErrors.HasValidationErrors)
            {
                validationErrors.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(style));
            }

            return validationErrors;
        }

        /// <summary>
        /// Performs validation checks that are common to both inserting and updating a geology line styles.
        /// </summary>
        /// <param name="style">The GeologyLineStyle to validate</param>
        /// <returns>Validation Errors</returns>
        public ValidationErrors ValidateGeologyLineStyleCommon(GeologyLineStyleDefinition style)
        {
            var validationErrors = new ValidationErrors();

            // Null, empty and whitespace-only names are all rejected.
            if (string.IsNullOrWhiteSpace(style.Name))
            {
                validationErrors.Add(new ValidationError(ValidationMessages.CPM.ReportingResources.InvalidName, ValidationStatus.Error));
            }

            return validationErrors;
        }

        /// <summary>
        /// Get Geology Line style by name
        /// </summary>
        /// <param name="name">Name of Geology Line style</param>
        /// <returns>Geology Line style with specified name</returns>
        public GeologyLineStyleDefinition GetStyle(string name)
        {
            var criteria = SQLCriteria.For<GeologyLineStyleDefinition>("g");
            criteria.Projections.AddRange(ServiceLocator.DirectSQLManager.BuildProjectionsFromObject(typeof(GeologyLineStyleDefinition), criteria));
            // The name is passed as a parameter rather than joined into the SQL text. Load returns
            // a single result, so when the same name exists more than once only one style comes
            // back.
            criteria.AddWhere(" @name = g.Name", true);
            criteria.AddParameter("name", name);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(GeologyLineStyleDefinition), criteria, "g");
            return ServiceLocator.DirectSQLManager.Load<GeologyLineStyleDetails>(criteria);
        }

        public void SaveStyle(GeologyLineStyleDefinition style)
        {
            // The config pack id is set before validation so the uniqueness check sees the style
            // in the pack it will be saved to.
            ServiceLocator.CPM.Manager.SetConfigPackId(style);
            var validationErrors = ValidateGeologyLineStyleForInsert(style);
            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Cannot save Geology Line style", validationErrors);
            }

            ServiceLocator.DirectSQLManager.Insert(style);
        }

        public void UpdateStyle(GeologyLineStyleDefinition style)
        {
            // Unlike SaveStyle, the config pack id is not set here; the stored pack of the style
            // is kept.
            var validationErrors = ValidateGeologyLineStyleForUpdate(style);
            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Cannot update Geology Line style", validationErrors);
            }
            
            ServiceLocator.DirectSQLManager.Update(style);
        }

        /// <summary>
        /// Saves the specified Geology Line Styles
        /// </summary>
        /// <param name="styles">Geology Line Styles to save</param>
        /// <returns>true if save completed successfully, otherwise false.</returns>
        public bool TrySaveStyles(IEnumerable<GeologyLineStyleDefinition> styles)
        {
            // A null list is rejected with an exception rather than returned as false, so false
            // always means the database call failed.
            if (styles == null)
                throw new HBBaseException("Geology Line styles cannot be null.");

            bool success = false;

            try
            {
                // A style with no sysAction value is treated as new and inserted; any sysAction
                // value, whatever it is, sends the style to Update.
                var newStyles = styles.Where(style => !(style.sysAction.HasValue)).ToArray();
                var existingStyles = styles.Where(style => style.sysAction.HasValue).ToArray();

                Log.Debug("Found {0} new Geology Line styles.", newStyles.Length);
                Log.Debug("Found {0} existing Geology Line styles.", existingStyles.Length);

                // Only new styles get the current config pack id; existing styles keep the pack
                // they were stored with.
                foreach (var style in newStyles)
                {
                    ServiceLocator.CPM.Manager.SetConfigPackId(style);
                }

                // Inserts run before updates. An HBBaseException from the update after a
                // successful insert leaves the new styles stored while false is returned.
                ServiceLocator.DirectSQLManager.Insert(newStyles);
                ServiceLocator.DirectSQLManager.Update(existingStyles);

                success = true;
            }
            catch (HBBaseException e)
            {
                Log.Error("Cannot save Geology Line styles", e);
            }

            return success;
        }

        public bool TryDeleteStyles(IEnumerable<GeologyLineStyleDefinition> styles)
        {
            if (styles == null)
                throw new HBBaseException("Geology Line styles cannot be null.");

            bool success = false;

            try
            {
                // The styles are copied to an array before the delete call, so a lazy sequence is
                // enumerated only once.
                ServiceLocator.Persistance.Delete(styles.ToArray());
                success = true;
            }
            catch (HBBaseException e)
            {
                Log.Error("Cannot delete Geology Line styles", e);
            }

            return success;
        }

        /// <summary>
        /// Validates the specified styles, combining with styles in the database for cross-checking
        /// </summary>
        /// <param name="styles">The styles to validate</param>
        public Dictionary<Guid, ValidationErrors> ValidateGeologyLineStyles(IEnumerable<GeologyLineStyleDefinition> styles)
        {
            var allStyles = ServiceLocator.CPM.Geology.GetGeologyLineStyleDefinitions().ToList();
            // Database copies of styles being validated are dropped first, so that an edited style
            // is checked in its new form and is not counted twice against its own stored name.
            allStyles.RemoveAll(x => styles.Any(s => s.Id == x.Id));
            allStyles.AddRange(styles);

            // Grouping is by exact Name; names that differ only by case or by surrounding spaces
            // fall into different groups here.
            var nameGroupings = allStyles.GroupBy(s => s.Name);

            var errors = new Dictionary<Guid, ValidationErrors>();
            ValidationErrors validationErrors = null;

            foreach (var style in allStyles)
            {
                // Each style is checked on its own first; duplicate names are added afterwards, so
                // one id can carry both InvalidName and NameInUse.
                validationErrors = ValidateGeologyLineStyleCommon(style);
                if (validationErrors.HasValidationErrors)
                {
                    if (!errors.ContainsKey(style.Id))
                    {
                        errors[style.Id] = new ValidationErrors();
                    }
                    errors[style.Id].AddRange(validationErrors);
                }
            }

            // Every member of a duplicated group is flagged, including styles already stored, so
            // the returned dictionary can hold ids that were not passed in. For example, two new
            // styles both named "Fault" plus a stored "Fault" give three NameInUse errors.
            foreach (var g in nameGroupings)
            {
                if (g.Count() > 1)
                {
                    foreach (var style in g)
                    {
                        if (!errors.ContainsKey(style.Id))
                        {
                            errors[style.Id] = new ValidationErrors();
                        }
                        errors[style.Id].Add(new ValidationError(ValidationMessages.CPM.ReportingResources.NameInUse, ValidationStatus.Error));
                    }
                }
            }

            return errors;
        }

        /// <summary>
        /// Gets a line thickness that corresponds to the provided line weight
        /// </summary>
        /// <param name="lineWeight">The line weight to convert to a line thickness</param>
        /// <returns>A line thickness corresponding to the line weight</returns>
        public double GetLineThickness(LineWeight lineWeight)
        {
            double lineThickness = 0;
            switch (lineWeight)
            {
                // Each step up in weight adds 0.5: Thin 0.5, Double 1, Medium 1.5, Thick 2.
                case LineWeight.Thin:
                    lineThickness = 0.5;
                    break;
                case LineWeight.Double:
                    lineThickness = 1;
                    break;
                case LineWeight.Medium:
                    lineThickness = 1.5;
                    break;
                case LineWeight.Thick:
                    lineThickness = 2;
                    break;
                // Weights with no case of their own are drawn at the Thin thickness of 0.5 and
                // logged at info level rather than throwing, so drawing can go on.
                default:
                    lineThickness = 0.5;
                    ServiceLocator.GlobalLogger.LogInfo(string.Format("Unknown LineWeight: {0}. Returned thickness of 0.5", lineWeight));
                    break;
            }

            return lineThickness;
        }
    }
}
