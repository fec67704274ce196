/*
 * Computes calculated fields on dynamic models and spreads the changes to related records.
 * CalculateExpressions evaluates each of an entity's own calculated properties through
 * CalculateField, then calls ProcessFamilyCalculatedFeilds. That method finds related records both
 * before and after a temporary write of the model, which is rolled back, and recomputes their
 * family fields into the model's LinkedData. RecalculateAllData recalculates one property either
 * across the open project or, with no project open, per project inside a separate AppDomain. The
 * TestCalculatedFieldExpression overloads all funnel into one method that turns evaluator findings
 * and exceptions into ValidationErrors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Cydaria.HolebaseSI.Manager.Common.Expressions;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Parameters;
using Cydaria.HolebaseSI.Manager.Common.Validation;
using Cydaria.HolebaseSI.Manager.Common.Validation.Validators;
using Cydaria.HolebaseSI.Manager.ConfigurationPack;
using Cydaria.HolebaseSI.Manager.Expressions.NCalc;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.Security;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Security;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages;

namespace Cydaria.HolebaseSI.Manager.Model
{
    public partial class ModelManager : IDisposable
    {
        #region CalculatedFields
        public void ProcessFamilyCalculatedFeilds(DynamicModel data)
        {
            // Delegates with a null property name, which is passed straight on to
            // GetCalculatedFamilyFields.
            ProcessFamilyCalculatedFeilds(data, null);
        }

        public void ProcessFamilyCalculatedFeilds(DynamicModel data, string propertyname)
        {
            // The result is keyed by entity definition, and each value lists the calculated
            // properties to recompute on records of that entity (see the loops below).
            var allFamilyCalculatedFields = ServiceLocator.CPM.Model
                .GetCalculatedFamilyFields(data.Type, propertyname);
            // The Id property of the changed model's own type becomes the filter property in each
            // related-entity search built below.
            var idProperty = ServiceLocator.CPM.Model.GetProperty(data.Type, "Id");

            // With no family fields, nothing happens at all, and validation is also skipped.
            if (allFamilyCalculatedFields.Keys.Any())
            {
                //detecting cyclic errors
                var errors = Validate(data);

                // Any validation error on the model stops all family processing. It is only logged
                // as a warning; no exception reaches the caller.
                if (errors.HasValidationErrors)
                {
                    Cydaria.HolebaseSI.Manager.Common.Logging.Log.Warning("Error processing calculated field : " + data.Type + "." + propertyname, errors);
                    return;
                }

                foreach (var entityDef in allFamilyCalculatedFields.Keys)
                {
                    // Searches the related entity for records whose Id property Contains the
                    // changed model's Id.
                    var loadCriteria = new SearchDefinition(entityDef);
                    loadCriteria.FilterGroup = new FilterGroup();
                    loadCriteria.FilterGroup.Filters.Add(new Filter(idProperty, Operator.Contains, data.Id));
                    var criteria = new Criteria(loadCriteria);

                    // This query runs outside any transaction, so it returns the records related
                    // to the model as it is currently persisted, before this change.
                    var criteriaResult = ServiceLocator.Manager.Model.Execute<DynamicModel>(criteria);

                    CriteriaResult<DynamicModel> resultsIfModelDeleted = null;

                    // The model is written here only so that the second query can see the effect
                    // of the change. The rollback below discards the write, leaving the database
                    // as it was.
                    using (var transaction = new HBSQLTransaction(HBSQLTransaction.DBType.Main))
                    {

                        // For deletions the row is removed, so the second query returns what the
                        // relationships look like once the model is gone.
                        if (data.sysAction == SysAction.delete || data.sysAction == SysAction.hardDelete)
                        {
                            //detecting persisted model, being send on sysAction=Delete
                            //leaving it in the linkeddata will cause re-persist the model with sysAction!=Delete
                            ServiceLocator.DirectSQLManager.Delete(transaction.Transaction, data);
                        }
                        else
                        {
                            //persist data to work against collection that doesn't have the id in it
                            if (!data.sysDate.HasValue)
                                ServiceLocator.DirectSQLManager.Insert(transaction.Transaction, data);
                            else
                                ServiceLocator.DirectSQLManager.Update(transaction.Transaction, data);
                        }
                        // Binds the query to the same transaction so it can see the uncommitted
                        // insert, update or delete made just above.
                        criteria.Transaction = transaction.Transaction;
                        // Returns the records related to the model after the change, or after its
                        // deletion.
                        resultsIfModelDeleted = ServiceLocator.Manager.Model.Execute<DynamicModel>(criteria);
                        // Explicitly undoes the temporary write before the transaction is
                        // disposed.
                        transaction.Transaction.Rollback();
                    }


                    // The two result sets are merged, with the after-change results first.
                    // Before-change records are added only when their Id is not already present.
                    // Example: before {A,B} and after {B,C} gives [B,C,A], so B is updated once.
                    var itemsRequiringUpdate = new List<DynamicModel>();
                    itemsRequiringUpdate.AddRange(resultsIfModelDeleted.Results);
                    itemsRequiringUpdate.AddRange(criteriaResult.Results.Where(d => !itemsRequiringUpdate.Any(i => i.Id == d.Id)));

                    foreach (var item in itemsRequiringUpdate)
                    {
                        // Reuses a copy already held in LinkedData, so several field calculations
                        // accumulate on one instance. Otherwise the fetched record is added, so
                        // its recalculated values travel with the model.
                        var linkedDataItem = data.LinkedData.FirstOrDefault(d => d.Id == item.Id);
                        if (linkedDataItem == null)
                        {
                            linkedDataItem = item;
                            data.LinkedData.Add(item);
                        }
                        foreach (var familyCalculatedField in allFamilyCalculatedFields[entityDef])
                        {
                            // Without an in-memory data source, the model alone is the in-memory
                            // list, so expressions can read its unsaved values rather than the
                            // database copy.
                            var inMemoryList = data.InMemoryDataSource == null ? new List<DynamicModel>() { data } : data.InMemoryDataSource;
                            CalculateField(linkedDataItem, familyCalculatedField, inMemoryList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The entity's own calculated properties are computed first. Family fields on related
        /// records are then calculated against these fresh values.
        /// </summary>
        public void CalculateExpressions(DynamicModel entity)
        {
            var entityDefinition = ServiceLocator.CPM.Model.GetEntity(entity.Type);
            var calcualtedFields = ServiceLocator.CPM.Model.GetCalculatedPropertiesForEntity(entityDefinition);

            foreach (var calcualtedField in calcualtedFields)
            {
                // Passes the entity's InMemoryDataSource, which may be null.
                CalculateField(entity, calcualtedField, entity.InMemoryDataSource);
            }
            ProcessFamilyCalculatedFeilds(entity);
        }

        /// <summary>
        /// Lists the (entity, property) pairs an expression refers to without evaluating it.
        /// Parameters are read through a source built from the entity name only, with no alias
        /// table.
        /// </summary>
        public List<Tuple<string, string>> ExtractPropertiesFromExpression(string sourceEntityName, string expression)
        {
            var extractedProperties = new List<Tuple<string, string>>();
            var ee = new Evaluator(expression);
            ee.ParameterSources.Add(new DynamicModelParameterSource(sourceEntityName, null));
            ee.FunctionProcessors.Add(new Cydaria.HolebaseSI.Manager.Common.Expressions.Functions.ExcelFunctionProcessor());
            foreach (var expressionParameter in ee.GetParametersList())
            {
                string entityName = null;
                string propertyName = null;

                // Example: "[Sample.Depth]" is stripped to "Sample.Depth" and yields ("Sample",
                // "Depth"). "Depth" yields (sourceEntityName, "Depth"). A parameter such as
                // "A.B.C" splits into three parts and throws. Brackets are stripped only in the
                // dotted case.
                if (expressionParameter.Contains('.'))
                {
                    var expresionSplit = expressionParameter.TrimEnd(']').TrimStart('[').Split('.');
                    if (expresionSplit.Length != 2)
                        throw new Cydaria.HolebaseSI.Manager.ConfigurationPack.Model.ModelCPMException(Cydaria.HolebaseSI.Manager.ConfigurationPack.Model.ModelCPMException.ErrorType.Other, "Calculated Field Paramater is invalid : Entity: " + sourceEntityName + ", parameter : " + expressionParameter + ", Expression " + expression);
                    entityName = expresionSplit[0];
                    propertyName = expresionSplit[1];
                }
                else
                {
                    entityName = sourceEntityName;
                    propertyName = expressionParameter;
                }
                extractedProperties.Add(new Tuple<string, string>(entityName, propertyName));
            }
            return extractedProperties;
        }


        /// <summary>
        /// With a project open, only that project is recalculated, and recalculateProjectIdList is
        /// not used. Otherwise the property must belong to a config pack, and every project of the
        /// current config pack is visited.
        /// </summary>
        public ValidationErrors RecalculateAllData(PropertyDefinition propertyDefinition, List<Guid> recalculateProjectIdList = null)
        {
            if (ServiceLocator.Manager.Project.HasCurrentProject)
                return DoRecalculateAllData(propertyDefinition);

            // Without an open project, only config-pack properties can be recalculated, because
            // projects are matched on uui_ConfigPack below.
            if (propertyDefinition.uui_ConfigPack == null)
                throw new ModelManagerException(ModelManagerException.ErrorType.ConfigPackIncorrect, string.Format(ModelResources.CannotRecalcuatePropertyAsProjectNotOpenAndPropertyIsNotAConfigPackProperty, propertyDefinition.ToString()));

            var result = new ValidationErrors();

            var setup = new AppDomainSetup();
            // The new domain uses this assembly's directory as its base, so it can load the
            // assembly holding HBAppDomain.
            setup.ApplicationBase = Path.GetDirectoryName(Assembly.GetAssembly(this.GetType()).Location);

            var newAppDomain = AppDomain.CreateDomain("ModelManager_" + Guid.NewGuid().ToString(), AppDomain.CurrentDomain.Evidence, setup);
            // HBAppDomain is created inside the new domain and returned as an unwrapped proxy.
            // Each GetValidationErrors call below therefore runs in that domain, given the init
            // data, config path and project Id.
            var domainInit = (HBAppDomain)newAppDomain.CreateInstanceAndUnwrap(typeof(HBAppDomain).Assembly.FullName, typeof(HBAppDomain).FullName);

            var projects = ServiceLocator.Manager.Project.GetAllProjects(ServiceLocator.ConfigPackId);

            int i = 1;

            foreach (var project in projects)
            {
                if (ReCalculateProgressFeedback != null)
                {
                    // The percentage uses i, which advances only for projects that are actually
                    // recalculated. Example: with 4 projects the first report is 25%, and a
                    // skipped project repeats the previous figure.
                    var progress = ((i / Convert.ToDouble(projects.Count())) * 100);
                    ReCalculateProgressFeedback(this, new PrcoessEventArgs(string.Format(ModelResources.ReCalculatingFieldsOnProject, project["ProjectID"]), Convert.ToInt32(progress)));
                }

                //if not in the list, just make sure it has been flagged for recalculation and move on
                if (recalculateProjectIdList != null && !recalculateProjectIdList.Contains(project.Id))
                {
                    project.Set<bool>("RequiresReCalculation", true);
                    ServiceLocator.Manager.Project.UpdateProject(project);
                    continue;
                }

                var projectConfigPack = project.Get<Guid?>("uui_ConfigPack");
                // Only projects whose config pack equals the property's are recalculated. A
                // project with a null pack never matches, because the property's pack was checked
                // as non-null above. Non-matching projects are neither flagged nor processed.
                if (projectConfigPack == propertyDefinition.uui_ConfigPack)
                {
                    var errors = domainInit.GetValidationErrors(ServiceLocator.InitData, ServiceLocator.DefaultConfigPath, project.Id, propertyDefinition);
                    // Prefixing the project's ProjectID keeps errors from different projects apart
                    // in the combined result.
                    foreach (var err in errors)
                        err.Message = project["ProjectID"] + " - " + err.Message;
                    result.AddRange(errors);
                    ++i;
                }
            }
            // The domain is unloaded once every project has been visited, releasing everything
            // loaded into it.
            AppDomain.Unload(newAppDomain);

            return result;
        }

        /// <summary>
        /// Recalculates one property on every record of its entity in the current project, in
        /// memory. Nothing is saved unless validation passes for all records, and then they are all
        /// written in one Update call.
        /// </summary>
        protected ValidationErrors DoRecalculateAllData(PropertyDefinition propertyDefinition)
        {
            var result = new ValidationErrors();

            IList<DynamicModel> models = ServiceLocator.Persistance.ListForProject<DynamicModel>(propertyDefinition.EntityName);

            // Starting at 1 makes each report count the current record. Example: with 4 records
            // the reports are 25, 50, 75 and 100.
            var currentStep = 1.0;
            for (int i = 0; i < models.Count(); i++)
            {
                if (ReCalculateProgressFeedback != null)
                {
                    var progress = ((currentStep / Convert.ToDouble(models.Count())) * 100);
                    ReCalculateProgressFeedback(this, new PrcoessEventArgs(ModelResources.ReCalculatingFields, Convert.ToInt32(progress)));
                }

                // No data sources or expression override are passed, so the property's stored
                // expression is evaluated against each record alone.
                CalculateField(models[i], propertyDefinition);
                models[i].sysActionDesc = "Bulk Calculated Field Update";
                currentStep++;
            }

            // Validates with DatabaseAndLocal, using ParentIdAndKeyField for both arguments, and
            // keeps only the records that have errors.
            var errors = Validate(models, Cydaria.HolebaseSI.Manager.Common.Validation.Validators.DefaultValidator.DatabaseAndLocal(Validations.ParentIdAndKeyField, Validations.ParentIdAndKeyField)).Where(kvp => kvp.Value.HasValidationErrors);

            if (errors.Count() == 0)
                ServiceLocator.DirectSQLManager.Update(models.ToArray());
            else
                result = AddKeyFieldsToValidationMessages(errors, propertyDefinition);

            return result;
        }

        /// <summary>
        /// A null expression falls back to the property's stored expression. The property
        /// definition itself is then passed as the entity definition.
        /// </summary>
        public ValidationErrors TestCalculatedFieldExpression(PropertyDefinition propertyDefinition, string expression = null, params Cydaria.HolebaseSI.Manager.Common.Expressions.Functions.AbstractFunctionProcessor[] additionalFunctionProcessors)
        {
            if (expression == null)
                expression = propertyDefinition.Expression;

            return TestCalculatedFieldExpression(expression, propertyDefinition, additionalFunctionProcessors);
        }

        /// <summary>
        /// Used to check the validity of an expression
        /// </summary>
        public ValidationErrors TestCalculatedFieldExpression(string expression, IEntityDefinition entityDefinition, params Cydaria.HolebaseSI.Manager.Common.Expressions.Functions.AbstractFunctionProcessor[] additionalFunctionProcessors)
        {
            return TestCalculatedFieldExpression(expression, entityDefinition, null, additionalFunctionProcessors);
        }

        /// <summary>
        /// Used to check the validity of an expression where we have additional aliased entities to account for
        /// </summary>
        public ValidationErrors TestCalculatedFieldExpression(string expression, IEntityDefinition entityDefinition, Dictionary<string, string> entityAliasTable, params Cydaria.HolebaseSI.Manager.Common.Expressions.Functions.AbstractFunctionProcessor[] additionalFunctionProcessors)
        {
            return TestCalculatedFieldExpression(expression, entityDefinition, entityAliasTable, null, additionalFunctionProcessors);
        }

        /// <summary>
        /// Used to test the validity of an expression using any additional parameter sources defined in the parameterSources
        /// </summary>
        public ValidationErrors TestCalculatedFieldExpression(string expression, IEntityDefinition entityDefinition, Dictionary<string, string> entityAliasTable, IEnumerable<Common.Expressions.Parameters.IParameterSource> parameterSources, params Cydaria.HolebaseSI.Manager.Common.Expressions.Functions.AbstractFunctionProcessor[] additionalFunctionProcessors)
        {
            // Checks an expression by calling Evaluate(true), rather than the Evaluate(false) used
            // in CalculateField. Parameters are resolved through sources built from the entity
            // name, not from a record.
            var result = new ValidationErrors();
            try
            {
                var ee = new Evaluator(expression);
                // The same alias table goes to both default parameter sources. Any caller-supplied
                // sources are added after them.
                ee.ParameterSources.Add(new DynamicModelParameterSource(entityDefinition.EntityName, entityAliasTable));
                ee.ParameterSources.Add(new Common.Expressions.Parameters.LogSpecificParameterSource(entityAliasTable));
                ee.FunctionProcessors.Add(new Cydaria.HolebaseSI.Manager.Common.Expressions.Functions.ExcelFunctionProcessor());
                foreach (var ap in additionalFunctionProcessors)
                    ee.FunctionProcessors.Add(ap);
                if (parameterSources != null)
                    foreach (var parameterSource in parameterSources)
                        ee.ParameterSources.Add(parameterSource);

                ee.Evaluate(true);

                // A successful evaluation can still report unrecognised functions and parameters,
                // and each one becomes its own error.
                foreach (var unrecognisedFunction in ee.UnrecognisedFunctions)
                    result.Add(new ValidationError(String.Format(ModelResources.UnrecognisedFunctionInCalculatedField, unrecognisedFunction), ValidationStatus.Error));

                foreach (var unrecognisedParameter in ee.UnrecognisedParameters)
                    result.Add(new ValidationError(String.Format(ModelResources.UnrecognisedParameterInCalculatedField, unrecognisedParameter), ValidationStatus.Error));

            }
            catch (EvaluateException EX)
            {
                // Each exception type is mapped to one user-facing error and added to the result
                // rather than rethrown. The final catch handles any other exception, logging it as
                // an error.
                result.Add(new ValidationError(String.Format(ModelResources.InvalidCalculatedFieldExpress, EX.Message), ValidationStatus.Error));
            }
            catch (FormatException EX)
            {
                Common.Logging.Log.Information("Calculated field expression - Format Expection", EX);
                result.Add(new ValidationError(ModelResources.FormattingErrorPossiblyUnableToConvertTextIntoANumber, ValidationStatus.Error));
            }
            catch (ArgumentException EX)
            {
                Common.Logging.Log.Information("Calculated field expression - Argument Expection", EX);
                result.Add(new ValidationError(ModelResources.InvalidArgumentsInExpression + " : " + EX.Message, ValidationStatus.Error));
            }
            catch (NullReferenceException EX)
            {
                Common.Logging.Log.Information("Calculated field expression - Null Reference Expection", EX);
                result.Add(new ValidationError(ModelResources.NullReferenceErrorTryUsingTheIsnullFunctionToConvertNullFieldsToADefaultValue, ValidationStatus.Error));
            }
            catch (InvalidOperationException EX)
            {
                Common.Logging.Log.Information("Invalid operation exception running expression", EX);
                result.Add(new ValidationError(ModelResources.InvalidOperation + " " + EX.Message, ValidationStatus.Error));
            }
            catch (Exception EX)
            {
                Common.Logging.Log.Error("Unknown error running calulcated field expression", EX);
                result.Add(new ValidationError(ModelResources.UnableToProcessCalculatedFieldExpression + ". " + EX.Message, ValidationStatus.Error));
            }

            return result;
        }

        /// <summary>
        /// Calulcate and set the value of the calculate field.
        /// </summary>
        public void CalculateField(DynamicModel entity, PropertyDefinition propertyDefinition, List<DynamicModel> DataSources = null, string expression = null, params Cydaria.HolebaseSI.Manager.Common.Expressions.Functions.AbstractFunctionProcessor[] additionalFunctionProcessors)
        {
            if (expression == null)
                expression = propertyDefinition.Expression;
            try
            {
                // Evaluates against the given entity, with DataSources supplying other records the
                // expression may refer to.
                var ee = new Evaluator(expression);
                ee.ParameterSources.Add(new DynamicModelParameterSource(entity, null, DataSources));
                ee.FunctionProcessors.Add(new Cydaria.HolebaseSI.Manager.Common.Expressions.Functions.ExcelFunctionProcessor());
                foreach (var ap in additionalFunctionProcessors)
                    ee.FunctionProcessors.Add(ap);

                var result = ee.Evaluate(false);
                // For decimal properties, numeric and string results are converted to Decimal. A
                // failed conversion, such as the string "abc", is swallowed and leaves the
                // original value in place.
                if (result != null && propertyDefinition.Type == DataType.Decimal && result.GetType() != typeof(Decimal))
                {
                    if (result.GetType() == typeof(Double) || result.GetType() == typeof(Single) || result.GetType() == typeof(Int32) || result.GetType() == typeof(String) || result.GetType() == typeof(Int16) || result.GetType() == typeof(Int64) || result.GetType() == typeof(UInt32) || result.GetType() == typeof(UInt16) || result.GetType() == typeof(UInt64))
                    {
                        try
                        {
                            result = Convert.ToDecimal(result);
                        }
                        catch { }
                    }
                }
                //check if decimal has decimalplaces
                if (result != null && propertyDefinition.Type == DataType.Decimal && result.GetType() == typeof(Decimal))
                {
                    try
                    {
                        decimal resultDecimal = (decimal)result;
                        // Rounds to DecimalPlaces by formatting and parsing back. Example: 3.14159
                        // with 2 places becomes "3.14" and then 3.14m. On failure the value is
                        // left unchanged.
                        result = Decimal.Parse(resultDecimal.ToString("F" + propertyDefinition.DecimalPlaces.ToString()));
                    }
                    catch
                    {
                    }
                }

                if (result != null)
                {
                    // String properties receive the ToString of any non-string result.
                    if (propertyDefinition.Type == DataType.String && result.GetType() != typeof(string))
                    {
                        result = result.ToString();
                    }
                    if (propertyDefinition.Type == DataType.PickList && result is string)
                    {
                        // A string picklist result is looked up as a picklist value and replaced
                        // by that item's Id, or by null when no item matches.
                        var resultPickList = ServiceLocator.CPM.PickList.GetPickListFromValue(propertyDefinition, result.ToString());
                        result = resultPickList == null ? null : resultPickList.Id;
                    }
                }

                // The property is assigned even when the result is null, which clears any previous
                // value.
                entity[propertyDefinition.PropertyName] = result;

            }
            catch (Exception e)
            {
                // Any failure, including a picklist lookup or the assignment, is wrapped with the
                // entity type and expression, and the cause is kept as the inner exception.
                throw new Cydaria.HolebaseSI.Manager.Common.Exceptions.HBPersistanceException("unknown error running calucated field update, on : " + entity.Type + ", expression : " + expression, e);
            }
        }
        #endregion
    }
}
