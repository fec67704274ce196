/*
 * Feature layer backed by a SqlFeatureSource that is created in the constructor and installed as
 * FeatureSource. Each property passes straight through to that source, which holds the
 * projections, table, database connection, where clause and custom geometry column.
 */
using System;
using System.Collections.Generic;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    public class SqlFeatureLayer : FeatureLayer
    {
        #region Fields
        
        /// <summary>
        /// Kept separately from FeatureSource so the properties can reach the SQL-specific members.
        /// If FeatureSource is later replaced, these properties still act on this original
        /// instance.
        /// </summary>
        private readonly SqlFeatureSource _sqlFeatureSource;
        #endregion
        #region Constructors
        
        public SqlFeatureLayer()
        {
            FeatureSource = _sqlFeatureSource = new SqlFeatureSource();
        }
        #endregion
        #region Properties
        
        public IEnumerable<string> Projections
        {
            get { return _sqlFeatureSource.Projections; }
            set { _sqlFeatureSource.Projections= value; }
        }

        public string TableName
        {
            get { return _sqlFeatureSource.TableName; }
            set { _sqlFeatureSource.TableName= value; }
        }

        public HolebaseSI.Model.SystemConfiguration.DatabaseConnection DatabaseConnection
        {
            get { return _sqlFeatureSource.DatabaseConnection; }
            set { _sqlFeatureSource.DatabaseConnection= value; }
        }

        public string WhereClause
        {
            get { return _sqlFeatureSource.WhereClause; }
            set { _sqlFeatureSource.WhereClause= value; }
        }

        public string CustomGeometryColumnName
        {
            get { return _sqlFeatureSource.CustomGeometryColumnName; }
            set { _sqlFeatureSource.CustomGeometryColumnName= value; }
        }

        #endregion
    }
}
