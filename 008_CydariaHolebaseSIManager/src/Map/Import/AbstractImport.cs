/*
 * Runs an import as an ordered list of steps with rollback. A subclass supplies the steps, and
 * Execute runs them one by one while sending progress to a caller-supplied handler. On failure,
 * exception or cancellation, Execute runs the undo actions the finished steps registered, newest
 * first. OgrFileImport supplies steps that check the file, open an OGR reader, wrap it in a
 * coordinate-converting reader, create the dataset record and its SQL table, bulk-copy the rows,
 * build a spatial index, create default themes and, when a project is open, activate the dataset.
 * The steps pass results to each other through instance fields, so their order matters.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Cydaria.HolebaseSI.Manager.Map.Import
{
    public abstract class AbstractImport : IDisposable
    {
        /// <summary>
        /// Stored by Execute so that steps and the bulk-copy callback can poll it through
        /// IsCancelled.
        /// </summary>
        private CancellationToken _cancellationToken;

        /// <summary>
        /// Set only by Dispose; once it is set, Execute throws instead of running.
        /// </summary>
        private bool _disposed;

        private ImportProgressHandler _importProgressHandler;

        /// <summary>
        /// While steps run, this is the 1-based index of the running step; during rollback it
        /// counts down the undos left.
        /// </summary>
        private long _majorProgressCurrent;

        /// <summary>
        /// Type of the step in progress, null between steps. Execute copies it into the result when
        /// a step fails, and it reads RollingBack while undos run.
        /// </summary>
        private ImportStepType? _importStepType;

        /// <summary>
        /// Number of steps, or the number of undos while rolling back.
        /// </summary>
        private long _majorProgressTotal;

        /// <summary>
        /// Internal constructor, so only types in this assembly can derive.
        /// </summary>
        internal AbstractImport()
        {
        }

        public string Description { get; set; }

        public string Name { get; set; }

        public abstract Guid? MapCoordinateSystemId { get; }

        /// <summary>
        /// Drops the token and handler and marks the import disposed; repeat calls do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!_disposed)
            {
                _cancellationToken = CancellationToken.None;
                _importProgressHandler = null;

                GC.SuppressFinalize(this);

                _disposed = true;
            }
        }

        /// <summary>
        /// Returns Success, Cancelled or Failed. The failed step type is filled only for Failed,
        /// and Warning stays true if any finished step reported warnings, even when a later step
        /// fails.
        /// </summary>
        internal ImportResult Execute(CancellationToken cancellationToken, ImportProgressHandler importProgressHandler)
        {
            var importResultType = ImportResultType.Success;
            ImportStepType? failedImportStepType = null;
            var warning = false;

            if (_disposed)
            {
                throw new Exception("This import has already been disposed and cannot be executed again");
            }

            _cancellationToken = cancellationToken;
            _importProgressHandler = importProgressHandler;

            // Steps are fetched afresh on each call, from the subclass's current list.
            var importSteps = GetImportSteps();

            _majorProgressCurrent = 0;
            _majorProgressTotal = importSteps.Count;

            // Opening report: major 0 of N, minor 0 of 0.
            ReportProgress(0, 0);

            // Undos are added at the front, so walking the list later replays them newest first,
            // the reverse of the order the steps ran.
            var undos = new LinkedList<Action>();

            for (int i = 0; i < importSteps.Count; i++)
            {
                // Cancellation is checked only between steps, and a long step must poll
                // IsCancelled itself. A cancelled result carries no failed step type.
                if (IsCancelled())
                {
                    importResultType = ImportResultType.Cancelled;
                    break;
                }

                try
                {
                    var importStep = importSteps[i];

                    // With 9 steps, the third reports major 3 of 9 and minor 0 of 1 before it
                    // runs, then 1 of 1 after it succeeds.
                    _majorProgressCurrent = i + 1;
                    _importStepType = importStep.ImportStepType;

                    ReportProgress(0, 1);

                    var importStepResult = importStep.Execute();

                    // The undo is registered before the failure check, so a step that returns
                    // Failure with an undo still has its own partial work undone.
                    if (importStepResult.Undo != null)
                    {
                        undos.AddFirst(importStepResult.Undo);
                    }

                    if (importStepResult.Failed)
                    {
                        importResultType = ImportResultType.Failed;
                        failedImportStepType = _importStepType;
                        break;
                    }
                    else
                    {
                        _importStepType = null;

                        ReportProgress(1, 1);

                        if (importStepResult.Warning)
                        {
                            warning = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    // An exception ends the loop like a failure. The throwing step returned no
                    // result, so it registered no undo and only earlier steps are rolled back.
                    Log.Error("Import exception", exception);

                    importResultType = ImportResultType.Failed;
                    failedImportStepType = _importStepType;
                    break;
                }
            }

            importSteps = null;

            // Cancelled and Failed both lead to rollback.
            if (importResultType != ImportResultType.Success)
            {
                // Rollback progress counts down: with 3 undos it reports 2, 1 and then 0 of 3, one
                // report before each undo.
                _majorProgressCurrent = undos.Count;
                _majorProgressTotal = undos.Count;
                _importStepType = ImportStepType.RollingBack;

                ReportProgress(0, 0);

                foreach (var undo in undos)
                {
                    _majorProgressCurrent--;

                    ReportProgress(1, 1);

                    // Each undo is isolated, so an exception is logged and the remaining undos
                    // still run.
                    try
                    {
                        undo();
                    }
                    catch (Exception exception)
                    {
                        Log.Error("Import rollback exception", exception);
                    }
                }

                _importStepType = null;

                // Final rollback report: major 0 of the undo count, minor 0 of 1.
                ReportProgress(0, 1);
            }
            else
            {
                undos.Clear();
                undos = null;

                _importStepType = null;

                // On success the final report keeps the last step's major index with minor 1 of 1.
                ReportProgress(1, 1);
            }

            return new ImportResult(importResultType, failedImportStepType, warning);
        }

        protected abstract List<ImportStep> GetImportSteps();

        protected bool IsCancelled()
        {
            return _cancellationToken.IsCancellationRequested;
        }

        /// <summary>
        /// Sends a snapshot of the current major position and step type to the handler, if one is
        /// set. Passing both minor values gives determinate progress, while leaving either out
        /// marks it indeterminate, as CreateSpatialIndex does before its single query.
        /// </summary>
        protected void ReportProgress(
            long? current = null,
            long? total = null)
        {
            if (_importProgressHandler != null)
            {
                var importProgress = new ImportProgress
                {
                    MajorCurrent = _majorProgressCurrent,
                    ImportStepType = _importStepType,
                    MajorTotal = _majorProgressTotal
                };

                if (current.HasValue && total.HasValue)
                {
                    importProgress.MinorCurrent = current.Value;
                    importProgress.MinorTotal = total.Value;
                    importProgress.Indeterminate = false;
                }
                else
                {
                    importProgress.Indeterminate = true;
                }

                _importProgressHandler(importProgress);
            }
        }

        public abstract void Accept(IAbstractImportVisitor iAbstractImportVisitor);
    }

    public abstract class OgrFileImport : AbstractImport
    {
        protected abstract System.Data.DataTable ModifyCreateTableDataTable(System.Data.DataTable dataTable);

        protected abstract string GetAcceptedFileExtension();

        protected abstract HoleBASESI.GDAL.OgrDataReaderParameter GetOgrDataReaderParameter();

        /// <summary>
        /// Set by CreateOgrDataReader and read by the conversion-reader step and by InsertData for
        /// the feature count.
        /// </summary>
        private HoleBASESI.GDAL.IOgrDataReader _iOgrDataReader;

        private System.IO.FileInfo _fileInfo;

        private MapCoordinateSystem _mapCoordinateSystem;

        /// <summary>
        /// Wraps the OGR reader. Its schema drives CreateTable and the bulk-copy column mappings,
        /// and its rows are what InsertData copies.
        /// </summary>
        private DataReaders.CoordinateConversionDataReader _coordinateConversionDataReader;

        private MapDataset _mapDataset;

        /// <summary>
        /// Filled by CreateMapDataset through an out argument. Its TableName names the SQL table
        /// that later steps create, fill and index, and that the table undo deletes.
        /// </summary>
        private MapDatasetIndex _mapDatasetIndex;

        /// <summary>
        /// Result of CreateMapDataset, null until that step has run.
        /// </summary>
        private HolebaseSI.Model.Common.Validation.ValidationErrors _validationErrors;

        public OgrFileImport(System.IO.FileInfo fileInfo, MapCoordinateSystem mapCoordinateSystem)
        {
            _fileInfo = fileInfo;
            _mapCoordinateSystem = mapCoordinateSystem;

            // Name defaults to the file name without its extension, so "roads.shp" gives "roads".
            Name = System.IO.Path.GetFileNameWithoutExtension(_fileInfo.Name);
        }

        public System.IO.FileInfo FileInfo
        {
            get { return _fileInfo; }
        }

        public override Guid? MapCoordinateSystemId
        {
            get { return _mapCoordinateSystem.Id; }
        }

        public HolebaseSI.Model.Common.Validation.ValidationErrors ValidationErrors
        {
            get { return _validationErrors; }
        }

        /// <summary>
        /// Passes only when the file exists and its extension, dot included, matches the
        /// subclass's, ignoring case: "Site.DXF" passes for ".dxf".
        /// </summary>
        private ImportStepResult CheckFileInfo()
        {
            if (_fileInfo.Exists)
            {
                var acceptedFileExtension = GetAcceptedFileExtension();
                if (string.Equals(_fileInfo.Extension, acceptedFileExtension, StringComparison.OrdinalIgnoreCase))
                {
                    return ImportStepResult.Success();
                }
                else
                {
                    return ImportStepResult.Failure();
                }
            }
            else
            {
                return ImportStepResult.Failure();
            }
        }

        private ImportStepResult CreateColumnConversionDataReader()
        {
            // Projections to long/lat and Bing for the geometry column, starting from the
            // coordinate system chosen for the import.
            var conversionProjections = ServiceLocator.Manager.Map.GetCoordinateConversionProjectionsToLongLatAndBing(_mapCoordinateSystem, GeometryColumnSuffix.Geometry);

            _coordinateConversionDataReader = new DataReaders.CoordinateConversionDataReader(
                _iOgrDataReader,
                _iOgrDataReader.GeometryColumnIndex,
                conversionProjections);

            return ImportStepResult.Success();
        }

        private ImportStepResult CreateDefaultThemes()
        {
            MapManager.ResetMapLayerThemes(_mapDatasetIndex);

            return ImportStepResult.Success();
        }

        private ImportStepResult CreateMapDataset()
        {
            // An invalid result fails the step without registering an undo, and the errors stay
            // readable through ValidationErrors.
            _validationErrors = MapManager.CreateMapDataset(this, out _mapDatasetIndex);
            if (_validationErrors.IsValid)
            {
                MapManager.LoadMapDataset(_mapDatasetIndex, out _mapDataset);

                // The undo deletes the dataset loaded here.
                return ImportStepResult.Success(CreateMapDatasetUndo);
            }
            else
            {
                return ImportStepResult.Failure();
            }
        }

        private void CreateMapDatasetUndo()
        {
            ServiceLocator.Manager.Map.DeleteMapDataset(_mapDataset);
        }

        private ImportStepResult ActivateMapDataset()
        {
            // Its undo sets IsActive back to false and saves again.
            _mapDataset.IsActive = true;

            ServiceLocator.Manager.Map.UpdateMapDataset(_mapDataset);

            return ImportStepResult.Success(ActivateMapDatasetUndo);
        }

        private void ActivateMapDatasetUndo()
        {
            _mapDataset.IsActive = false;

            ServiceLocator.Manager.Map.UpdateMapDataset(_mapDataset);
        }

        private ImportStepResult CreateOgrDataReader()
        {
            var ogrDataReaderParameter = GetOgrDataReaderParameter();
            _iOgrDataReader = ServiceLocator.Manager.Map.IGdal.GetIOgrDataReader(ogrDataReaderParameter);

            return ImportStepResult.Success();
        }

        private ImportStepResult CreateSpatialIndex()
        {
            // No counts are given, so the handler sees this step as indeterminate.
            ReportProgress();

            var directSQLQuery = Scripts.GetUpdateSpatialIndexesTight(_mapDatasetIndex.TableName, ServiceLocator.Manager.Map.GeometryGeometryColumn);
            ServiceLocator.Manager.Map.SqlManager.ExecuteNonQuery(directSQLQuery);

            return ImportStepResult.Success();
        }

        private ImportStepResult CreateTable()
        {
            // The conversion reader's schema table carries the data columns as its own columns,
            // which InsertData also iterates. Clone copies that structure without rows.
            var dataTable = _coordinateConversionDataReader.GetSchemaTable().Clone();
            dataTable.TableName = _mapDatasetIndex.TableName;

            // The subclass may adjust the table before the create script is built from it.
            dataTable = ModifyCreateTableDataTable(dataTable);

            var directSQLQuery = Scripts.GetCreateTable(dataTable);
            ServiceLocator.Manager.Map.SqlManager.ExecuteNonQuery(directSQLQuery);

            return ImportStepResult.Success(CreateTableUndo);
        }

        private void CreateTableUndo()
        {
            ServiceLocator.CPM.Map.DeleteMapDatasetIndexDataTable(_mapDatasetIndex);
        }

        public override void Dispose()
        {
            if (_coordinateConversionDataReader != null)
            {
                _coordinateConversionDataReader.Dispose();
                _coordinateConversionDataReader = null;
            }

            _fileInfo = null;
            _mapCoordinateSystem = null;

            _iOgrDataReader = null;

            base.Dispose();
        }

        /// <summary>
        /// Each step reads fields set by earlier ones. The reader must exist before its conversion
        /// wrapper, the dataset index before the table, and the table before the insert and the
        /// index.
        /// </summary>
        protected override List<ImportStep> GetImportSteps()
        {
            var importSteps = new List<ImportStep>(8);

            importSteps.Add(new ImportStep(CheckFileInfo, ImportStepType.CheckFileInfo));
            importSteps.Add(new ImportStep(CreateOgrDataReader, ImportStepType.CreateOgrDataReader));
            importSteps.Add(new ImportStep(CreateColumnConversionDataReader, ImportStepType.CreateColumnConversionDataReader));
            importSteps.Add(new ImportStep(CreateMapDataset, ImportStepType.CreateMapDataset));
            importSteps.Add(new ImportStep(CreateTable, ImportStepType.CreateTable));
            importSteps.Add(new ImportStep(InsertData, ImportStepType.InsertData));
            importSteps.Add(new ImportStep(CreateSpatialIndex, ImportStepType.CreateSpatialIndex));
            importSteps.Add(new ImportStep(CreateDefaultThemes, ImportStepType.CreateDefaultThemes));

            // Activation is added only when a project is open; otherwise the list has eight steps.
            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {
                importSteps.Add(new ImportStep(ActivateMapDataset, ImportStepType.ActivateMapDataset));
            }

            return importSteps;
        }

        private ImportStepResult InsertData()
        {
            // Progress fires every 1% of features, so 25,000 features gives every 250 rows. The
            // cast truncates, so fewer than 100 features gives 0.
            var rowsCopiedNotification = (int)(_iOgrDataReader.FeatureCount / 100m);

            var directSqlBulkCopy = new Persistance.DirectSqlBulkCopy(_mapDatasetIndex.TableName, _coordinateConversionDataReader)
            {
                BatchSize = 1000,
                BulkCopyTimeout = 0,
                NotifyAfter = rowsCopiedNotification,
                SqlRowsCopiedEventHandler = InsertDataSqlRowsCopied
            };

            foreach (System.Data.DataColumn dataColumn in _coordinateConversionDataReader.GetSchemaTable().Columns)
            {
                // Each reader column maps to a destination column of the same name.
                var sqlBulkCopyColumnMapping = new System.Data.SqlClient.SqlBulkCopyColumnMapping(dataColumn.ColumnName, dataColumn.ColumnName);
                directSqlBulkCopy.ColumnMappings.Add(sqlBulkCopyColumnMapping);
            }

            // Setting Abort in the rows-copied callback ends the copy with
            // OperationAbortedException. It is caught here, so the step returns without
            // committing, and Execute then sees the cancellation before the next step and rolls
            // back.
            try
            {
                using (var sqlTransaction = new Persistance.HBSQLTransaction(Persistance.HBSQLTransaction.DBType.Map))
                {
                    ServiceLocator.Manager.Map.SqlManager.ExecuteBulkCopy(directSqlBulkCopy, sqlTransaction.Transaction);

                    // The commit runs only if the whole bulk copy finishes.
                    sqlTransaction.Transaction.Commit();
                }
            }
            catch (System.Data.OperationAbortedException)
            {
            }

            // Rows flagged as failed by the conversion reader do not fail the step; they turn the
            // import's result into a warning.
            if (_coordinateConversionDataReader.HasFailedRows)
            {
                return ImportStepResult.SuccessWithWarnings();
            }
            else
            {
                return ImportStepResult.Success();
            }
        }

        /// <summary>
        /// Runs every NotifyAfter rows. It aborts the copy when cancellation was requested and
        /// otherwise reports rows copied out of the feature count as minor progress.
        /// </summary>
        private void InsertDataSqlRowsCopied(object sender, System.Data.SqlClient.SqlRowsCopiedEventArgs args)
        {
            if (IsCancelled())
            {
                args.Abort = true;
            }
            else
            {
                ReportProgress(args.RowsCopied, (long)_iOgrDataReader.FeatureCount);
            }
        }
    }

    public sealed class DxfOgrFileImport : OgrFileImport
    {
        public DxfOgrFileImport(System.IO.FileInfo fileInfo, MapCoordinateSystem mapCoordinateSystem)
            : base(fileInfo, mapCoordinateSystem)
        {
        }

        public override void Accept(IAbstractImportVisitor iAbstractImportVisitor)
        {
            iAbstractImportVisitor.Visit(this);
        }

        protected override string GetAcceptedFileExtension()
        {
            return ".dxf";
        }

        protected override HoleBASESI.GDAL.OgrDataReaderParameter GetOgrDataReaderParameter()
        {
            // Reader parameters and table adjustments come from MapManager overloads for this
            // type.
            return MapManager.GetOgrDataReaderParameter(this);
        }

        protected override System.Data.DataTable ModifyCreateTableDataTable(System.Data.DataTable dataTable)
        {
            return MapManager.ModifyCreateTableDataTable(this, dataTable);
        }
    }
}
