/*
 * A role record built in one step. The constructor sets the id, name, description and an optional
 * system-only flag, which defaults to false. No setter is reachable from outside the class.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Auth
{
    public class AuthRole
    {
        public AuthRole(Guid id, string name, string description, bool isSystemOnlyRole = false)
        {
            Id = id;
            Name = name;
            Description = description;
            IsSystemOnlyRole = isSystemOnlyRole;
        }

        public Guid Id { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public bool IsSystemOnlyRole { get; private set; }
    }
}
