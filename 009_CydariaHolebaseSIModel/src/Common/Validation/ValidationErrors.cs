/*
 * Collects ValidationError items in insertion order and exposes them as an enumerable with
 * lookups, status checks and text output. Errors come from direct Add calls, other collections, a
 * web ValidationResponse or HttpValidationException, and XML schema validation through
 * ValidationEventHandler. IsValid is true only when the collection is empty, whatever the
 * statuses, so warnings alone also make it false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Schema;
using Cydaria.HoleBASESI.Web.SDK.Common.Exceptions;
using Cydaria.HolebaseSI.Model.Common.Validation;

namespace Cydaria.HolebaseSI.Model.Common.Validation
{
    [Serializable]
    public sealed class ValidationErrors : IEnumerable<ValidationError>
    {
        private readonly List<ValidationError> _list;

        public ValidationErrors()
        {
            _list = new List<ValidationError>();
        }

        /// <summary>
        /// Each response status string is parsed case-sensitively as a ValidationStatus, and any
        /// status that fails to parse becomes Critical. Source stays at its HBSI default.
        /// </summary>
        public ValidationErrors(Cydaria.HoleBASESI.Web.Model.Validation.ValidationResponse validationResponse)
            :this()
        {
            var validationErrors = new List<ValidationError>();

            foreach (var validationError in validationResponse.Errors)
            {
                ValidationStatus status;
                if (!Enum.TryParse(validationError.Status, out status))
                    status = ValidationStatus.Critical;
                validationErrors.Add(new ValidationError(validationError.Property, validationError.Message, validationError.Value, status));
            }

            _list.AddRange(validationErrors);
        }

        /// <summary>
        /// Reads the response carried by the exception, so ex must not be null.
        /// </summary>
        public ValidationErrors(HttpValidationException ex)
            : this(ex.ValidationResponse)
        { }


        public ValidationError this[int index]
        {
            get { return _list[index]; }
        }

        /// <summary>
        /// Returns a snapshot array of the errors whose Property equals the key, and errors without
        /// a property never match. A null key throws only when the collection is not empty, because
        /// the filter runs only on existing items.
        /// </summary>
        public IEnumerable<ValidationError> this[string property]
        {
            get
            {
                return _list.Where(x => property.Equals(x.Property)).ToArray();
            }
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public bool HasValidationErrors
        {
            get
            {
                return _list.Count > 0;
            }
        }

        public bool HasCriticalErrors
        {
            // True when at least one error is Critical; warnings alone leave it false.
            get { return _list.Count(e => e.Status == ValidationStatus.Critical) > 0; }
        }

        public bool IsValid
        {
            get
            {
                return (_list.Count == 0);
            }
        }

        public void Add(string property, string message, object value = null)
        {
            Add(new ValidationError(property, message, value));
        }

        public void Add(ValidationError validationError)
        {
            _list.Add(validationError);
        }

        /// <summary>
        /// A null argument is ignored. The error objects are shared, not copied, so later changes
        /// to them show in both collections.
        /// </summary>
        public void AddRange(ValidationErrors validationErrors)
        {
            if (validationErrors != null)
                _list.AddRange(validationErrors);
        }

        public void AddRange(IEnumerable<ValidationError> errors)
        {
            if (errors != null)
                _list.AddRange(errors);
        }

        /// <summary>
        /// Overwrites Status on the source's own error objects before adding them, so the source
        /// collection sees the new status too.
        /// </summary>
        public void AddRange(ValidationErrors validationErrors, ValidationStatus status)
        {
            if (validationErrors != null)
            {
                foreach (var validationError in validationErrors)
                {
                    validationError.Status = status;
                }

                _list.AddRange(validationErrors);
            }
        }

        public IEnumerator<ValidationError> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Writes one message per line, each followed by a newline; an empty collection gives an
        /// empty string.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (var error in _list)
            {
                sb.AppendLine(error.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Removes every error from the given source and keeps the rest in order.
        /// </summary>
        public void Remove(ValidationSource source)
        {
            _list.RemoveAll(v => v.Source == source);
        }

        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// Returns the first count messages in insertion order, and a negative count returns all of
        /// them. For example, with 15 errors and the default 10 the first 10 come back, with 3
        /// errors all 3 come back, and an empty collection gives an empty sequence.
        /// </summary>
        public IEnumerable<string> GetErrorMessagesAsList(int count = 10)
        {
            if (_list.Count > 0)
            {
                count = count < 0 ? _list.Count : Math.Min(count, _list.Count);
                var result = new List<string>(count);
                for (int i = 0; i < count; i++)
                {
                    result.Add(_list[i].Message);
                }
                return result;
            }
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Matches the XML schema ValidationEventHandler signature. Schema warnings become Warning
        /// errors and everything else becomes Critical, with no property name.
        /// </summary>
        public void ValidationEventHandler(object sender, ValidationEventArgs args)
        {
            var severity = args.Severity == XmlSeverityType.Warning ? ValidationStatus.Warning : ValidationStatus.Critical;
            var validationError = new ValidationError(args.Message, severity);
            Add(validationError);
        }
    }
}
