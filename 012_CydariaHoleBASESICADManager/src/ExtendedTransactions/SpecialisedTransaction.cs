/*
 * Shares one document lock, transaction and context across nested using blocks. Only the outermost
 * construction creates all three, into static fields; inner constructions just raise the nesting
 * count. The dispose that brings the count back to zero commits the transaction, releases the
 * lock, disposes the context and flushes graphics. Because static fields exist once per closed
 * generic type, every instance with the same TContext shares this state.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using System;
using Autodesk.AutoCAD.ApplicationServices;

namespace Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions
{
    public sealed class SpecialisedTransaction<TContext> : IDisposable where TContext : class, IDisposable, new()
    {
        private static TContext CONTEXT;

        private static DocumentLock DOCUMENT_LOCK;

        private static Transaction TRANSACTION;

        /// <summary>
        /// Held as a byte, so it can count at most 255 open levels before it wraps.
        /// </summary>
        private static byte NESTING_LEVEL = 0;

        public Transaction Transaction => TRANSACTION;

        public TContext Context
        {
            get => CONTEXT;
        }

        public SpecialisedTransaction()
        {
            if (TRANSACTION == null)
            {
                CONTEXT = new TContext();
                DOCUMENT_LOCK = Document.DocumentManager.Document.LockDocument();
                TRANSACTION = Document.DocumentManager.Document.TransactionManager.StartTransaction();
            }

            NESTING_LEVEL++;
        }

        /// <summary>
        /// Implemented explicitly, so Dispose can be called only through IDisposable, as a using
        /// block does.
        /// </summary>
        void IDisposable.Dispose()
        {
            NESTING_LEVEL--;

            if (NESTING_LEVEL == 0)
            {
                OnDispose();
            }
        }

        protected void OnDispose()
        {
            // The commit happens while the document is still locked; the context is disposed only
            // after the transaction and the lock are released.
            TRANSACTION.Commit();
            TRANSACTION.Dispose();
            TRANSACTION = null;

            DOCUMENT_LOCK.Dispose();
            DOCUMENT_LOCK = null;

            CONTEXT.Dispose();
            CONTEXT = null;

            Utils.FlushGraphics();
        }
    } // SpecialisedTransaction
}
