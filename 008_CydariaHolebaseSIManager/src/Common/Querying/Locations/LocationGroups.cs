/*
 * Loads the current project's location groups and their group-to-location links with two
 * NHibernate projection queries sent in one Persistance.List call, then indexes them by id, by
 * name and by group. Callers obtain an instance only through GetInstance.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using NHibernate.Criterion;
using NHibernate.Transform;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.Common.Querying.Locations
{
	public class BasicLocationGroup
	{
		public Guid Id { get; set; }

		public string Name { get; set; }
	}

	public class LocationGroupEntry
	{
		public Guid GroupId { get; set; }
		public Guid LocationId { get; set; }
	}

	public sealed class LocationGroups
	{
		public IList<string> Groups { get; private set; }

		public Dictionary<Guid, BasicLocationGroup> GroupTable { get; private set; }
		public Dictionary<string, BasicLocationGroup> GroupByNameTable { get; private set; }
		public Dictionary<Guid, IEnumerable<LocationGroupEntry>> LinkTable { get; set; }

		/// <summary>
		/// ToDictionary throws if two groups share an Id or a Name, so group names must be unique
		/// within a project.
		/// </summary>
		private LocationGroups(IList<BasicLocationGroup> groups, IList<LocationGroupEntry> links)
		{
			GroupTable = groups.ToDictionary(group => group.Id);
			GroupByNameTable = groups.ToDictionary(group => group.Name);

			LinkTable = new Dictionary<Guid, IEnumerable<LocationGroupEntry>>();

			// Links are grouped by GroupId; a group with no links gets no LinkTable entry, so
			// lookups by group id can miss.
			foreach (var group in links.ToLookup(link => link.GroupId))
			{
				LinkTable.Add(group.Key, group.ToList());
			}

			// Groups holds the group names, taken from the name-keyed table.
			Groups = GroupByNameTable.Keys.ToList();
		}

		public static LocationGroups GetInstance()
		{
			// The aliases Id and Name match BasicLocationGroup's property names, which AliasToBean
			// needs to fill each result.
			var groupsCriteria = DetachedCriteria.ForEntityName("LocationGroup")
				.Add(Restrictions.Eq(ModelNames.PROJECT_ID_PROPERTY_NAME, ServiceLocator.Manager.Project.CurrentProjectID))
				.SetProjection(
					Projections.ProjectionList()
						.Add(Projections.Id().As("Id"))
						.Add(Projections.Property("GroupName").As("Name"))).SetResultTransformer(Transformers.AliasToBean<BasicLocationGroup>());
			var linksCriteria = DetachedCriteria.ForEntityName("LocationGroupLink")
				.Add(Restrictions.Eq(ModelNames.PROJECT_ID_PROPERTY_NAME, ServiceLocator.Manager.Project.CurrentProjectID))
				.SetProjection(
					Projections.ProjectionList()
						.Add(Projections.Property("uui_LocationGroup").As("GroupId"))
						.Add(Projections.Property("uui_LocationDetails").As("LocationId"))).SetResultTransformer(Transformers.AliasToBean<LocationGroupEntry>());

			// The results are read by position, so index 0 and index 1 follow the order of the two
			// tuples passed here.
			IList values = ServiceLocator.Persistance.List(Tuple.Create(typeof(BasicLocationGroup), groupsCriteria), Tuple.Create(typeof(LocationGroupEntry), linksCriteria));

			return new LocationGroups(values[0] as IList<BasicLocationGroup>, values[1] as IList<LocationGroupEntry>);
		}
	}
}
