namespace Cydaria.HolebaseSI.Model
{
    /// <summary>
    /// Persistence class - represents an about key and value
    /// </summary>
    public class About : Entity
    {
        /// <summary>
        /// The data key
        /// </summary>
        public virtual AboutKey Key { get; set; }

        /// <summary>
        /// The data value
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// Id is still assigned by the Entity base constructor.
        /// </summary>
        public About()
        {}
        
        public About(AboutKey key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}
