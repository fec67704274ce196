/*
 * Records how many cached rows exist for one entity name; the parameterless constructor leaves the
 * name null and the count at zero.
 */
namespace Cydaria.HolebaseSI.Model.Model
{
    public class CacheDataCount : Entity
    {
        public string EntityName { get; set; }
        public int Count { get; set; }

        public CacheDataCount() : base()
        {

        }

        public CacheDataCount(string entityName, int count)
        {
            this.EntityName = entityName;
            this.Count = count;
        }
    }
}
