/*
 * Reads location data for data entry. GetLocations turns projected rows for the current project
 * into DataEntryLocationDetails objects, and GetLocation loads one location by Id as a
 * DynamicModel. Both are built on criteria objects and handed to the persistence or direct SQL
 * layer to run.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.DataEntry;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Manager.DataEntry
{
    public class DataEntryManager
    {
        #region Locations
        public List<DataEntryLocationDetails> GetLocations()
        {
            var locs = new List<DataEntryLocationDetails>();

            // With no current project, no query runs and an empty list is returned, never null.
            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {

                DetachedCriteria crit = DetachedCriteria.ForEntityName(ModelNames.Location.EntityName);
                crit.Add(Restrictions.Eq(ModelNames.PROJECT_ID_PROPERTY_NAME, ServiceLocator.Manager.Project.CurrentProjectID));
                // Inner join on LocationType, so locations with no type are left out; "typePL" is
                // the alias the projection reads the type value through.
                crit.CreateCriteria("LocationType", "typePL", JoinType.InnerJoin);
                crit.AddOrder(new Order(ModelNames.Location.LOCATION_ID, true));

                //get a pseudo dbentity but return the GUID & DBTEntity to create a DataEntryLocationDetails model object
                crit.SetProjection(Projections.ProjectionList()
                     .Add(Projections.Property("Id"), "Id")
                     .Add(Projections.Property(ModelNames.Location.LOCATION_ID), ModelNames.Location.LOCATION_ID)
                     .Add(Projections.Property("typePL.Value"), ModelNames.Location.LOCATION_ID)
                    .Add(Projections.Property(ModelNames.Location.FINAL_DEPTH), ModelNames.Location.LOCATION_ID)
                    );

                // Each row is an object array in projection order: Id, location id, type value,
                // final depth.
                foreach (var item in ServiceLocator.Persistance.List<object[]>(crit))
                {
                    var id = (Guid)item[0];
                    var locId = item[1] as string;
                    var type = item[2] as string;
                    // The "as" casts give null instead of throwing when a column is null or of
                    // another type.
                    var depth = item[3] as decimal?;

                    DataEntryLocationDetails details = new DataEntryLocationDetails(id, locId, type, depth);

                    locs.Add(details);
                }
            }
            return locs;
        }

        public DynamicModel GetLocation(Guid id)
        {
            
            SQLCriteria crit = SQLCriteria.ForEntity(ModelNames.Location.EntityName, "a");
            crit.AddWhere("a.Id", id, true);
            // Rows marked for deletion are excluded, while rows whose sysAction is null still
            // count.
            crit.AddWhere("a.sysAction != 'delete' OR a.sysAction IS NULL", true);

            return ServiceLocator.DirectSQLManager.Load<DynamicModel>(crit);
        }
        #endregion
    }
}
