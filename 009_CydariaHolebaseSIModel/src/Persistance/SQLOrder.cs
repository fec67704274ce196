/*
 * Orders SQL results by a projection. The parameterless constructor leaves the projection null but
 * defaults the direction to ascending.
 */
namespace Cydaria.HolebaseSI.Model.Persistance
{
    public class SQLOrder
    {
        public SQLProjection Projection { get; set; }
        public bool Ascending { get; set; }

        public SQLOrder()
        {
            Ascending = true;
        }

        public SQLOrder(SQLProjection projection, bool ascending)
        {
            Projection = projection;
            Ascending = ascending;
        }
    }
}
