/*
 * An AcadTransaction backed by an OpenCloseTransaction on the working database, handed to the base
 * class as a plain Transaction.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions
{
    public sealed class OpenCloseAcadTransaction : AcadTransaction
    {
        public OpenCloseAcadTransaction() : base(GetOpenCloseTransaction())
        { }

        public override AcadTransaction GetTransaction()
        {
            return new OpenCloseAcadTransaction();
        }

        /// <summary>
        /// Static so it can be evaluated in the base constructor call; committing and disposing
        /// then go through the base class.
        /// </summary>
        private static OpenCloseTransaction GetOpenCloseTransaction()
        {
            return Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartOpenCloseTransaction();
        }
    }
}
