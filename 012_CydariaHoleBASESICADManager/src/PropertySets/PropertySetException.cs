/*
 * Exception carrying an ErrorType, which PropertySetManager throws when its definition, its
 * property dictionary or a property name is missing.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HoleBASESI_CAD.Manager.PropertySets
{
    public class PropertySetException : HBBaseException
    {
        private ErrorType _error;

        public ErrorType Error
        {
            get { return _error; }
        }

        /// <summary>
        /// Logging happens in the constructor, so every instance writes an entry such as "Error:
        /// PropertyNameNotSet - Property name has to be set", whether or not it is thrown.
        /// </summary>
        public PropertySetException(ErrorType error, string message) : base(message)
        {
            _error = error;
            Log.Error(string.Format("Error: {0} - {1}", _error.ToString(), message));
        }

        public enum ErrorType
        {
            PropertySetDefinitionNotSet,
            PropertyNameNotSet,
            PropertiesDictionaryNotSet,
            PropertyiesDictionaryDoesNotContainProperty,
        }
    }
}
