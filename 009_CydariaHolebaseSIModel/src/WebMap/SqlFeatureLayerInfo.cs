namespace Cydaria.HolebaseSI.Model.WebMap
{
    /// <summary>
    /// Settings used to read a feature layer from a SQL table.
    /// </summary>
    public class SqlFeatureLayerInfo
    {
        //The connection string to the Geology database
        public string ConnectionString {get; set;}
        
        //The name of the database table
        public string TableName {get; set;}
        
        //The column name containing the id values
        public string IdColumnName {get; set;}
        
        //The column name containing the geometry
        public string GeometryColumnName {get; set;}
        
        //The spatial index name
        public string SpatialIndexName {get; set;}
        
        //The sql where clause to filter against
        public string WhereClause {get; set;}

        //The column name containing the label value
        public string LabelColumnName { get; set; }
    }
}
