/*
 * An entity that places a user in a security group, with an optional project Guid. The
 * parameterless constructor leaves Id to the base Entity, while the other constructor sets it to
 * the Guid passed in.
 */
using System;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Newtonsoft.Json;

namespace Cydaria.HolebaseSI.Model.Auth
{
    public class AuthUserGroup : Entity
    {
        public virtual Guid uui_AuthUser { get; set; }
        public virtual Guid uui_AuthGroup { get; set; }
        public virtual Guid? uui_Project { get; set; }

        public AuthUserGroup()
        {
        }

        public AuthUserGroup(Guid id)
        {
            Id = id;
        }
    }
}
