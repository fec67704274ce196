using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.QuickList;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.QuickList
{
    /// <summary>
    /// This class deals the relationships between QuickList and Picklist
    /// </summary>
    public class QuickListGroupLinkDefinition : CPMEntity
    {
        public QuickListGroupLinkDefinition()
        : base()
    {}

        /// <summary>
        /// gets or sets Quicklist unique unity picklist Id
        /// </summary>
        public virtual Guid? QuickListGuid 
        { get; set; }

        /// <summary>
        /// gets or sets Picklist unique unity item
        /// </summary>
        public virtual Guid PickListGuid
        { get; set; }

        /// <summary>
        /// gets or sets List ordering
        /// </summary>
        public virtual int Ordering
        { get; set; }

        /// <summary>
        /// gets or sets type
        /// </summary>
        public virtual string Type
        { get; set; }

        /// <summary>
        /// gets or sets Title
        /// </summary>
        public virtual string Title
        { get; set; }

        /// <summary>
        /// gets or sets bool for isdefault
        /// </summary>
        public virtual bool IsDefault
        { get; set; }

        public QuickListGroupLinkDefinition(PickListGroupDefinition Group)
        {
            // Not yet attached to a quick list.
            this.QuickListGuid = null;
        
            // Holds the pick list group's Id, despite the property name.
            this.PickListGuid = Group.Id;

            this.Ordering = 0;

            this.Type = string.Empty;

            // Title starts as the group's name and ordering as 0, and the link is not a default.
            this.Title = Group.Name;

            this.IsDefault = false;

            // Shares the group's KeyId.
            this.KeyId = Group.KeyId;
        }

        public override List<string> KeyProperties()
        {
            // Returns null, not an empty list, so callers must handle null.
            return null;
        }
    }
}
