/*
 * Describes one search condition: an entity's property compared by an operator with a value.
 * FilterGroup combines these, and ToString renders them as text.
 */
using System;

namespace Cydaria.HoleBASESI.HBSIPluginInterface.Searching
{
	public enum Operator
	{
		None,
		In,
		NotIn,
		Like,
		NotLike,
		CaseInsensitiveLike,
		NotCaseInsensitiveLike,
		Equals,
		NotEquals,
		CaseInsensitiveEquals,
		NotCaseInsensitiveEquals,
		BeginsWith,
		NotBeginsWith,
		CaseInsensitiveBeginsWith,
		NotCaseInsensitiveBeginsWith,
		EndsWith,
		NotEndsWith,
		CaseInsensitiveEndsWith,
		NotCaseInsensitiveEndsWith,
		LessThan,
		NotLessThan,
		LessThanOrEqualTo,
		NotLessThanOrEqualTo,
		GreaterThan,
		NotGreaterThan,
		GreaterThanOrEqualTo,
		NotGreaterThanEqualTo,
		/// <summary>
		/// Contains and NotContains share the numeric values of Like and NotLike, so no code can
		/// tell each pair apart.
		/// </summary>
		Contains = Operator.Like,
		NotContains = Operator.NotLike
	}

	public enum FilterValueType : byte
	{
		Null = 0,
		Byte = 1,
		Boolean = 2,
		DateTime = 3,
		Decimal = 4,
		Guid = 5,
		Integer = 6,
		/// <summary>
		/// Int32 and Int64 are aliases of Integer and Long, with the same byte values.
		/// </summary>
		Int32 = 6,
		Long = 7,
		Int64 = 7,
		String = 8
	}

	public class Filter
	{
		private object _value;

		protected Filter()
		{
		}

		public Filter(string groupName, string headerName, Operator @operator, object value)
			: this()
		{
			this.EntityName = groupName;
			this.PropertyName = headerName;
			this.Operator = @operator;
			this.Value = value;
		}

		public virtual string EntityName { get; protected set; }

		public virtual string PropertyName { get; protected set; }

		public virtual Operator Operator { get; protected set; }

		public virtual object Value { get { return _value; } protected set { _value = value; } }

		public override string ToString()
		{
			// Filter("LocationDetails", "Easting", Operator.GreaterThan, 100) renders as
			// "LocationDetails Easting GreaterThan 100"; a null Value prints as NULL.
			return string.Concat(EntityName, " ", PropertyName, " ", Operator.ToString(), " ", Value ?? "NULL");
		}
	}
}
