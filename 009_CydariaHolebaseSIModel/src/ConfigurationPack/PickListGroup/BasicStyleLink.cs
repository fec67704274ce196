using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup
{
    /// <summary>
    /// Class used by the GenericApiWebService to transport the Picklist and the style 
    /// </summary>
    public class BasicStyleLink
    {
        /// <summary>
        /// Either Id may be null in transport.
        /// </summary>
        public Guid? Picklist { get; set; }

        public Guid? Style { get; set; }
    }
}
