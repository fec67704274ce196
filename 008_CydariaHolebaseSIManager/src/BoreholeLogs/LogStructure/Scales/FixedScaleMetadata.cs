/*
 * Describes a scale by its start, step and number of steps, and by how far it has been extended on
 * each side. The constructor records the original step and count. UpdateMetadata adds extra steps
 * and recomputes Count; UpdateMetadataIncrement widens the step by multiples of the original and
 * recomputes Increment. In both, the start moves only outward, and the extension on the far side
 * only grows.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales
{
    public class FixedScaleMetadata
    {
        private bool _isIncrementSizeFixed;
        private decimal _startAt;
        private decimal _increment;
        private int _count;
        private int _extendedMinCount;
        private int _extendedMaxCount;
        private decimal _extendedMinIncrement;
        private decimal _extendedMaxIncrement;
        /// <summary>
        /// These originals stay fixed. Count and Increment are always recomputed from them, so
        /// repeated updates do not compound.
        /// </summary>
        private decimal _originalIncrement;
        private int _originalCount;

        public bool IsIncrementSizeFixed { get { return _isIncrementSizeFixed; } }
        public decimal StartAt { get { return _startAt; } }
        public decimal Increment { get { return _increment; } }
        public int Count { get { return _count; } }
        public int ExtendedMinCount { get { return _extendedMinCount; } }
        public int ExtendedMaxCount { get { return _extendedMaxCount; } }
        public decimal ExtendedMinIncrement { get { return _extendedMinIncrement; } }
        public decimal ExtendedMaxIncrement { get { return _extendedMaxIncrement; } }
        public decimal OriginalIncrement { get { return _originalIncrement; } }
        public int OriginalCount { get { return _originalCount; } }

        public FixedScaleMetadata(decimal startAt, decimal increment, int count, bool isIncrementFixed)
        {
            _startAt = startAt;
            _increment = increment;
            _count = count;
            _originalCount = count;
            _originalIncrement = increment;
            _isIncrementSizeFixed = isIncrementFixed;
        }

        /// <summary>
        /// Used for logarithmic factors, so the direction test is increment &gt; 1. Example: start
        /// 1, factor 10, count 3 covers 1 to 1000. UpdateMetadata(0.1, 1, 2) sets the start to 0.1
        /// and Count to 3+1+2 = 6, covering 0.1 to 100000.
        /// </summary>
        public void UpdateMetadata(decimal startAt, int minCount, int maxCount)
        {
            if (_increment > 1)
            {
                if (startAt < _startAt)
                {
                    _extendedMinCount = minCount;
                    _startAt = startAt;
                }

                if (maxCount > _extendedMaxCount)
                {
                    _extendedMaxCount = maxCount;
                }
            }
            else
            {
                // With a factor of 1 or less, the start is the top value, so an extension on the
                // maximum side raises it.
                if (startAt > _startAt)
                {
                    _extendedMaxCount = maxCount;
                    _startAt = startAt;
                }

                if (minCount > _extendedMinCount)
                {
                    _extendedMinCount = minCount;
                }
            }

            // Recomputing from the original count keeps the result independent of how many updates
            // came before.
            _count = _originalCount + _extendedMinCount + _extendedMaxCount;
        }

        /// <summary>
        /// Used for linear steps, so the direction test is increment &gt; 0. Extensions count whole
        /// original ranges on each side.
        /// </summary>
        public void UpdateMetadataIncrement(decimal startAt, decimal minIncrement, decimal maxIncrement)
        {
            if (_increment > 0)
            {
                if (startAt < _startAt)
                {
                    _extendedMinIncrement = minIncrement;
                    _startAt = startAt;
                }

                if (maxIncrement > _extendedMaxIncrement)
                {
                    _extendedMaxIncrement = maxIncrement;
                }
            }
            else
            {
                if (startAt > _startAt)
                {
                    _extendedMaxIncrement = maxIncrement;
                    _startAt = startAt;
                }

                if (minIncrement > _extendedMinIncrement)
                {
                    _extendedMinIncrement = minIncrement;
                }
            }

            // Example: original step 2, low extension 2, high extension 0 gives 2 + 4 + 0 = 6.
            // With the count unchanged, the span triples.
            _increment = _originalIncrement + _originalIncrement * _extendedMinIncrement + _originalIncrement * _extendedMaxIncrement;
        }
    }
}
