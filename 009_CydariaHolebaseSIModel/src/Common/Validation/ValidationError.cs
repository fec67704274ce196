/*
 * Carries one validation message, with an optional property name and offending value. Status
 * defaults to Critical and source to HBSI. Property and Value are fixed at construction, Message,
 * Status and Source stay settable, and ToString gives only the message.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Common.Validation
{
    [Serializable]
    public sealed class ValidationError
    {
        /// <summary>
        /// Leaves Property and Value null.
        /// </summary>
        public ValidationError(string message, ValidationStatus status = ValidationStatus.Critical, ValidationSource source = ValidationSource.HBSI)
        {
            Message = message;
            Status = status;
            Source = source;
        }


        public ValidationError(string property, string message, object value = null, ValidationStatus status = ValidationStatus.Critical, ValidationSource source = ValidationSource.HBSI)
        {
            Property = property;
            Message = message;
            Value = value;
            Status = status;
            Source = source;
        }

        public string Property { get; private set; }

        public string Message { get; set; }

        public object Value { get; private set; }

        public ValidationStatus Status { get; set; }

        public ValidationSource Source { get; set; }

        public override string ToString()
        {
            return Message;
        }
    }
}
