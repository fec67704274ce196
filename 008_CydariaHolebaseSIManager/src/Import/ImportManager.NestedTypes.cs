/*
 * Declares two types nested in ImportManager: a callback signature for work done after a table
 * update, and the set of outcomes for queuing an import.
 */
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Contracts;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Import.Common;
using Cydaria.HolebaseSI.Manager.Import.History;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.Import.Validation;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HolebaseSI.Manager.Import.Events;
using Cydaria.HolebaseSI.Manager.Import.Compatibility;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Persistance;

namespace Cydaria.HolebaseSI.Manager.Import
{
    public partial class ImportManager
    {

	    #region PostUpdate
	    /// <summary>
	    /// Receives the target table name, a temporary table name, the update SQL, the key property
	    /// definitions, the mapped DataTable and the source format.
	    /// </summary>
	    public delegate void PostUpdateCallback(string tableName, string temporaryTableName, string updateSql, System.Collections.Generic.IList<Cydaria.HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition> keyFields, System.Data.DataTable mappedTable, Cydaria.HolebaseSI.Model.Import.SourceFormat format);

	    
	    /// <summary>
	    /// Three outcomes: Success, or one of two distinct values, MissingProject and
	    /// MissingDocument, that a caller can tell apart.
	    /// </summary>
	    public enum QueueImportResult
	    {
		    MissingProject,
		    MissingDocument,
		    Success
	    }
	    #endregion
    }
}
