/*
 * Maps an entity property to its SQL table and column names; all three strings are stored as given
 * and remain settable.
 */
namespace Cydaria.HolebaseSI.Model.Persistance
{
    public class SQLColumnDetail
    {
        public string TableName { get; set; }
        public string PropertyName { get; set; }
        public string ColumnName { get; set; }

        public SQLColumnDetail(string tableName, string propertyName, string columnName)
        {
            TableName = tableName;
            PropertyName = propertyName;
            ColumnName = columnName;
        }
    }
}
