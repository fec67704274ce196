/*
 * Reads every Location record through the configuration-pack model and returns them as a list of
 * LocationEntry rows. GetAvailableLocations resolves the Location entity and describes a query
 * with six projected columns. The manager's model builds that query into criteria, the direct SQL
 * manager runs it, and each result row is copied into an entry by column position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using NHibernate.Criterion;
using Cydaria.HolebaseSI.Manager.Persistance;

namespace Cydaria.HolebaseSI.Manager.Export.Utilities
{
    /// <summary>
    /// Class used to provide Location data for export options dialog.
    /// </summary>
    public class ExportOptionsSource
    {
        #region Constructor

        public ExportOptionsSource()
        {
           
        }
        #endregion

        /// <summary>
        /// Retrieves a list of locations
        /// </summary>
        /// <returns>Locations</returns>
        public IList<LocationEntry> GetAvailableLocations()
        {
            EntityDefinition ed = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);

            Criteria criteria = new Criteria(new SearchDefinition(ed));

            criteria.TreatPickListAs = TreatPickListAs.Value;
            criteria.IncludeDataCriteria = true;
            criteria.IncludeFilteredCountCriteria = true;
            criteria.IncludeTotalCountCriteria = false;
            criteria.IncludeMainEntityId = true;

            // The order of these six projections fixes the row positions 0 to 5 that the mapping
            // loop reads back, so reordering them means changing those indexes too.
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(ed, ModelNames.Location.LOCATION_ID)));
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(ed, ModelNames.Location.TYPE)));
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(ed, ModelNames.Location.GROUND_LEVEL)));
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(ed, ModelNames.Location.FINAL_DEPTH)));
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(ed, ModelNames.Location.START_DATE)));
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(ed, ModelNames.Location.END_DATE)));

            // Only the DataCriteria part of the built result is executed below.
            var builtCriteria = ServiceLocator.Manager.Model.Build(criteria);

            var result = new ArrayList((from object[] r in ServiceLocator.DirectSQLManager.List(builtCriteria.DataCriteria) select r).ToList());
            
            var locations = new List<LocationEntry>();

            foreach (object[] obj in result)
            { 
                // The entity id is read from position 6, after the six projections, because
                // IncludeMainEntityId is set. Null LocationId or Type values become empty strings,
                // while level, depth and dates stay null. For example, the row (null, "BH", 12.5,
                // null, d1, null, g) gives LocationId "", Type "BH", GroundLevel 12.5, FinalDepth
                // null and Id g.
                locations.Add(new LocationEntry() { Id = (Guid)obj[6], LocationId = obj[0] == null ? string.Empty : obj[0].ToString(), Type = obj[1] == null ? string.Empty : obj[1].ToString(), GroundLevel = (decimal?)obj[2], FinalDepth = (decimal?)obj[3], StartDate = (DateTime?)(obj[4]), EndDate = (DateTime?)(obj[5]) });
            }

            return locations;
        }
    }
}
