/*
 * An edit cycle on an object: begin, cancel, or end, where ending returns a Task.
 */
using System.Threading.Tasks;


namespace Cydaria.HolebaseSI.Model.Dynamic
{
    public interface IHBEditableObject
    {
        void BeginEdit();
        void CancelEdit();
        Task EndEdit();
    }
}
