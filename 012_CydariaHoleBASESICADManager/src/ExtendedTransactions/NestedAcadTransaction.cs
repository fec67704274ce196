/*
 * An AcadTransaction whose transaction is started on whichever database is the working database
 * when the instance is built.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions
{
    public sealed class NestedAcadTransaction : AcadTransaction
    {
        public NestedAcadTransaction() : base(GetNestedTransaction())
        { }

        public override AcadTransaction GetTransaction()
        {
            return new NestedAcadTransaction();
        }

        /// <summary>
        /// Static because it is evaluated in the base constructor call, before the instance exists;
        /// calling it again starts another transaction.
        /// </summary>
        private static Transaction GetNestedTransaction()
        {
            return Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
        }
    }
}
