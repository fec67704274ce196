/*
 * Immutable holder for a view's database, schema and name, created only inside this assembly
 * through the internal constructor.
 */
namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Grid
{
    public sealed class ViewMetadata
    {
        internal ViewMetadata(string database, string schema, string name)
        {
            this.Database = database;
            this.Schema = schema;
            this.Name = name;
        }

        public string Database { get; }

        public string Schema { get; }

        public string Name { get; }
    }
}
