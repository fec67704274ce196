using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI.HBSIPluginInterface.Searching
{
	/// <summary>
	/// A group is joined by AND by default; setting Or flips the same flag, so And and Or are
	/// always opposites.
	/// </summary>
	public class FilterGroup
	{
		private bool _and = true;

		public FilterGroup()
		{
			FilterGroups = new List<FilterGroup>();
			Filters = new List<Filter>();
		}

		public virtual bool And
		{
			get { return _and; }
			set { _and = value; }
		}

		public virtual bool Or
		{
			get { return !_and; }
			set { _and = !value; }
		}

		public virtual IList<FilterGroup> FilterGroups { get; protected set; }

		public virtual IList<Filter> Filters { get; protected set; }

		public virtual int Count
		{
			get { return FilterGroups.Count + Filters.Count; }
		}

		public virtual void Clear()
		{
			FilterGroups.Clear();
			Filters.Clear();
		}

		public override string ToString()
		{
			string str = string.Empty;

			if (Count > 0)
			{
				// Brackets are added only when there is more than one item; a single item
				// prints bare, so "A OR B" nested inside an AND group keeps its brackets.
				bool add_brackets = (FilterGroups.Count + Filters.Count) > 1;

				string linker = _and ? " AND " : " OR ";

				if (add_brackets) str += "(";

				bool first = true;

				// Nested groups are always printed before single filters, whatever order they were
				// added in.
				foreach (var item in FilterGroups.Cast<object>().Concat(Filters))
				{
					if (first == false) str += linker;

					str += item.ToString();

					first = false;
				}

				if (add_brackets) str += ")";
			}

			return str;
		}
	}
}
