/*
 * Named pick list set entity whose key property list is built once and cached in static fields
 * that every instance shares.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup
{
    [DataContractAttribute(Name = "PickListSetDefinition", Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup")]
    public class PickListSetDefinition : CPMEntity
    {
        public const string FORM_TITLE = "Picklist Set";

        /// <summary>
        /// Lock object that guards the one-time build of _keyProperties.
        /// </summary>
        private static object _keyPropsLocker = new object();

        /// <summary>
        /// Cached key list shared across all instances. Every caller gets the same list object, so
        /// changing it changes it for all of them.
        /// </summary>
        private static List<string> _keyProperties;

        /// <summary>
        /// Name of the picklist
        /// </summary>
        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual string Description { get; set; }
       

        /// <summary>
        /// Double-checked build. The field is tested again inside the lock so that two threads
        /// arriving together build it only once. The list is filled before it is stored, so the
        /// field goes from null straight to a filled list.
        /// </summary>
        public override List<string> KeyProperties()
        {
            if (_keyProperties == null)
            {
                lock (_keyPropsLocker)
                {
                    if (_keyProperties == null)
                    {
                        List<string> newKeyProps = new List<string>();
                        newKeyProps.Add(this.GetPropertyName((PickListSetDefinition p) => p.Name));
                        _keyProperties = newKeyProps;
                    }
                }
            }
            return _keyProperties;
        }

        public PickListSetDefinition() : base()
        {

        }
    }
}
