/*
 * An entity that links one security group to one role, holding each by its Guid.
 */
using System;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Newtonsoft.Json;

namespace Cydaria.HolebaseSI.Model.Auth
{
    public class AuthGroupRole : Entity
    {
        public virtual Guid uui_AuthGroup { get; set; }
        public virtual Guid uui_AuthRole { get; set; }
    }
}
