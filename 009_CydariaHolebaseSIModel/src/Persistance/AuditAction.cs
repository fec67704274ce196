/*
 * Audited change kinds, numbered 0 to 3; hardDelete is a separate value from delete.
 */
namespace Cydaria.HolebaseSI.Model.Persistance
{
    public enum AuditAction
    {
        insert,
        update,
        delete,
        hardDelete
    }
}
