/*
 * Sorts search results by an entity property, ascending or descending. Equality and hashing use
 * only the entity and property names. As a result, two orderings on one column in opposite
 * directions count as equal and collapse into one in a hash set.
 */
using System;

namespace Cydaria.HoleBASESI.HBSIPluginInterface.Searching
{
	public class Ordering
	{
		[NonSerialized]
		private Lazy<int> hashCode;

		protected Ordering()
		{
		}

		public Ordering(string groupName, string headerName, bool ascending)
			: this()
		{
			this.Ascending = ascending;
			this.EntityName = groupName;
			this.PropertyName = headerName;
		}

		public virtual bool Ascending { get; set; }

		public virtual string EntityName { get; protected set; }

		public virtual string PropertyName { get; protected set; }

		public override bool Equals(object obj)
		{
			if (obj is Ordering)
			{
				var other = (Ordering)obj;

				return string.Equals(other.PropertyName, PropertyName) &&
					   string.Equals(other.EntityName, EntityName);
			}

			return false;
		}

		public override int GetHashCode()
		{
			// The hash is computed once and then cached, so it stays fixed even if the names
			// change later through their protected setters.
			if (this.hashCode == null)
			{
				this.hashCode = new Lazy<int>(() => Tuple.Create(PropertyName, EntityName).GetHashCode());
			}

			return this.hashCode.Value;
		}

		public override string ToString()
		{
			return EntityName + " " + PropertyName + " " + (Ascending ? "ASC" : "DESC");
		}
	}
}
