using System;
using System.Collections.Generic;
using System.Linq;

using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.ExpressionLibrary;

using NHibernate.Criterion;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.ExpressionLibrary
{
    /// <summary>
    /// Config pack manager for expression library.
    /// </summary>
    public class ExpressionLibraryCPM
    {
        #region Member Variables

        /// <summary>
        /// All Expression Definitions in the config pack
        /// </summary>
        private List<ExpressionDefinition> _expressions = new List<ExpressionDefinition>();

        #endregion

        #region Member Methods

        /// <summary>
        /// Initialises this instance.
        /// </summary>
        public void Initialise()
        {
            // The cache is cleared before reloading, so an expression deleted from the database
            // does not stay in the list.
            _expressions.Clear();

            DetachedCriteria expressionCriteria = DetachedCriteria.For<ExpressionDefinition>();

            expressionCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria(null));

            // The list holds only the current config pack, so Initialise must run again after the
            // pack changes.
            _expressions = ServiceLocator.Persistance.List<ExpressionDefinition>(expressionCriteria).ToList();
        }

        /// <summary>
        /// Gets an expression definition from the config pack.
        /// </summary>
        /// <param name="id">GUID of the ExpressionDefinition to get.</param>
        /// <returns></returns>
        public ExpressionDefinition GetExpression(Guid id)
        {
            return _expressions.FirstOrDefault(e => e.Id == id);
        }

        /// <summary>
        /// Gets the list of expressions in the config pack
        /// </summary>
        /// <returns></returns>
        public List<ExpressionDefinition> GetExpressions()
        {
            // The cached list itself is returned, so changes made by the caller alter the cache
            // without reaching the database.
            return _expressions;
        }

        /// <summary>
        /// Tests if the ExpressionDefinition is valid.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <returns></returns>
        public ValidationErrors ValidateExpression(ExpressionDefinition expression)
        {
            ValidationErrors ventError = new ValidationErrors();

            if (string.IsNullOrEmpty(expression.Name))
            {
                ventError.Add(new ValidationError(Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM.ExpressionLibraryResources.NameRequired));
            }
            if (string.IsNullOrEmpty(expression.Expression))
            {
                // An empty expression skips the formula test, because the else branch below tests
                // only when text is present.
                ventError.Add(new ValidationError(Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM.TriggerSetResources.GroupTableRequired));
            }


            else
            {
                // The entity name selects the model entity that the formula is tested against.
                IEntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(expression.EntityName);

                ValidationErrors test = ServiceLocator.Manager.Model.TestCalculatedFieldExpression(expression.Expression, entityDefinition, new LogFunctions());
                if (test.HasValidationErrors)
                {
                    foreach (ValidationError error in test)
                    {
                        // Each message gets the expression name in front, so errors from several
                        // expressions can be told apart.
                        error.Message = "Validation failed for expression : " + expression.Name + ". " + error.Message;
                        ventError.Add(error);
                    }
                    ventError.AddRange(test, ValidationStatus.Success);
                }
            }
            return ventError;
        }

        /// <summary>
        /// Checks if there is an existing expression in the config pack where the name is expressionName
        /// </summary>
        /// <param name="expressionName">Name to test for.</param>
        /// <returns></returns>
        public bool CheckNameIsUnique(string expressionName)
        {
            bool exists = false;

            // The result is true when the name is already taken, so a true value means the name is
            // not unique.
            if (_expressions.FirstOrDefault(e => e.Name == expressionName) != null)
                exists = true;

            return exists;
        }

        /// <summary>
        /// Adds an expression definition to the config pack.
        /// </summary>
        /// <param name="expression">Expression to add to the db</param>
        /// <returns></returns>
        public void AddExpression(ExpressionDefinition expression)
        {
            ValidationErrors valExpText = ValidateExpression(expression);
            if (valExpText.HasValidationErrors)
            {
                throw new HBValidationFailedException(Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM.ExpressionLibraryResources.ExpressionFailedValidation, valExpText);
            }

            // The cache is changed before Save, so a failed save leaves an unsaved expression in
            // the cache.
            _expressions.Add(expression);
            ServiceLocator.Persistance.Save(expression);
        }

        /// <summary>
        /// Updates an expression definition in the config pack.
        /// </summary>
        /// <param name="expression">Expression to update in the db</param>
        /// <returns></returns>
        public void UpdateExpression(ExpressionDefinition expression)
        {
            ValidationErrors valExpText = ValidateExpression(expression);
            if (valExpText.HasValidationErrors)
            {
                throw new HBValidationFailedException(Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM.ExpressionLibraryResources.ExpressionFailedValidation, valExpText);
            }

            ServiceLocator.Persistance.Update(expression);

            // Update the local copy.
            ExpressionDefinition expressionFromList = _expressions.FirstOrDefault(e => e.Id == expression.Id);
            if (expressionFromList != null)
            {
                // Removing and adding moves the updated expression to the end of the list; an Id
                // not in the cache is not added.
                _expressions.Remove(expressionFromList);
                _expressions.Add(expression);
            }
        }

        /// <summary>
        /// Deletes an expression definition from the config pack.
        /// </summary>
        /// <param name="expression">Expression to delete from the db</param>
        /// <returns></returns>
        public void DeleteExpression(ExpressionDefinition expression)
        {
            // The database row is deleted first; the cached entry is removed only if the delete
            // does not throw.
            ServiceLocator.Persistance.Delete(expression);

            ExpressionDefinition targetItem = _expressions.FirstOrDefault(e => e.Id == expression.Id);

            if (targetItem != null)
                _expressions.Remove(targetItem);
        }

        /// <summary>
        /// Get the items that can be exported from this CPM
        /// </summary>
        /// <returns>key - CPM export capable type, value - list of CPMEntity items</returns>
        public Dictionary<Type, List<CPMEntity>> GetExportItems()
        {
            var exportItems = new Dictionary<Type, List<CPMEntity>>
            {
                { typeof(ExpressionDefinition), new List<CPMEntity>() }
            };

            List<ExpressionDefinition> expressions = GetExpressions();

            // Exported items come from the cache, so they reflect the last Initialise plus any
            // changes made through this class.
            exportItems[typeof(ExpressionDefinition)].AddRange(expressions);

            return exportItems;
        }

        #endregion
    }
}
