/*
 * A security group entity with a name, a description and a system-level flag. String constants
 * give its entity name, its form title and the display labels of its three properties.
 */
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Newtonsoft.Json;

namespace Cydaria.HolebaseSI.Model.Auth
{
    public class AuthGroup : Entity
    {
        public virtual string Name { get; set; }
        public virtual string Description { get; set; }
        public virtual bool IsSystemLevel { get; set; }

        public const string ENTITY_NAME = "AuthGroup";
        public const string FORM_TITLE = "Security Group";
        public const string NAME_DISPLAY_NAME = "Name";
        public const string DESCRIPTION_DISPLAY_NAME = "Description";
        public const string IS_SYSTEM_LEVEL_DISPLAY_NAME = "System Level";
    }
}
