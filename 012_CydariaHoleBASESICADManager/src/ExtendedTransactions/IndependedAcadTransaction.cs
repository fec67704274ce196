/*
 * An AcadTransaction bound to an explicit database rather than the working one; each instance
 * starts its own transaction from that database's transaction manager.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions
{
    public sealed class IndependedAcadTransaction : AcadTransaction
    {
        private Database _database;

        public IndependedAcadTransaction(Database database) : base(GetNestedTransaction(database), database)
        {
            _database = database;
        }

        /// <summary>
        /// Returns a new instance on the same stored database, which starts a new transaction and
        /// leaves the current one untouched.
        /// </summary>
        public override AcadTransaction GetTransaction()
        {
            return new IndependedAcadTransaction(_database);
        }

        private static Transaction GetNestedTransaction(Database database)
        {
            return database.TransactionManager.StartTransaction();
        }
    }
}
