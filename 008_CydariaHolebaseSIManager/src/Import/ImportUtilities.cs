using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.Import
{
    /// <summary>
    /// Helpers shared by the import steps.
    /// </summary>
    public static class ImportUtilities
    {
        /// <summary>
        /// Splits the items, in order, into batches of batchSize; the last batch holds what is left.
        /// </summary>
        public static IEnumerable<IList<T>> Split<T>(IEnumerable<T> items, int batchSize)
        {
            var batch = new List<T>(batchSize);
            foreach (T item in items)
            {
                batch.Add(item);
                if (batch.Count == batchSize)
                {
                    yield return batch;
                    batch = new List<T>(batchSize);
                }
            }
            if (batch.Count > 0)
            {
                yield return batch;
            }
        }
    }
}
