using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    /// <summary>
    /// Customer SQLBulkCopy replacment for HOLEBASESIAPI, just for saving data into a table using a datareader
    /// </summary>
    public class DirectSqlBulkCopy
    {
        /// <summary>
        /// The table name is wrapped in square brackets unless it already has them, so "Hole"
        /// becomes "[Hole]" and "[Hole]" stays as it is. A null name throws.
        /// </summary>
        public DirectSqlBulkCopy(string tableName, IDataReader iDataReader)

        {
            // The mappings start empty. Callers cannot replace the collection, but they can add to
            // it.
            ColumnMappings = new LinkedList<SqlBulkCopyColumnMapping>();
            IDataReader = iDataReader;
            if (!tableName.StartsWith("["))
            {
                tableName = "[" + tableName;
            }

            if (!tableName.EndsWith("]"))
            {
                tableName += "]";
            }

            // This class only holds the settings for a copy; nothing in it reads the reader or
            // sends data.
            TableName = tableName;
        }

        /// <summary>
        /// Number of rows in each batch. At the end of each batch, the rows in the batch are sent to the server.
        /// </summary>
        public int BatchSize { get; set; }

        // Summary:
        //     Number of seconds for the operation to complete before it times out.
        public int BulkCopyTimeout { get; set; }

        /// <summary>
        /// Defines column mappings between the data source and the destination.
        /// </summary>
        public ICollection<SqlBulkCopyColumnMapping> ColumnMappings { get; private set; }

        /// <summary>
        /// IDataReader  instance of data reader object.
        /// </summary>
        public IDataReader IDataReader { get; private set; }

        /// <summary>
        /// Defines the number of rows to be processed before generating a notification event.
        /// </summary>
        public int NotifyAfter { get; set; }

        /// <summary>
        /// Returns a count of rows processed or rows copied, during the current bulk copy operation mapped to SqlRowsCopiedEventHandler 
        /// instance which occurs when the number of rows specified in the NotifyAfter property have been processed. Events are only raised
        /// when there is an active execution in progress. For instance, it does not occur when a reader is being consumed without simultaneous execution. 
        /// </summary>
        public SqlRowsCopiedEventHandler SqlRowsCopiedEventHandler { get; set; }

        /// <summary>
        /// Constructs a table name that is part of the name including schema etc.
        /// </summary>       
        public string TableName { get; private set; }
    }
}
