/*
 * Pairs a template with the depth range it covers and its page layout setups. It also keeps lists
 * of index pairs that map columns, groups, tables and decorations.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates
{
    public class RangedTemplate
    {
        public decimal Top { get; set; }
        public decimal? Base { get; set; }
        private decimal? _originalBase;
        /// <summary>
        /// Setting OriginalBase also overwrites Base, so it must be set before any adjusted Base; a
        /// later Base assignment leaves OriginalBase unchanged.
        /// </summary>
        public decimal? OriginalBase
        {
            get
            {
                return _originalBase;
            }
            set
            {
                _originalBase = value;
                Base = value;
            }
        }
        public BaseTemplate Template { get; set; }
        public LogMeasurableArea LogSetup { get; set; }
        public LogMeasurableAreaForCombinedLogs CombinedLogSetup { get; set; }
        /// <summary>
        /// The map lists are created empty and have no setter, so callers fill them through Add.
        /// </summary>
        private List<KeyValuePair<int, int>> _transferColumnMap = new List<KeyValuePair<int, int>>();
        public List<KeyValuePair<int, int>> TransferColumnMap
        {
            get { return _transferColumnMap; }
        }
        private List<KeyValuePair<int, int>> _transferGroupMap = new List<KeyValuePair<int, int>>();
        public List<KeyValuePair<int, int>> TransferGroupMap
        {
            get { return _transferGroupMap; }
        }
        private List<KeyValuePair<int, int>> _transferTableMap = new List<KeyValuePair<int, int>>();
        public List<KeyValuePair<int, int>> TransferTableMap
        {
            get { return _transferTableMap; }
        }
        /// <summary>
        /// Decoration entries pair a two-number key with a two-number value.
        /// </summary>
        private List<KeyValuePair<Tuple<int, int>, Tuple<int, int>>> _transferDecorationsMap = new List<KeyValuePair<Tuple<int, int>, Tuple<int, int>>>();
        public List<KeyValuePair<Tuple<int, int>, Tuple<int, int>>> TransferDecorationsMap
        {
            get { return _transferDecorationsMap; }
        }

        public string Type { get; set; }
        public string TypeUsed { get; set; }
    }
}
