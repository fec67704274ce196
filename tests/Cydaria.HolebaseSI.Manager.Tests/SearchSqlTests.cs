using System;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Validation.Validators;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// The search SQL the model manager builds (filters, paging) and its pick-list check on
    /// validation, on the in-memory database, where a plain search or save used to give wrong or
    /// invalid SQL.
    /// </summary>
    public class SearchSqlTests
    {
        private EntityDefinition _location;
        private PropertyDefinition _locationId;
        private PropertyDefinition _started;
        private PropertyDefinition _type;

        public SearchSqlTests()
        {
            Start.Initialise();
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var project = new EntityDefinition("Project", "Project");
            _location = new EntityDefinition("LocationDetails", "Location Details");
            sql.Add(project, _location);
            _locationId = Key(PropertyDefinition.NewPropertyString(_location, "LocationID", 50, DisplayType.ShortText));
            _started = PropertyDefinition.NewPropertyDateTime(_location, "DateStarted", DisplayType.Date);
            _type = PropertyDefinition.NewPropertyPickList(_location, "uui_LocationType");
            sql.Add(Link(project, "LocationDetails", _location, isCollection: true), Link(_location, "uui_Project", project, isCollection: false), _locationId, _started, _type);
            ReadModel();
        }

        // An equals filter on an empty text finds the holes without one, and on a date the whole
        // day (CriteriaState.BuildCriterion)
        [Fact]
        public void EqualsFiltersOnEmptyTextAndOnADateKeepTheirOwnTest()
        {
            var search = new SearchDefinition(_location);
            search.FilterGroup.Filters.Add(new Filter(_locationId, Operator.Equals, ""));
            search.FilterGroup.Filters.Add(new Filter(_started, Operator.Equals, new DateTime(2024, 5, 1)));

            string sql = ServiceLocator.Manager.Model.Build(new Criteria(search) { IncludeMainEntityId = true }).DataCriteria.Sql;

            Assert.Contains("[LocationID] is null or ", sql);
            Assert.Matches(@"\[DateStarted\] >= @p\d+@ AND \S+\[DateStarted\] < @p\d+@", sql);
        }

        // A grid's page past the first, grouped with a count and with no sort (SQLBuilder.Build)
        [Fact]
        public void APagedGroupedSearchKeepsItsCountAndNeedsNoSort()
        {
            var search = new SearchDefinition(_location) { FirstResult = 20, MaxResults = 10 };
            search.Groupings.Add(new Grouping(_type));
            search.Groupings.Add(new Grouping(_locationId) { Aggregate = Aggregate.Count });

            var paged = ServiceLocator.Manager.Model.Build(new Criteria(search)).DataCriteria;
            var counted = ServiceLocator.Manager.Model.Build(new Criteria(search) { IncludeGroupCount = true }).DataCriteria;

            Assert.Contains(paged.Projections, p => p.Alias.Contains("LocationDetails_LocationID"));
            Assert.Contains("OVER(ORDER BY (SELECT NULL) )", paged.Sql);
            Assert.Contains("OVER(ORDER BY (SELECT NULL) )", counted.Sql);
            Assert.Equal(21, counted.Parameters["@pRowOffSet"]);
        }

        // A grid's page past the first, sorted on a column it does not show (SQLBuilder.Build)
        [Fact]
        public void APagedSearchSortsOnAHiddenColumn()
        {
            var search = new SearchDefinition(_location) { FirstResult = 20, MaxResults = 10 };
            search.Orderings.Add(new Ordering(_started, true));
            var criteria = new Criteria(search);
            criteria.Projections.Add(new Projection(_locationId));

            string sql = ServiceLocator.Manager.Model.Build(criteria).DataCriteria.Sql;

            Assert.DoesNotContain("[dbo]", sql.Substring(sql.IndexOf(") qry WHERE")));
        }

        // A bulk update gives two holes the same pick-list value that no list holds
        // (ModelManager.Validate, as GridBulkUpdateManager calls it)
        [Fact]
        public void EveryModelSharingAPickListValueIsChecked()
        {
            var sql = (InMemorySqlManager)ServiceLocator.DirectSQLManager;
            Guid value = Guid.NewGuid();
            var holes = new[] { new DynamicModel("LocationDetails", Guid.NewGuid()), new DynamicModel("LocationDetails", Guid.NewGuid()) };
            foreach (var hole in holes)
            {
                hole["LocationID"] = "BH" + hole.Id;
                hole["uui_LocationType"] = value;
            }

            ServiceLocator.Manager.Model.Validate(holes, DefaultValidator.DatabaseAndLocal(Validations.ParentIdAndKeyField, Validations.ParentIdAndKeyField));

            string check = sql.Statements.Single(s => s.Contains("INSERT INTO #PICKLIST"));
            Assert.Contains("(@p3, @p4, @p5)", check);
        }
    }
}
