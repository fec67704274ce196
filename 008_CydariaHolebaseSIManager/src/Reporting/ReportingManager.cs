/*
 * Reads each location's graph series style link and writes edited links back.
 * GetLocationsWithStyles builds a search over the location entity, has the model manager turn it
 * into SQL, and lists the rows as LocationStyleLink objects. TrySaveLocationStyleLinks takes such
 * objects and sends parameterised update statements in batches through the direct SQL manager. The
 * save reads the Location and Style members, the same names the query uses as projection aliases.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Reporting.LocationStyles;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;

namespace Cydaria.HolebaseSI.Manager.Reporting
{
    public class ReportingManager
    {
        const string SQL_UPDATE_LINK = "update [COR_LocationDetails] set [GraphSeriesStyleDefinition] = @style{0} where [Id] = @id{0}; ";
        const string PARAMETER_STYLE = "@style{0}";
        const string PARAMETER_ID = "@id{0}";
        const int UPDATE_BATCH_SIZE = 500;

        public ReportingManager()
        {
        }

        public IEnumerable<Cydaria.HolebaseSI.Model.Reporting.LocationStyles.LocationStyleLink> GetLocationsWithStyles()
        {
            var location = ServiceLocator.CPM.Model.GetEntity(Cydaria.HolebaseSI.Manager.Persistance.ModelNames.Location.EntityName);

            var searchDefinition = new SearchDefinition(location);

            #region Criteria Object
            var criteria = new Criteria(searchDefinition);

            // The location-id property is both projected and used for the result ordering below.
            var idProperty = ServiceLocator.CPM.Model.GetProperty(location, ModelNames.Location.LOCATION_ID);
            //select 'Location', [Id]
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(location, "Id"), "Location"));

            criteria.Projections.Add(new Projection(idProperty, "LocationId"));

            //select 'LocationType', [LocationType]
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(location, Cydaria.HolebaseSI.Manager.Persistance.ModelNames.Location.TYPE), "LocationType"));

            //select 'Style', [Style]
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(location, Cydaria.HolebaseSI.Manager.Persistance.ModelNames.Location.STYLE), "Style"));

            // The ordering goes on the search definition rather than the criteria, which was
            // created from this definition.
            searchDefinition.Orderings.Add(new Ordering(idProperty, true));

            #endregion

            criteria.IncludeDataCriteria = true; //sqlCriteria
            criteria.TreatPickListAs = TreatPickListAs.Value;

            var criteriaResult = ServiceLocator.Manager.Model.Build(criteria);

            Log.Debug("Querying for location style links");
            // Runs the SQL produced by the build step and returns the rows as LocationStyleLink
            // objects.
            return ServiceLocator.DirectSQLManager.List<LocationStyleLink>(criteriaResult.DataCriteria);
        }

        public bool TrySaveLocationStyleLinks(IEnumerable<LocationStyleLink> locationStyleLinks)
        {
            // A null sequence throws; an empty one runs no statements and still returns true.
            if (locationStyleLinks == null)
            {
                throw new ReportingException(ReportingException.ExceptionType.ArgumentNull, "locationStyleLinks");
            }

            StringBuilder sbUpdate = new StringBuilder();

            DirectSQLQuery query = new DirectSQLQuery();
            // Copied once into an array so the last-link check and indexing use a fixed length.
            var styleLinks = locationStyleLinks.ToArray<LocationStyleLink>();

            LocationStyleLink current = null;
            try
            {
                for (int i = 0; i < styleLinks.Length; i++)
                {
                    current = styleLinks[i];

                    // Parameter names use the overall index and are not reset per batch; each
                    // batch has its own query object, so names never repeat within one query.
                    query.AddParameter(string.Format(PARAMETER_ID, i), current.Location);
                    query.AddParameter(string.Format(PARAMETER_STYLE, i), current.Style);

                    sbUpdate.Append(string.Format(SQL_UPDATE_LINK, i));

                    // && binds tighter than ||, so a batch is sent at every multiple of 500 after
                    // zero and at the last link. With 1201 links the sends hold links 0–500 (501
                    // statements), 501–1000 and 1001–1200.
                    if (i > 0 && i % UPDATE_BATCH_SIZE == 0 || i == styleLinks.Length - 1)
                    {
                        //Time to send an update batch
                        query.Sql = sbUpdate.ToString();
                        ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);

                        //Prepare for next batch
                        sbUpdate.Clear();
                        // A fresh query drops the parameters of the batch just sent.
                        query = new DirectSQLQuery();
                    }
                }

                //Success
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as false; batches sent before it are not
                // undone here.
                Log.Error("Could not update location style links.", ex);
                return false;
            }
        }

        private string GetUpdateSql(LocationStyleLink locationStyleLink)
        {
            return null;
        }
    }
}
