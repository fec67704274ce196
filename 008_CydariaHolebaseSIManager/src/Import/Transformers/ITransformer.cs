using System.Data;

namespace Cydaria.HolebaseSI.Manager.Import.Transformers {
    /// <summary>
    /// Transformer takes a DataSet as an input and transforms it into another DataSet
    /// </summary>
    /// <remarks>
    /// Transformers are one part of an ETL (Extract, Transform, Load) process - 
    /// see https://en.wikipedia.org/wiki/Extract,_transform,_load
    /// 
    /// DataSets with Tables (just like databases) comprised of columns and rows,
    /// and are easily bound to controls and lend themselves to change tracking and 
    /// relationships between tables
    /// 
    /// Often it is easier to take a messy form of data and internally transform it 
    /// into a DataSet for reuse and reporting.
    /// 
    /// But equally, it's also possible to take an existing DataSet and flatten it 
    /// into another set of DataSet suitable to a downstream process.
    /// 
    /// This pattern says that transforms take the source data, shape it according
    /// to the requirements of the client, and then pass that on to the next step 
    /// in the process.
    /// </remarks>
    public interface ITransformer {
        /// <summary>
        /// Transforms incoming DataSet into an outgoing one.
        /// </summary>
        DataSet Transform();
    }
}
