/*
 * Reads and writes the civil layer naming pattern and civil terms, scoped to the current
 * configuration pack through ServiceLocator. Reads filter by the config pack criteria that the CPM
 * manager supplies. Writes check uniqueness through CheckValidation, stamp the entity with the
 * current config pack id through SetConfigPack, and then hand it to the persistence service.
 * Persistence failures in the naming pattern methods and UpdateTerms are wrapped in
 * CivilLayersManagementException. GetExportItems gathers both term types and the naming pattern
 * into one dictionary keyed by type.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.CivilStyle;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.CivilLayers
{
    public class CivilLayersManager
    {

        public CivilLayersManager()
        {

        }

        /// <summary>
        /// Gets civil layer naming pattern
        /// </summary>
        /// <returns></returns>
        public CivilLayerNamingPattern GetLayerNamingPattern()
        {
            // The detached criteria limits the query to naming patterns of the active config pack,
            // and Load then resolves it to a single entity.
            var namingPatternCriteria = NHibernate.Criterion.DetachedCriteria.For<CivilLayerNamingPattern>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            return ServiceLocator.Persistance.Load<CivilLayerNamingPattern>(namingPatternCriteria);
        }

        public ValidationErrors ValidateLayerNamingPattern(CPMEntity layerNamingPattern)
        {
            // Uniqueness is the only rule checked here, and CheckValidation inspects the errors
            // that come back.
            return ServiceLocator.CPM.Manager.ValidateIsUnique(layerNamingPattern);
        }

        /// <summary>
        /// Use only to save the default items .. Use methods on the individual items to add/edit/delete
        /// </summary>
        /// <param name="layerNamingPattern"></param>
        /// <returns></returns>
        public bool SaveLayerNamingPattern(CivilLayerNamingPattern layerNamingPattern)
        {
            var saved = false;
            // Validation runs before the try block, so an HBValidationFailedException reaches the
            // caller as it is rather than wrapped as FailedToSave.
            CheckValidation(ValidateLayerNamingPattern, layerNamingPattern);
            try
            {

                // Here the config pack is stamped after validation, while Insert and Update on
                // terms stamp it before validating.
                SetConfigPack(layerNamingPattern);
                ServiceLocator.Persistance.Save(layerNamingPattern);
                // Callers never see false, because every failure leaves by an exception.
                saved = true;
            }
            catch (Exception e)
            {
                throw new CivilLayersManagementException(CivilLayersManagementException.ErrorType.FailedToSave, "Error updating civil layer naming pattern", e);
            }
            return saved;
        }


        /// <summary>
        /// Updates civil layer naming pattern
        /// </summary>
        /// <param name="layerNamingPattern"></param>
        /// <returns></returns>
        public bool UpdateLayerNamingPattern(CivilLayerNamingPattern layerNamingPattern)
        {
            var updated = false;
            // As in SaveLayerNamingPattern, a validation failure escapes unwrapped because the
            // check sits outside the try block.
            CheckValidation(ValidateLayerNamingPattern, layerNamingPattern);
            try
            {

                SetConfigPack(layerNamingPattern);
                ServiceLocator.Persistance.Update(layerNamingPattern);
                updated = true;
            }
            catch (Exception e)
            {
                throw new CivilLayersManagementException(CivilLayersManagementException.ErrorType.FailedToUpdate, "Error updating civil layer naming pattern", e);
            }
            return updated;




        }

        public ValidationErrors ValidateTerm(CPMEntity term)
        {
            return ServiceLocator.CPM.Manager.ValidateIsUnique(term);
        }


        public void Insert(CivilTerm term)
        {
            // Because the config pack is set first, the uniqueness check runs against the entity
            // as it will be stored.
            SetConfigPack(term);
            CheckValidation(ValidateTerm, term);
            ServiceLocator.Persistance.Save(term);
        }

        public void Update(CivilTerm term)
        {
            SetConfigPack(term);
            CheckValidation(ValidateTerm, term);
            ServiceLocator.Persistance.Update(term);
        }



        public bool UpdateTerms(IEnumerable<CivilTerm> terms)
        {
            bool updated = false;
            try
            {
                // Terms are updated one by one, and the first failure stops the loop after earlier
                // terms have already been passed to persistence. Any exception, including a
                // validation failure raised inside Update, is rethrown as FailedToUpdate. An empty
                // sequence returns true.
                foreach (var term in terms)
                {
                    Update(term);
                }

                updated = true;
            }
            catch (Exception e)
            {
                throw new CivilLayersManagementException(CivilLayersManagementException.ErrorType.FailedToUpdate, $"Error updating civil terms: ", e);
            }
            return updated;
        }


        /// <summary>
        /// Gets a list of terms
        /// </summary>
        /// <returns></returns>
        public IEnumerable<T> GetTerms<T>()
            where T : CivilTerm
        {
            // The type parameter picks the term subtype to query, for example CivilElementTerm or
            // CivilObjectTerm, and the config pack filter still applies.
            var termMapCriteria = NHibernate.Criterion.DetachedCriteria.For<T>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            return ServiceLocator.Persistance.List<T>(termMapCriteria);
        }

        /// <summary>
        /// Gets a list of civil terms to export
        /// </summary>
        /// <returns></returns>
        public Dictionary<Type, List<CPMEntity>> GetExportItems()
        {
            // All three keys are seeded up front, so each list exists even when a query returns no
            // rows. The term lists receive every matching row, and the naming pattern list gets
            // exactly the one value returned by GetLayerNamingPattern.
            var exportItems = new Dictionary<Type, List<CPMEntity>>()
            {
                { typeof(CivilElementTerm), new List<CPMEntity>() },
                { typeof(CivilObjectTerm), new List<CPMEntity>() },
                { typeof(CivilLayerNamingPattern), new List<CPMEntity>() },
            };

            exportItems[typeof(CivilElementTerm)].AddRange(this.GetTerms<CivilElementTerm>());
            exportItems[typeof(CivilObjectTerm)].AddRange(this.GetTerms<CivilObjectTerm>());
            exportItems[typeof(CivilLayerNamingPattern)].Add(this.GetLayerNamingPattern());

            return exportItems;
        }


        #region private methods


        /// <summary>
        /// Assigns the current config pack id and clears the project link. A null entity is skipped
        /// without error.
        /// </summary>
        private void SetConfigPack(CPMEntity cpmEntity)
        {
            if (cpmEntity != null)
            {
                cpmEntity.DisableConfigPackIdReset = true;
                cpmEntity.uui_ConfigPack = ServiceLocator.ConfigPackId.Value;
                cpmEntity.uui_Project = null;
            }
        }

        /// <summary>
        /// Throws HBValidationFailedException with the collected errors when the validator reports
        /// any. The message is built from item.ToString(), so a null item on this path would fail
        /// with a NullReferenceException instead.
        /// </summary>
        private void CheckValidation(Func<CPMEntity, ValidationErrors> action, CPMEntity item)
        {
            ValidationErrors validationResult = action(item);

            if (validationResult.HasValidationErrors)
                throw new HBValidationFailedException("Error saving : " + item.ToString(), validationResult);
        }

        #endregion
    }
}
