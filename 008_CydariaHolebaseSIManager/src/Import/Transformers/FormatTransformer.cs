/*
 * Transformer that needs a non-null source DataSet when constructed; a null one logs a fatal
 * message and throws ArgumentException.
 */
using System;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System.Data;


namespace Cydaria.HolebaseSI.Manager.Import.Transformers
{
    public class FormatTransformer : ITransformer
    {
        DataSet _sourceData;
        public FormatTransformer(DataSet sourceData)
            : base()
        {
            Log.Debug("Constructing FormatTransformer");
            if (sourceData == null)
            {
                Log.Fatal("Could not create an instance of FormatTransformer. 'source' was null.");
                throw new ArgumentException("source");
            }
            _sourceData = sourceData;
        }

        /// <summary>
        /// Each call builds and returns a new DataSet with no tables.
        /// </summary>
        public DataSet Transform()
        {
            DataSet result = new DataSet();
            return result;
        }
    }
}
