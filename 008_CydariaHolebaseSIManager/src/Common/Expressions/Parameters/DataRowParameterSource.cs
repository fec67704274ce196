/*
 * Supplies expression parameters from the columns of one DataRow, matched by column name. A value
 * whose text parses as a number is returned as a double. Otherwise, text matching the configured
 * date-time format becomes a DateTime. Anything else is returned as read.
 */
using System;
using System.Data;
using System.Globalization;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Parameters
{
    using Model = Cydaria.HolebaseSI.Model;
    public class DataRowParameterSource : IParameterSource
    {
        public DataRow Row { get; set; }
        
        private string _dateTimeFormat;        

        #region Constructor

        public DataRowParameterSource(DataRow row)
        {
            Log.Debug("Instantiating DataRowParameterSource");
            Row = row;
            // The format is read once here, so a later change to the option does not affect this
            // instance.
            _dateTimeFormat = ServiceLocator.CPM.Option.GetOption(Model.ConfigurationPack.Options.OptionKey.DateTimeFormat);
        }

        #endregion

        #region IParameterSource Members

        public bool IsParameterAvailable(string parameter)
        {
            return parameter != null && Row != null && Row.Table.Columns.Contains(parameter);
        }

        public object GetValue(string parameter)
        {
            if (IsParameterAvailable(parameter))
            {
                // A database null is read as DBNull.Value rather than null. Its empty text fails
                // both parses, so it is returned unchanged.
                var value = Row[parameter];

                if(value != null)
                {
                    double valueDbl = 0d;
                    DateTime valueDT = DateTime.Now;
                    // Numbers are tried before dates, so an int column value 5 comes back as the
                    // double 5.0. Both parses use the current culture.
                    if(Double.TryParse(value.ToString(), out valueDbl))
                    {
                        value = valueDbl;
                    }
                    else if (DateTime.TryParseExact(value.ToString(), _dateTimeFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out valueDT))
                    {
                        value = valueDT;
                    }
                }

                return value;
            }
            if (Row == null)
            {
                throw new UndefinedParameterException("Source DataRow is null.");
            }
            throw new UndefinedParameterException("Undefined: " + parameter);
        }

        #endregion
    }
}
