/*
 * Link entity that joins one pick list set to one pick list through their two Guids, which
 * together form its key. The key list is built once into static fields under a lock and then
 * reused by every instance, in the same way as PickListSetDefinition.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup
{
    [DataContractAttribute(Name = "PickListSetLinkDefinition", Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup")]
    public class PickListSetLinkDefinition : CPMEntity
    {
        public PickListSetLinkDefinition()
            : base()
        {

        }

        /// <summary>
        /// Stores both ids exactly as given. Guid.Empty is accepted, and nothing here checks that
        /// the referenced set or pick list exists.
        /// </summary>
        public PickListSetLinkDefinition(Guid picklistSetDefinition, Guid picklist)
        {
            uui_PickListSetDefinition = picklistSetDefinition;
            uui_PickList = picklist;
        }
            
        /// <summary>
        /// The pick list set this link is associated with
        /// </summary>
        [DataMember]
        public virtual Guid uui_PickListSetDefinition { get; set; }

        /// <summary>
        /// The pick list this link is associated with
        /// </summary>
        [DataMember]
        public virtual Guid uui_PickList { get; set; }


        /// <summary>
        /// Static fields belong to each type separately, so this class and PickListSetDefinition
        /// keep separate locks and separate cached key lists.
        /// </summary>
        private static object _keyPropsLocker = new object();
        private static List<string> _keyProperties;

        /// <summary>
        /// Returns the cached pair: set id first, then pick list id. After the first call, every
        /// caller receives the same list instance.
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
                        newKeyProps.Add(this.GetPropertyName((PickListSetLinkDefinition p) => p.uui_PickListSetDefinition));
                        newKeyProps.Add(this.GetPropertyName((PickListSetLinkDefinition p) => p.uui_PickList));

                        _keyProperties = newKeyProps;
                    }
                }
            }
            return _keyProperties;
        }
    }
}
