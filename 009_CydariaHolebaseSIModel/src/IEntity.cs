/*
 * The common entity contract: a read-only Guid id, nullable sys fields for an action, its
 * description, date and user, and a snapshot id.
 */
using System;

namespace Cydaria.HolebaseSI.Model
{
    public interface IEntity
    {
        Guid Id { get; }
        SysAction? sysAction { get; set; }
        string sysActionDesc { get; set; }
        DateTime? sysDate { get; set; }
        Guid? sysUser { get; set; }
        Guid? uui_Snapshot { get; set; }
    }

    public enum SysAction {insert, update, delete, hardDelete}
}
