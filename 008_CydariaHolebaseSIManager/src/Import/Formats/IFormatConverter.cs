using System.Collections.Generic;
using System.Data;
using Cydaria.HolebaseSI.Model.Import.Validation;

namespace Cydaria.HolebaseSI.Manager.Import.Formats {
    /// <summary>
    /// A converter that takes data from one format and produces data in another
    /// </summary>
    public interface IFormatConverter {
        /// <summary>
        /// Produces the converted DataSet.
        /// </summary>
        DataSet Convert();

        /// <summary>
        /// Sets the dataset for the specific file type
        /// </summary>
        /// <param name="path">The file to use as a lookup</param>
        /// <param name="dataset">The dataset to associate it with.</param>
        void SetDataSet(string path, DataSet dataset);

        /// <summary>
        /// Combines a series of source files together into a single dataset.
        /// </summary>
        /// <param name="sourceFiles">The list of collated files that ideally make up a single dataset.</param>
        /// <param name="errors">The validation warnings and or errors loading the data set.</param>
        DataSet CombineFiles(IEnumerable<string> sourceFiles, out ValidationResult errors);

        /// <summary>
        /// Return a set of groups with all the headers available in each group.
        /// </summary>
        /// <param name="dataset">A combined dataset to determine all the used group and field names from.</param>
        IDictionary<string, IList<string>> GetUsedHeaders(DataSet dataset);
    }
}
