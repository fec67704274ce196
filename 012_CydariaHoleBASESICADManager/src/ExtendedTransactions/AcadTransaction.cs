using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions
{
    /// <summary>
    /// Wraps a transaction. Disposing always commits, and a failed commit falls back to an abort.
    /// </summary>
    public abstract class AcadTransaction : IDisposable
    {
        private Transaction _transaction;

        private Database _database;

        public abstract AcadTransaction GetTransaction();

        public AcadTransaction(Transaction transaction)
        {
            _transaction = transaction;
            // This constructor binds to whatever database is the working one at construction time.
            _database = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase;
        }

        public AcadTransaction(Transaction transaction, Database database)
        {
            _transaction = transaction;
            _database = database;
        }

        public void Dispose()
        {
            this.Commit();
        }

        /// <summary>
        /// Appends and adds a new entity to the current drawing space
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public ObjectId Save(Entity entity)
        {
            // Appends to the current space, model or paper. The entity must then be registered
            // with the transaction so that it is committed.
            ObjectId result = (_transaction.GetObject(_database.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord).AppendEntity(entity);
            _transaction.AddNewlyCreatedDBObject(entity, true);
            return result;
        }

        /// <summary>
        /// Adds a newly created object to the transaction, or removes it from the transaction
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="add"></param>
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            _transaction.AddNewlyCreatedDBObject(obj, add);
        }

        /// <summary>
        /// Gets all objects from the transaction
        /// </summary>
        /// <returns></returns>
        public DBObjectCollection GetAllObjects()
        {
            return _transaction.GetAllObjects();
        }

        /// <summary>
        /// Gets a reference to the database object rather than a copy, used for updating/retrieving data from the database
        /// </summary>
        /// <param name="id"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            return _transaction.GetObject(id, mode);
        }

        private void Commit()
        {
            //Make sure the transaction is in a state that can be committed
            if (_transaction != null && !_transaction.IsDisposed)
            {
                try
                {
                    _transaction.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    Log.Error("Failed to commit transaction:. ACAD Exception: ", ex);
                    // Aborts so that a commit that fails does not leave partial changes open.
                    _transaction.Abort();
                }
                catch (Exception ex)
                {
                    Log.Error("Failed to commit transaction: ", ex);
                    _transaction.Abort();
                }

                _transaction.Dispose();
                _transaction = null;
            }
        }
    }
}
