/*
 * Carries the input for reading trigger levels from a CSV file: the file, the trigger set the rows
 * belong to, and the text encoding.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;
using System;
using System.IO;
using System.Text;

namespace Cydaria.HolebaseSI.Manager.TriggerSet
{
    public sealed class TriggerLevelsFromCsvParameter
    {
        private Encoding _encoding;
        private readonly FileInfo _fileInfo;
        private readonly TriggerSetDefinition _triggerSetDefinition;

        public TriggerLevelsFromCsvParameter(FileInfo fileInfo, TriggerSetDefinition triggerSetDefinition)
        {
            // Encoding starts as TriggerLevelsCsv.DEFAULT_ENCODING and can be replaced through the
            // setter before use.
            this._encoding = TriggerLevelsCsv.DEFAULT_ENCODING;
            this._fileInfo = fileInfo;
            this._triggerSetDefinition = triggerSetDefinition;
        }

        public Encoding Encoding { get { return _encoding; } set { _encoding = value; } }

        public FileInfo FileInfo { get { return _fileInfo; } }

        public TriggerSetDefinition TriggerSetDefinition { get { return _triggerSetDefinition; } }

        public Boolean IsValid()
        {
            // Checks only that the file and the set are present, not that the file exists.
            return _fileInfo != null &&
                _triggerSetDefinition != null;
        }
    }
}
