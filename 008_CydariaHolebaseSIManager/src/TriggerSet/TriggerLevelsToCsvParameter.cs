/*
 * Carries the input for writing trigger levels to a CSV file: the target file, the owning trigger
 * set, the levels to write and the text encoding. The encoding starts as
 * TriggerLevelsCsv.DEFAULT_ENCODING and can be changed through the setter.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Cydaria.HolebaseSI.Manager.TriggerSet
{
    public sealed class TriggerLevelsToCsvParameter
    {
        private Encoding _encoding;
        private readonly FileInfo _fileInfo;
        /// <summary>
        /// Stored as given and not copied, so each reader enumerates a lazy sequence again, IsValid
        /// included.
        /// </summary>
        private readonly IEnumerable<TriggerLevelDefinition> _triggerLevelDefinitions;
        private readonly TriggerSetDefinition _triggerSetDefinition;

        public TriggerLevelsToCsvParameter(FileInfo fileInfo, TriggerSetDefinition triggerSetDefinition, IEnumerable<TriggerLevelDefinition> triggerLevelDefinitions)
        {
            _encoding = TriggerLevelsCsv.DEFAULT_ENCODING;
            _fileInfo = fileInfo;
            _triggerLevelDefinitions = triggerLevelDefinitions;
            _triggerSetDefinition = triggerSetDefinition;
        }

        public Encoding Encoding { get { return _encoding; } set { _encoding = value; } }

        public FileInfo FileInfo { get { return _fileInfo; } }

        public IEnumerable<TriggerLevelDefinition> TriggerLevelDefinitions { get { return _triggerLevelDefinitions; } }

        public TriggerSetDefinition TriggerSetDefinition { get { return _triggerSetDefinition; } }

        public Boolean IsValid()
        {
            // The level sequence must not be null, because Any is called on it directly. An empty
            // sequence makes the parameter invalid.
            return _fileInfo != null &&
                _triggerSetDefinition != null &&
                _triggerLevelDefinitions.Any();
        }
    }
}
