using System;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.XYZ;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// The query XYZMVManager.GetXYZResult sends for a stratum's surface, on the in-memory database.
    /// </summary>
    public class XYZTests
    {
        public XYZTests()
        {
            Start.Initialise();
        }

        // A stratum's top surface, as the strata palette asks for it (StrataManager.CreateStrataSurface
        // on the filter StratumViewModel.GetFilter gives): the stratum's pick-list id is compared with
        // the stored column, and a hole with no inclination row is kept
        [Fact]
        public void AStratumsSurfaceFiltersItsPickListIdAndKeepsHolesWithoutInclination()
        {
            var sql = StartOnDefaultPack();
            var model = ServiceLocator.CPM.Model;
            PropertyDefinition locationId = model.GetProperty(ModelNames.Location.EntityName, "Id");
            EntityDefinition stratum = model.GetEntity("StratumDetails");
            var searchDefinition = new SearchDefinition(stratum) { FilterGroup = new FilterGroup() };
            searchDefinition.FilterGroup.Filters.Add(new Filter(model.GetProperty(stratum, "uui_GeologyCode"), Operator.Equals, Guid.NewGuid()));

            ServiceLocator.Manager.XYZMV.GetXYZResult(new XYZOptions
            {
                XColumn = model.GetProperty(locationId, ModelNames.Location.EASTING),
                YColumn = model.GetProperty(locationId, ModelNames.Location.NORTHING),
                ZColumn = model.GetProperty(stratum, "DepthTop"),
                SecondaryZColumn = model.GetProperty(stratum, "DepthBase"),
                Function = Aggregate.Min,
                SecondaryFunction = Aggregate.Max,
                IsDepth = false,
                SearchDefinition = searchDefinition
            });

            string read = sql.Statements.Last();
            Assert.Matches(@"\[COR_StratumDetails\]\.\[GeologyCode\] = @\w+", read);
            Assert.DoesNotContain("CPM_PickList", read);
            Assert.Contains("LEFT JOIN [dbo].[COR_OrientationAndInclination]", read);
        }
    }
}
