/*
 * Marks a type that carries an optional project Guid, which can be read and set.
 */
namespace Cydaria.HoleBASESI.Web.Model
{
    using System;

    public interface IProjectIdentifier
    {
        Nullable<Guid> Project { get; set; }
    }
}
