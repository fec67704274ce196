/*
 * Each map-layer property type and each constraints kind is sent through its Accept method with
 * the test class itself as the visitor. Every Visit overload appends the object it receives to one
 * shared list. The list therefore matches the inputs, in order, when each Accept calls back
 * exactly once.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Map;
using Xunit;

namespace Cydaria.HolebaseSI.Model.Tests
{
    // The managers choose a property's constraints by double dispatch: each property type and each
    // constraints kind must reach its own visitor overload.
    public class MapLayerPropertyVisitorTests : IMapLayerPropertyTypeVisitor, IMapLayerPropertyConstraintsVisitor
    {
        /// <summary>
        /// Both visitor interfaces write to this list. xUnit builds a new instance for each test,
        /// so it starts empty.
        /// </summary>
        private readonly List<object> _visited = new List<object>();

        [Fact]
        public void EachPropertyTypeAndConstraintsKindReachesItsOwnOverload()
        {
            var types = new IMapLayerPropertyType[]
            {
                new BooleanMapLayerPropertyType(), new DateTimeMapLayerPropertyType(), new NaturalNumberMapLayerPropertyType(),
                new RealNumberMapLayerPropertyType(), new StringMapLayerPropertyType(), new XmlMapLayerPropertyType()
            };
            // The test never reads these constructor arguments; it only checks where each object
            // goes.
            var constraints = new MapLayerPropertyConstraints[]
            {
                new DateTimeMapLayerPropertyConstraints(DateTime.Today, null), new DistinctValuesMapLayerPropertyConstraints(new object[] { 0, 1 }),
                new NaturalNumberMapLayerPropertyConstraints(0, null), new RealNumberMapLayerPropertyConstraints(1.5m, -1.5m),
                new StringMapLayerPropertyConstraints(), new TimeSpanMapLayerPropertyConstraints(TimeSpan.FromHours(1), null)
            };

            // Types are visited before constraints, which is why the expected list adds the
            // constraints after the types.
            foreach (var type in types)
                type.Accept(this);
            foreach (var constraint in constraints)
                constraint.Accept(this);

            // Assert.Equal compares the two lists item by item in order, so a missing, repeated or
            // reordered call fails.
            var expected = new List<object>(types);
            expected.AddRange(constraints);
            Assert.Equal(expected, _visited);
        }

        /// <summary>
        /// These are explicit implementations, so only a caller holding the visitor interface
        /// reaches them, as Accept does.
        /// </summary>
        void IMapLayerPropertyTypeVisitor.Visit(BooleanMapLayerPropertyType t) => _visited.Add(t);
        void IMapLayerPropertyTypeVisitor.Visit(DateTimeMapLayerPropertyType t) => _visited.Add(t);
        void IMapLayerPropertyTypeVisitor.Visit(NaturalNumberMapLayerPropertyType t) => _visited.Add(t);
        void IMapLayerPropertyTypeVisitor.Visit(RealNumberMapLayerPropertyType t) => _visited.Add(t);
        void IMapLayerPropertyTypeVisitor.Visit(StringMapLayerPropertyType t) => _visited.Add(t);
        void IMapLayerPropertyTypeVisitor.Visit(XmlMapLayerPropertyType t) => _visited.Add(t);
        /// <summary>
        /// The constraint overloads share the same list, so the test checks one combined order
        /// across both interfaces.
        /// </summary>
        void IMapLayerPropertyConstraintsVisitor.Visit(DateTimeMapLayerPropertyConstraints c) => _visited.Add(c);
        void IMapLayerPropertyConstraintsVisitor.Visit(DistinctValuesMapLayerPropertyConstraints c) => _visited.Add(c);
        void IMapLayerPropertyConstraintsVisitor.Visit(NaturalNumberMapLayerPropertyConstraints c) => _visited.Add(c);
        void IMapLayerPropertyConstraintsVisitor.Visit(RealNumberMapLayerPropertyConstraints c) => _visited.Add(c);
        void IMapLayerPropertyConstraintsVisitor.Visit(StringMapLayerPropertyConstraints c) => _visited.Add(c);
        void IMapLayerPropertyConstraintsVisitor.Visit(TimeSpanMapLayerPropertyConstraints c) => _visited.Add(c);
    }
}
