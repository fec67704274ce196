/*
 * An exception for import failures that carries a category from the nested Type enum and logs an
 * error when it is constructed.
 */
using System;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Import
{
    public class ImportException : HBBaseException
    {
        public enum Type
        {
            ArgumentNull,
            ArgumentOutOfRange,
            IncompatibleProjectId,
            InvalidPath,
            UnrecognisedFormat,
            IncompatibleSourceFormat,
            UnusableModelTable,
            SourceFileNotFound,
            UnsupportedImportMode,
            DestinationFieldMissing,
            MalformedQueryResults,
        }

        public Type ExceptionType { get; private set; }

        public ImportException(Type type, string message) : base(message)
        {
            Log.Error("ImportException {0} {1}", this, type, message);
            // Callers can branch on this category instead of parsing the message text.
            ExceptionType = type;
        }
    }
}
