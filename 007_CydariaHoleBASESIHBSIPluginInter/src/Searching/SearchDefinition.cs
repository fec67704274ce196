/*
 * Holds what a search over one entity needs: filters, groupings, orderings, a result window, and
 * owner and project Guids. It is passed to IHBSIActions.Search together with a starting row or
 * table.
 */
using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI.HBSIPluginInterface.Searching
{
	public class SearchDefinition
	{
		private FilterGroup _filterGroup;
		private FilterGroup _preFilterGroup;
		private IList<Grouping> _groupings = new List<Grouping>();
		private IList<Ordering> _orderings = new List<Ordering>();

		/// <summary>
		/// This constructor is private, so every instance comes through the entity-name constructor
		/// and starts public with an empty AND filter group.
		/// </summary>
		SearchDefinition()
		{
			FirstResult = 0;
			MaxResults = 0;

			IsPublic = true;
			FilterGroup = new FilterGroup();
		}

		public SearchDefinition(string groupName)
			: this()
		{
			EntityName = groupName;
		}

		public virtual string EntityName { get; set; }

		public virtual FilterGroup FilterGroup
		{
			get { return _filterGroup; }
			set { _filterGroup = value; }
		}

		public virtual int FirstResult { get; set; }

		public virtual IList<Grouping> Groupings
		{
			get { return _groupings; }
			protected set { _groupings = value; }
		}

		public virtual bool IsPublic { get; set; }

		public virtual int MaxResults { get; set; }

		public virtual string Name { get; set; }

		public virtual IList<Ordering> Orderings
		{
			get { return _orderings; }
			protected set { _orderings = value; }
		}

		public virtual Guid? uui_Owner { get; set; }

		public virtual Guid? uui_Project { get; set; }
	}
}
