/*
 * Loads, validates, creates, updates and deletes form definitions and their field definitions
 * through the persistence service, narrowing most queries with the config pack filter criteria.
 * Both load paths query forms, fill each form's FormFieldDefinitions in ascending Index order, and
 * then run an existence check that throws HBValidationFailedException when it finds errors. Writes
 * validate before they persist: adding a form requires its id and its name to be unused, while
 * adding a field or updating a form requires the form to already exist. Validation collects every
 * problem into one ValidationErrors collection instead of stopping at the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Validation;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Form;

using NHibernate.Criterion;

using CoreResources = Cydaria.HoleBASESI.CoreResources;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Form
{
    /// <summary>
    /// Config pack manager for form definition.
    /// </summary>
    public sealed class FormCPM
    {
        #region Construction And Access

        /// <summary>
        /// Constructor.
        /// Made internal so that members are not called directly from outside the Manager.
        /// </summary>
        internal FormCPM()
        {
        }

        #endregion

        #region Member Methods

        #region Load

        /// <summary>
        /// Loads a FormDefinition by its name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="formDefinition">The loaded form definition.</param>
        public void Load(string name, out FormDefinition formDefinition)
        {
            // The alias given here is the same string passed to GetConfigPackFilterCriteria two
            // lines down, so the two should be kept in step.
            DetachedCriteria criteria = DetachedCriteria.For<FormDefinition>("FormDefinition");
            criteria.Add(Restrictions.Eq("Name", name));
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria("FormDefinition"));

            // A null result (no form with this name in the pack) leaves the out parameter null and
            // skips both field loading and validation.
            formDefinition = ServiceLocator.Persistance.Load<FormDefinition>(criteria);

            if (formDefinition != null)
            {
                LoadFormFields(formDefinition);
                // Fields are loaded before validation, so a form that fails the check still has
                // its FormFieldDefinitions filled when the exception is thrown.
                this.ValidateAndThrow(formDefinition, Check.DoesExist);
            }
        }

        /// <summary>
        /// Loads the forms of an entity.
        /// </summary>
        /// <param name="iEntityDefintion">The entity definition.</param>
        /// <param name="validate">Whether to validate the loaded forms.</param>
        /// <returns></returns>
        public IList<FormDefinition> Load(IEntityDefinition iEntityDefintion, bool validate = true)
        {
            DetachedCriteria criteria = DetachedCriteria.For<FormDefinition>("FormDefinition");
            criteria.Add(Restrictions.Eq("EntityName", iEntityDefintion.EntityName));
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria("FormDefinition"));

            // When the entity has no forms, the list is empty, the field loading and validation
            // loops do nothing, and the empty list is returned.
            IList<FormDefinition> formDefinitions = ServiceLocator.Persistance.List<FormDefinition>(criteria);

            LoadFormFields(formDefinitions);

            // Passing validate as false skips the per-form existence query and the name and
            // project checks, returning the forms with their fields loaded.
            if (validate)
            {
                for (int i = 0; i < formDefinitions.Count; i++)
                {
                    // The first form that fails throws at once, so later forms in the list are
                    // never checked, although their fields were already loaded above.
                    this.ValidateAndThrow(formDefinitions[i], Check.DoesExist);
                }
            }

            return formDefinitions;
        }

        /// <summary>
        /// Validates the loaded form, if failed, throw an exception.
        /// </summary>
        /// <param name="formDefinition">The form definition.</param>
        /// <param name="check">The check.</param>
        /// <exception cref="HBValidationFailedException"></exception>
        private void ValidateAndThrow(FormDefinition formDefinition, Check check)
        {
            // A null form is ignored here, so nothing is thrown for it.
            if (formDefinition != null)
            {
                // The returned collection is empty when the form passes, so HasValidationErrors
                // decides whether to throw.
                ValidationErrors validationErrors = Validate(formDefinition, Check.DoesExist);

                if (validationErrors.HasValidationErrors)
                {
                    throw new HBValidationFailedException("Load validation failed", validationErrors);
                }
            }
        }

        /// <summary>
        /// Validate the form.
        /// </summary>
        /// <param name="formDefinition">The form definition.</param>
        /// <param name="check">The check.</param>
        /// <returns></returns>
        private ValidationErrors Validate(FormDefinition formDefinition, Check check)
        {
            ValidationErrors errors = new ValidationErrors();

            if (formDefinition != null)
            {
                Validate(formDefinition, check, ref errors);
            }

            return errors;
        }

        /// <summary>
        /// Validate the form.
        /// </summary>
        /// <param name="formDefinition">The form definition.</param>
        /// <param name="check">The check.</param>
        /// <param name="validationErrors">Any validation errors are added to this validation errors collection.</param>
        private void Validate(FormDefinition formDefinition, Check check, ref ValidationErrors validationErrors)
        {
            // Existence is a row count over the form's runtime type restricted to its Id, with no
            // config pack filter; a count of 1 gives exists as true.
            bool exists = ServiceLocator.Persistance.Load<int>(DetachedCriteria.For(formDefinition.GetType()).SetProjection(Projections.RowCount()).Add(Restrictions.IdEq(formDefinition.Id))) > 0;

            switch (check)
            {
                case Check.DoesExist:
                    {
                        if (!exists)
                        {
                            // Under DoesExist, a count of 0 adds an error keyed on Id that quotes
                            // the form's Id.
                            validationErrors.Add(CoreResources.ValidationMessages.CPM.GridResources.Id, string.Format(CoreResources.ValidationMessages.CPM.GridResources.GridDefinitionWithIdDoesNotExist, formDefinition.Id));
                        }
                        break;
                    }
                case Check.DoesNotExist:
                    {
                        if (exists)
                        {
                            // Under DoesNotExist, an Id that is already stored adds an error, but
                            // the name check below still runs.
                            validationErrors.Add(CoreResources.ValidationMessages.CPM.GridResources.Id, string.Format(CoreResources.ValidationMessages.CPM.GridResources.GridDefinitionWithIdAlreadyExists, formDefinition.Id));
                        }

                        // Name uniqueness is counted within the current config pack only; the
                        // filter receives a null alias because this criteria was built without
                        // one.
                        DetachedCriteria nameCriteria = DetachedCriteria.For(formDefinition.GetType()).SetProjection(Projections.RowCount()).Add(Restrictions.Eq("Name", formDefinition.Name));
                        nameCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria(null));
                        // For example, if one stored form in the pack is already called "Logs", a
                        // new form named "Logs" gives a count of 1 and a name error.
                        if (ServiceLocator.Persistance.Load<int>(nameCriteria) > 0)
                        {
                            validationErrors.Add(CoreResources.ValidationMessages.CPM.GridResources.Name, string.Format(CoreResources.ValidationMessages.CPM.GridResources.GridDefinitionWithNameAlreadyExists, formDefinition.Name));
                        }

                        break;
                    }
                default:
                    {
                        // An unrecognised Check value throws instead of adding a validation error.
                        throw new ArgumentOutOfRangeException("check");
                    }
            }

            // The name rules apply to every Check; a blank name gets only the empty-name error
            // because the regex is tested only for non-blank names.
            if (string.IsNullOrWhiteSpace(formDefinition.Name))
            {
                validationErrors.Add(CoreResources.ValidationMessages.CPM.GridResources.Name, CoreResources.ValidationMessages.CPM.GridResources.NameCannotBeEmptyAndMustBeSet);
            }
            else if (!ModelNames.NAME_REGEX.IsMatch(formDefinition.Name))
            {
                validationErrors.Add(CoreResources.ValidationMessages.CPM.GridResources.Name, string.Format(CoreResources.ValidationMessages.CPM.GridResources.NameContainsIllegalCharacters, formDefinition.Name));
            }
                        
            // The project reference is only checked when one is set; a null uui_Project passes.
            if (formDefinition.uui_Project.HasValue)
            {
                Guid? id = formDefinition.uui_Project;
                // A project id that GetProject cannot find adds a ProjectId error rather than
                // throwing.
                if (ServiceLocator.Manager.Project.GetProject(id.Value) == null)
                {
                    validationErrors.Add(CoreResources.ValidationMessages.CPM.GridResources.ProjectId, CoreResources.ValidationMessages.CPM.GridResources.GridDefinitionReferencesAProjectThatDoesNotExist);
                }
            }
        }

        /// <summary>
        /// Loads the form fields.
        /// </summary>
        /// <param name="formDefinition">The form definition.</param>
        private void LoadFormFields(FormDefinition formDefinition)
        {
            if (formDefinition != null)
            {
                // Fields are matched to their form through uui_FormDefinition and limited to the
                // current config pack.
                DetachedCriteria criteria = DetachedCriteria.For<FormFieldDefinition>("FormFieldDefinition");
                criteria.Add(Restrictions.Eq("uui_FormDefinition", formDefinition.Id));
                criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria("FormFieldDefinition"));
                // Ascending Index order makes FormFieldDefinitions come back in display order.
                criteria.AddOrder(Order.Asc("Index"));

                // The form's existing FormFieldDefinitions collection is replaced by the query
                // result.
                formDefinition.FormFieldDefinitions = ServiceLocator.Persistance.List<FormFieldDefinition>(criteria);
            }
        }

        /// <summary>
        /// Loads the form fields.
        /// </summary>
        /// <param name="formDefinitions">The form definitions.</param>
        private void LoadFormFields(IEnumerable<FormDefinition> formDefinitions)
        {
            // Each form gets its own field query, so loading n forms issues n field queries.
            foreach (FormDefinition formDefinition in formDefinitions)
            {
                this.LoadFormFields(formDefinition);
            }
        }
        #endregion

        #region Create

        /// <summary>
        /// Adds the form.
        /// </summary>
        /// <param name="formDefinition">The form definition.</param>
        public void AddForm(FormDefinition formDefinition)
        {
            // A new form must have neither a stored Id nor a name already used in the pack;
            // failing either throws before anything is saved.
            ValidationErrors errors = Validate(formDefinition, Check.DoesNotExist);
            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Save form validation failed", errors);
            }

            ServiceLocator.Persistance.Save(formDefinition);
        }

        /// <summary>
        /// Adds the field.
        /// </summary>
        /// <param name="formDefinition">The form definition.</param>
        /// <param name="formFieldDefinition">The field.</param>
        public void AddField(FormDefinition formDefinition, FormFieldDefinition formFieldDefinition)
        {
            // The field is attached to the in-memory collection and linked to the form's Id before
            // the form is validated.
            formDefinition.FormFieldDefinitions.Add(formFieldDefinition);

            // This foreign key is what LoadFormFields later queries on, so it must match the
            // owning form's Id.
            formFieldDefinition.uui_FormDefinition = formDefinition.Id;

            // The form must already be stored; a field cannot be added to an unsaved form.
            ValidationErrors errors = Validate(formDefinition, Check.DoesExist);
            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Save validation failed", errors);
            }

            // Only the field is saved here; the form itself is not written again.
            ServiceLocator.Persistance.Save(formFieldDefinition);
        }

        #endregion

        #region Update

        /// <summary>
        /// Updates the field.
        /// </summary>
        /// <param name="formDefinition">The form definition.</param>
        /// <param name="formFieldDefinition">The field.</param>
        public void UpdateField(FormDefinition formDefinition, FormFieldDefinition formFieldDefinition)
        {
            // The field is updated directly with no validation step.
            ServiceLocator.Persistance.Update(formFieldDefinition);
        }

        /// <summary>
        /// Updates a form.
        /// </summary>
        /// <param name="formDefinition">The form definition.</param>
        public void UpdateForm(FormDefinition formDefinition)
        {
            // Updating requires the form to exist and to still have a valid name and project
            // reference.
            ValidationErrors errors = Validate(formDefinition, Check.DoesExist);
            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Update form validation failed", errors);
            }

            ServiceLocator.Persistance.Update(formDefinition);
        }

        #endregion

        #region Delete

        /// <summary>
        /// Deletes the field.
        /// </summary>
        /// <param name="form">The form.</param>
        /// <param name="property">The property.</param>
        public void DeleteField(FormDefinition form, IPropertyDefinition property)
        {
            // Remove the field from the form and delete it
            FormFieldDefinition removeItem = form.FormFieldDefinitions.FirstOrDefault(c => c.EntityName == property.EntityName && c.PropertyName == property.PropertyName);

            // When no field matches both EntityName and PropertyName, nothing is removed or
            // deleted.
            if (removeItem != null)
            {
                // Removing from the in-memory collection first keeps the loaded form consistent
                // with storage after the delete.
                form.FormFieldDefinitions.Remove(removeItem);
                ServiceLocator.Persistance.Delete(removeItem);
            }
        }

        /// <summary>
        /// Deletes the specified form.
        /// </summary>
        /// <param name="form">The form.</param>
        public void Delete(FormDefinition form)
        {
            // First need to delete all the fields listed on the form            
            ServiceLocator.Persistance.Delete(form.FormFieldDefinitions.ToArray());

            // Then we can safely delete the form
            ServiceLocator.Persistance.Delete(form);
        }

        #endregion

        #endregion
    }
}
