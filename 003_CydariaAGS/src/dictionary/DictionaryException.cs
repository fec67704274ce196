/*
 * An exception type for the dictionary namespace, derived from ApplicationException, with the
 * standard constructors, including the serialization one.
 */
using System;
using System.Runtime.Serialization;

namespace Cydaria.AGS.dictionary
{
    [Serializable]
    public class DictionaryException : System.ApplicationException
    {
        public DictionaryException()
        { }
        public DictionaryException(string message)
            : base(message)
        { }
        public DictionaryException(string message, Exception inner)
            : base(message, inner)
        { }
        public DictionaryException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
