using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Schema;

namespace Cydaria.HoleBASESI.HBSIPluginInterface.Validation
{
	public enum ValidationStatus
	{
		Critical,
		Warning
	}

	[Serializable]
	public sealed class ValidationError
	{
		/// <summary>
		/// With no property, the this[string] indexer never finds this error.
		/// </summary>
		public ValidationError(string message, ValidationStatus status = ValidationStatus.Critical)
		{
			Message = message;
			Status = status;
		}

		/// <summary>
		/// Status defaults to Critical, the same default as the message-only overload.
		/// </summary>
		public ValidationError(string property, string message, object value = null, ValidationStatus status = ValidationStatus.Critical)
		{
			Property = property;
			Message = message;
			Value = value;
			Status = status;
		}

		public string Property
		{
			get;
			private set;
		}

		/// <summary>
		/// Message and Status are settable after construction, while Property and Value are not.
		/// </summary>
		public string Message
		{
			get;
			set;
		}

		public object Value
		{
			get;
			private set;
		}

		public ValidationStatus Status
		{
			get;
			set;
		}

		public override string ToString()
		{
			return Message;
		}
	}

	/// <summary>
	/// A list of errors that keeps insertion order and duplicates; Count, IsValid and
	/// GetErrorMessagesAsList all count warnings as well as critical errors.
	/// </summary>
	[Serializable]
	public sealed class ValidationErrors : IEnumerable<ValidationError>
	{
		readonly List<ValidationError> _list;

		public ValidationErrors()
		{
			_list = new List<ValidationError>();
		}

		public ValidationError this[int index]
		{
			get { return _list[index]; }
		}

		/// <summary>
		/// Returns a snapshot array of the errors for that property; a null property throws.
		/// </summary>
		public IEnumerable<ValidationError> this[string property]
		{
			get { return _list.Where(x => property.Equals(x.Property)).ToArray(); }
		}

		public int Count
		{
			get { return _list.Count; }
		}

		public bool HasValidationErrors
		{
			get { return _list.Count > 0; }
		}

		public bool HasCriticalErrors
		{
			get { return _list.Count(e => e.Status == ValidationStatus.Critical)>0; }
		}

		/// <summary>
		/// False as soon as any error is present, even one that is only a warning.
		/// </summary>
		public bool IsValid
		{
			get { return _list.Count == 0; }
		}

		/// <summary>
		/// Adds a CRITICAL Validation Error
		/// </summary>
		/// <param name="property">The property for which the error is being created</param>
		/// <param name="message">The error message associated with this error</param>
		/// <param name="value">The value of the property that fails to be valid</param>
		public void Add(string property, string message, object value = null)
		{
			// Always critical; pass a ValidationError to add a warning.
			Add(new ValidationError(property, message, value, ValidationStatus.Critical));
		}

		public void Add(ValidationError validationError)
		{
			_list.Add(validationError);
		}

		/// <summary>
		/// Adds all of the supplied validation errors to this error container
		/// </summary>
		public void AddRange(ValidationErrors validationErrors)
		{
			if(validationErrors != null)
			{
				_list.AddRange(validationErrors);
			}
		}

		/// <summary>
		/// Adds all of the supplied validation errors to this error container
		/// </summary>
		/// <param name="validationErrors">The validation errors to be added to this container</param>
		/// <param name="status">Indicates if the added validation errors are Critical or simply Warnings</param>
		public void AddRange(ValidationErrors validationErrors, ValidationStatus status)
		{
			// Changes the Status of the source collection's own error objects, so the source sees
			// the new status as well.
			if (validationErrors != null)
			{
				foreach (var val in validationErrors)
				{
					val.Status = status;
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
		/// Returns Validation Error collection as a string.
		/// </summary>
		/// <returns>Returns Validation Error collection as a string.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			// Messages are joined with no separator.
			foreach (var validationError in _list)
			{
				sb.Append(validationError.ToString());
			}

			return sb.ToString();
		}

		/// <summary>
		/// Retrieves the message from the erroneous instances ValidationErrors
		/// </summary>
		/// <param name="count">The number of error messages to return</param>
		public IEnumerable<string> GetErrorMessagesAsList(int count = 10)
		{
			// An empty list returns an empty sequence rather than null.
			if (_list.Count > 0)
			{
				count = count < 0 ? _list.Count : Math.Min(count, _list.Count);

				List<string> messages = new List<string>(count);

				for (int i = 0; i < count; i++)
				{
					messages.Add(_list[i].Message);
				}

				return messages;
			}

			return Enumerable.Empty<string>();
		}

		/// <summary>
		/// Xml Event Handler for Schema Validation implementations
		/// </summary>
		public void ValidationEventHandler(object sender, ValidationEventArgs args)
		{
			ValidationStatus status = XmlSeverityType.Error == args.Severity ? ValidationStatus.Critical : ValidationStatus.Warning;

			ValidationError error = new ValidationError(args.Message, status);

			this.Add(error);

		}
	}
}
