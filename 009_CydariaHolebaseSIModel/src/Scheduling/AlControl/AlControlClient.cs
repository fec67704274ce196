namespace Cydaria.HolebaseSI.Model.Scheduling.AlControl
{
    /// <summary>
    /// Container for an Al Control Client
    /// </summary>
    public class AlControlClient
    {
        /// <summary>
        /// The client ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The client Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">The client id</param>
        /// <param name="name">The client name</param>
        public AlControlClient(string id, string name)
        {
            // Both values are stored as given without checks, so a null or empty id or name is
            // kept unchanged.
            Id = id;
            Name = name;
        }
    }
}
