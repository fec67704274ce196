using System.Collections.Generic;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;

namespace Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers
{
    /// <summary>
    /// Layer naming manager methods for creating, reading, updating and deleting terms
    /// </summary>
    public static class LayerNamingManager
    {
        /// <summary>
        /// Save the terms in HOLEBASEDATA asynchronously
        /// </summary>
        /// <param name="entities">Terms to save</param>
        /// <returns>Status as bool</returns>
        public static async Task<bool> SaveTermsAsync(IEnumerable<CivilTerm> entities)
        {
            return await Task.Run(() => HolebaseSI.Manager.IOC.ServiceLocator.CPM.CivilLayers.UpdateTerms(entities)).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the terms from HOLEBASEDATA asynchronously
        /// </summary>
        /// <typeparam name="T">Type of term to return</typeparam>
        /// <returns>IEnumerable<T></returns>
        public static async Task<IEnumerable<T>> GetTermsAsync<T>() where T : CivilTerm
        {
            return await Task.Run(() => HolebaseSI.Manager.IOC.ServiceLocator.CPM.CivilLayers.GetTerms<T>()).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the layer naming pattern in HOLEBASEDATA asynchronously
        /// </summary>
        /// <returns>CivilLayerNamingPattern</returns>
        public static async Task<CivilLayerNamingPattern> GetLayerNamingPatternAsync()
        {
            return await Task.Run(() => HolebaseSI.Manager.IOC.ServiceLocator.CPM.CivilLayers.GetLayerNamingPattern()).ConfigureAwait(false);
        }

        /// <summary>
        /// Save the layer naming pattern in HOLEBASEDATA asynchronously
        /// </summary>
        /// <param name="namingPattern">Naming pattern to save</param>
        /// <returns></returns>
        public static async Task<bool> SaveAsync(CivilLayerNamingPattern namingPattern)
        {
            return await Task.Run(() => HolebaseSI.Manager.IOC.ServiceLocator.CPM.CivilLayers.SaveLayerNamingPattern(namingPattern)).ConfigureAwait(false);
        }

        /// <summary>
        /// Update the layer naming pattern in HOLEBASEDATA asynchronously
        /// </summary>
        /// <param name="namingPattern">Naming pattern to update</param>
        /// <returns>bool</returns>
        public static async Task<bool> UpdateAsync(CivilLayerNamingPattern namingPattern)
        {
            return await Task.Run(() => HolebaseSI.Manager.IOC.ServiceLocator.CPM.CivilLayers.UpdateLayerNamingPattern(namingPattern)).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the geotechnical layer settings from holebase data
        /// </summary>
        /// <returns>Geotechnical Layer Setting</returns>
        public static async Task<LayerNamingSettings> GetGeotechnicalLayerSettingsAsync()
        {
            // All three reads are started before any is awaited, so they run concurrently.
            var getLayerNamingPatternTask = GetLayerNamingPatternAsync();
            var objectTermsTask = GetTermsAsync<CivilObjectTerm>();
            var elementTermTask = GetTermsAsync<CivilElementTerm>();

            var namingPattern = await getLayerNamingPatternTask;

            var objectTermMap = new Dictionary<CivilObject, string>();
            foreach (var term in await objectTermsTask)
            {
                // Add throws if the store returns the same object or element twice. Each term key
                // must be unique.
                objectTermMap.Add(term.ObjectName, term.Term);
            }

            var elementTermMap = new Dictionary<CivilElement, string>();
            foreach (var term in await elementTermTask)
            {
                elementTermMap.Add(term.ElementName, term.Term);
            }

            // NamingPattern is assigned in the object initializer, so IsSet is derived from the
            // pattern at that point. The terms are assigned afterwards, but IsSet does not depend
            // on them.
            return new LayerNamingSettings
            {
                NamingPattern = namingPattern,
                ObjectTerms = objectTermMap,
                ElementTerms = elementTermMap
            };
        }

        /// <summary>
        /// Gets the geotechnical layer settings from holebase data
        /// </summary>
        /// <returns></returns>
        public static LayerNamingSettings GetGeotechnicalLayerSettings()
        {
            // This is the synchronous counterpart of GetGeotechnicalLayerSettingsAsync. It makes
            // the same three reads one after another on the calling thread.
            var namingPattern = HolebaseSI.Manager.IOC.ServiceLocator.CPM.CivilLayers.GetLayerNamingPattern();

            var objectTerms = HolebaseSI.Manager.IOC.ServiceLocator.CPM.CivilLayers.GetTerms<CivilObjectTerm>();
            var objectTermMap = new Dictionary<CivilObject, string>();
            foreach (var term in objectTerms)
            {
                objectTermMap.Add(term.ObjectName, term.Term);
            }

            var elementTerm = HolebaseSI.Manager.IOC.ServiceLocator.CPM.CivilLayers.GetTerms<CivilElementTerm>();
            var elementTermMap = new Dictionary<CivilElement, string>();
            foreach (var term in elementTerm)
            {
                elementTermMap.Add(term.ElementName, term.Term);
            }

            return new LayerNamingSettings
            {
                NamingPattern = namingPattern,
                ObjectTerms = objectTermMap,
                ElementTerms = elementTermMap
            };
        }
    }
}
