/*
 * Imports a shapefile by reusing the OGR file import steps with the extension fixed to .shp, plus
 * one extra check that the companion .shx index file sits beside it. Reader parameters and table
 * adjustments come from MapManager overloads for this type.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using System.Collections.Generic;
using System.IO;

namespace Cydaria.HolebaseSI.Manager.Map.Import
{
    public sealed class ShpOgrFileImport : OgrFileImport
    {
        public ShpOgrFileImport(FileInfo fileInfo, MapCoordinateSystem mapCoordinateSystem)
            : base(fileInfo, mapCoordinateSystem)
        {
        }

        public override void Accept(IAbstractImportVisitor iAbstractImportVisitor)
        {
            iAbstractImportVisitor.Visit(this);
        }

        private ImportStepResult CheckShpFilesArePresent()
        {
            // ChangeExtension adds the dot, so roads.shp becomes roads.shx in the same folder.
            var path = Path.ChangeExtension(this.FileInfo.FullName, "shx");
            if (File.Exists(path))
            {
                return ImportStepResult.Success();
            }

            return ImportStepResult.Failure();
        }

        protected override string GetAcceptedFileExtension()
        {
            return ".shp";
        }

        protected override List<ImportStep> GetImportSteps()
        {
            var importSteps = base.GetImportSteps();

            // The check goes just before CreateOgrDataReader, so it runs after CheckFileInfo and
            // before the file is opened. With the default steps this gives nine steps, or ten with
            // activation.
            for (int i = 0; i < importSteps.Count; i++)
            {
                if (importSteps[i].ImportStepType == ImportStepType.CreateOgrDataReader)
                {
                    importSteps.Insert(i, new ImportStep(CheckShpFilesArePresent, ImportStepType.CheckShpFilesArePresent));
                    break;
                }
            }

            return importSteps;
        }

        protected override HoleBASESI.GDAL.OgrDataReaderParameter GetOgrDataReaderParameter()
        {
            return MapManager.GetOgrDataReaderParameter(this);
        }

        protected override System.Data.DataTable ModifyCreateTableDataTable(System.Data.DataTable dataTable)
        {
            return MapManager.ModifyCreateTableDataTable(this, dataTable);
        }
    }
}
