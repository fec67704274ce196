/*
 * Pairs two conversion delegates, one from and one to secondary units, both fixed by the
 * constructor.
 */
using System;
using System.Linq.Expressions;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Units
{
    public class UnitValueConverter
    {
        public Func<object, Object> ConvertFromSecondaryUnits { get; private set; }
        public Func<object, object> ConvertToSecondaryUnits { get; private set; }

        /// <summary>
        /// The arguments are stored as given, with no null checks; private setters keep them
        /// unchanged afterwards.
        /// </summary>
        public UnitValueConverter(Func<object, Object> convertFromSecondaryUnits, Func<object, object> convertToSecondaryUnits)
        {
            ConvertFromSecondaryUnits = convertFromSecondaryUnits;
            ConvertToSecondaryUnits = convertToSecondaryUnits;
        }
    }
}
