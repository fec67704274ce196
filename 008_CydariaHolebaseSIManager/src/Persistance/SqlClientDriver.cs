/*
 * Captures, per thread and only while RecordSql is on, the text of each command NHibernate
 * adjusts, with parameter names replaced inline by their values. AdjustCommand runs the base
 * adjustment and then the capture step. The capture step formats each parameter, orders the
 * parameters by name length and substitutes them into the command text. GetSql returns the last
 * text captured on the calling thread.
 */
using log4net.Repository.Hierarchy;
using NHibernate;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    sealed class SqlClientDriver : NHibernate.Driver.SqlClientDriver
    {
        /// <summary>
        /// Thread-static, so RecordSql must be set on the thread that runs the command, and GetSql
        /// sees only that thread's capture; it is null until the first capture.
        /// </summary>
        [ThreadStatic]
        private static string _sql;
        [ThreadStatic]
        private static bool _recordSql;

        public SqlClientDriver()
        {
        }

        public static bool RecordSql
        {
            get { return _recordSql; }
            set { _recordSql = value; }
        }

        public override void AdjustCommand(DbCommand command)
        {
            base.AdjustCommand(command);
            AdjustCommandAsync(command);
        }

        private static void AdjustCommandAsync(IDbCommand command)
        {
            // When recording is off, the previous capture is kept rather than cleared.
            if (_recordSql == false)
                return;

            var parameters = new List<Parameter>(command.Parameters.Count);
            foreach (IDataParameter parameter in command.Parameters)
            {
                string value;
                switch (parameter.DbType)
                {
                    // Text, date, time and GUID values are wrapped in single quotes; a null value
                    // gives '' here and an empty string in the default branch.
                    case System.Data.DbType.AnsiString:
                    case System.Data.DbType.Date:
                    case System.Data.DbType.DateTime:
                    case System.Data.DbType.Guid:
                    case System.Data.DbType.String:
                    case System.Data.DbType.Time:
                    case System.Data.DbType.AnsiStringFixedLength:
                    case System.Data.DbType.StringFixedLength:
                    case System.Data.DbType.DateTime2:
                    case System.Data.DbType.DateTimeOffset:
                        value = "'" + parameter.Value + "'";
                        break;

                    default:
                        value = (parameter.Value + string.Empty);
                        break;
                }

                var item = new Parameter(parameter.ParameterName, value);
                parameters.Add(item);
            }

            // sort parameters from longer name to shorter to avoid incorrect replacements
            parameters.Sort();

            // Longest names go first, so with @p1 and @p10, @p10 is replaced whole instead of @p1
            // turning "@p10" into the value of @p1 followed by "0".
            var sb = new StringBuilder(command.CommandText);
            foreach (var item in parameters)
            {
                sb.Replace(item.Name, item.Value);
            }
            _sql = sb.ToString();
        }

        public static string GetSql()
        {
            return _sql;
        }

        private sealed class Parameter : IComparable<Parameter>
        {
            private readonly int _key;
            private readonly string _name;
            private readonly string _value;

            public Parameter(string name, string value)
            {
                _key = name.Length;
                _name = name;
                _value = value;
            }

            public string Name
            {
                get { return _name; }
            }
            public string Value
            {
                get { return _value; }
            }

            public int CompareTo(Parameter other)
            {
                // The arguments are reversed, so sorting puts longer names before shorter ones.
                return other._key.CompareTo(_key);
            }
        }
    }
}
