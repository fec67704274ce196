/*
 * Property-bag implementation of IDbDataParameter where each settable member just stores what it
 * is given.
 */
using System.Data;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    public class HBDataParamater : IDbDataParameter
    {
        public DbType DbType { get; set; }
        public ParameterDirection Direction { get; set; }

        public bool IsNullable
        {
            get { throw new System.NotImplementedException(); }
        }

        public string ParameterName { get; set; }
        public byte Precision { get; set; }
        public byte Scale { get; set; }
        public int Size { get; set; }
        public string SourceColumn { get; set; }
        public DataRowVersion SourceVersion { get; set; }
        /// <summary>
        /// Value is held as a plain object and is not converted or checked against DbType, Size,
        /// Precision or Scale here.
        /// </summary>
        public object Value { get; set; }
    }


}
