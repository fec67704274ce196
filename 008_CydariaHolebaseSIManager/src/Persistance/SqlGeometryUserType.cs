/*
 * Maps a SqlGeometry property for NHibernate. Reads take the column value straight from the data
 * reader and turn DBNull into null. Writes mark SQL Server parameters as the geometry user-defined
 * type before setting the value. The type is declared immutable, so the copy, merge and cache
 * steps hand back the same instance.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.SqlServer.Types;
using NHibernate.Engine;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    /// <summary>
    /// Stores a SqlGeometry property in a SQL Server geometry column, as the direct SQL manager
    /// does: a parameter of the geometry user-defined type.
    /// </summary>
    [Serializable]
    public class SqlGeometryUserType : IUserType
    {
        public SqlType[] SqlTypes => new[] { new SqlType(DbType.Object) };

        public Type ReturnedType => typeof(SqlGeometry);

        public bool IsMutable => false;

        public new bool Equals(object x, object y)
        {
            // Two values are equal when they are the same reference, or when both are SqlGeometry
            // and STEquals is true; a null on one side only gives false.
            return ReferenceEquals(x, y) || (x is SqlGeometry a && y is SqlGeometry b && a.STEquals(b).IsTrue);
        }

        public int GetHashCode(object x)
        {
            return x == null ? 0 : x.ToString().GetHashCode();
        }

        public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
        {
            object value = rs[names[0]];
            return value == DBNull.Value ? null : value;
        }

        public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            var parameter = cmd.Parameters[index];
            if (parameter is SqlParameter sqlParameter)
            {
                // Only a SqlParameter is typed as a UDT; a parameter from another provider gets
                // its value set unchanged.
                sqlParameter.SqlDbType = SqlDbType.Udt;
                sqlParameter.UdtTypeName = "geometry";
            }
            // A null property is written as DBNull.Value, the reverse of the mapping in
            // NullSafeGet.
            parameter.Value = value ?? DBNull.Value;
        }

        public object DeepCopy(object value) => value;

        public object Replace(object original, object target, object owner) => original;

        public object Assemble(object cached, object owner) => cached;

        public object Disassemble(object value) => value;
    }
}
