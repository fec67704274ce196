using System;

namespace Cydaria.HolebaseSI.Manager.Persistance
{   
	/// <summary>
	/// The types of operations provided by IHoleBaseDBLayer.
	/// </summary>
	[Serializable]
	public enum Operation
	{
		/// <summary>
		/// Executes a select query
		/// </summary>
		ExecuteReader,
		/// <summary>
		/// Executes a insert, update or delete query
		/// </summary>
		ExecuteNonQuery,
		/// <summary>
		/// Executes a query and returns the first column of the first record
		/// </summary>
		ExecuteScaler,
        /// <summary>
        /// Begins a database transaction
        /// </summary>
        GetTransaction,
        /// <summary>
        /// Rolls back the database transaction
        /// </summary>
        RollbackTransaction,
        /// <summary>
        /// Commits the database transaction
        /// </summary>
        CommitTransaction,
        /// <summary>
        /// Connects to the database, using current settings
        /// </summary>
        Connect,
        /// <summary>
        /// Executes the supplies bulk copy.
        /// </summary>
        ExecuteBulkCopy,
        /// <summary>
        /// Executes the supplies bulk query.
        /// </summary>
        ExecuteBulkQuery,
        /// <summary>
        /// Executes the supplied NonQuery with Bulk Copy
        /// </summary>
        ExecuteBulkNonQuery

	}
}
