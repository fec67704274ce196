// Stand-in for the ThinkGeo Map Suite map library (ThinkGeo.MapSuite.Core): features (a shape as
// well-known binary with its column values) and the feature sources they are read from. The
// queries that a source does not answer itself are worked out from its features with real
// geometry.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace ThinkGeo.MapSuite.Core
{
    /// <summary>
    /// A feature keeps only its well-known binary and rebuilds its shape on each GetShape call. The
    /// base FeatureSource answers id, drawing, bounding-box, nearest and distance queries by
    /// filtering whatever GetAllFeaturesCore returns, so a subclass needs to supply only that
    /// method.
    /// </summary>
    [Serializable]
    public class Feature
    {
        private readonly byte[] _wellKnownBinary;

        public Feature(BaseShape baseShape)
            : this(baseShape, new Dictionary<string, string>())
        {
        }

        public Feature(BaseShape baseShape, IDictionary<string, string> columnValues)
            : this(baseShape.GetWellKnownBinary(), baseShape.Id ?? Guid.NewGuid().ToString(), columnValues)
        {
        }

        public Feature(byte[] wellKnownBinary, string id, IDictionary<string, string> columnValues)
        {
            _wellKnownBinary = wellKnownBinary;
            Id = id;
            ColumnValues = new Dictionary<string, string>(columnValues);
        }

        public string Id { get; set; }

        public Dictionary<string, string> ColumnValues { get; }

        public BaseShape GetShape()
        {
            var shape = BaseShape.CreateShapeFromWellKnownData(_wellKnownBinary);
            shape.Id = Id;
            return shape;
        }
    }

    /// <summary>
    /// A column that a feature source reports; nothing reads the columns back.
    /// </summary>
    public class FeatureSourceColumn
    {
        public FeatureSourceColumn(string columnName, string typeName, int maxLength)
        {
        }
    }

    public class TransactionBuffer
    {
    }

    public class TransactionResult
    {
    }

    [Serializable]
    public abstract class FeatureSource
    {
        public void Open()
        {
            OpenCore();
        }

        protected virtual void OpenCore()
        {
        }

        protected virtual void CloseCore()
        {
        }

        protected abstract Collection<Feature> GetAllFeaturesCore(IEnumerable<string> returningColumnNames);

        protected virtual Collection<FeatureSourceColumn> GetColumnsCore()
        {
            return new Collection<FeatureSourceColumn>();
        }

        protected virtual RectangleShape GetBoundingBoxByIdCore(string id)
        {
            return GetFeaturesByIdsCore(new[] { id }, new string[0]).Single().GetShape().GetBoundingBox();
        }

        protected virtual Collection<Feature> GetFeaturesByIdsCore(IEnumerable<string> ids, IEnumerable<string> returningColumnNames)
        {
            var idSet = new HashSet<string>(ids);
            return new Collection<Feature>(GetAllFeaturesCore(returningColumnNames).Where(f => idSet.Contains(f.Id)).ToList());
        }

        protected virtual Collection<Feature> GetFeaturesForDrawingCore(RectangleShape boundingBox, double screenWidth, double screenHeight, IEnumerable<string> returningColumnNames)
        {
            return GetFeaturesInsideBoundingBoxCore(boundingBox, returningColumnNames);
        }

        protected virtual Collection<Feature> GetFeaturesInsideBoundingBoxCore(RectangleShape boundingBox, IEnumerable<string> returningColumnNames)
        {
            return SpatialQueryCore(boundingBox, QueryType.Intersects, returningColumnNames);
        }

        protected virtual Collection<Feature> SpatialQueryCore(BaseShape targetShape, QueryType queryType, IEnumerable<string> returningColumnNames)
        {
            // The queryType argument is ignored here, so every spatial query is an intersection
            // test; ThinkGeo distinguishes its query types, such as Within, Contains and Disjoint.
            return new Collection<Feature>(GetAllFeaturesCore(returningColumnNames).Where(f => f.GetShape().Intersects(targetShape)).ToList());
        }

        protected virtual Collection<Feature> GetFeaturesNearestToCore(BaseShape targetShape, GeographyUnit unitOfData, int maxItemsToFind, IEnumerable<string> returningColumnNames)
        {
            return new Collection<Feature>(GetAllFeaturesCore(returningColumnNames)
                .OrderBy(f => f.GetShape().GetDistanceTo(targetShape, unitOfData, DistanceUnit.Meter)).Take(maxItemsToFind).ToList());
        }

        protected virtual Collection<Feature> GetFeaturesWithinDistanceOfCore(BaseShape targetShape, GeographyUnit unitOfData, DistanceUnit distanceUnit, double distance, IEnumerable<string> returningColumnNames)
        {
            return new Collection<Feature>(GetAllFeaturesCore(returningColumnNames)
                .Where(f => f.GetShape().GetDistanceTo(targetShape, unitOfData, distanceUnit) <= distance).ToList());
        }

        protected virtual RectangleShape ConvertToInternalProjection(RectangleShape rectangle)
        {
            return rectangle;
        }

        protected virtual TransactionResult CommitTransactionCore(TransactionBuffer transactions)
        {
            throw new NotSupportedException("The feature source does not support editing.");
        }

        protected virtual int ExecuteNonQueryCore(string sqlStatement)
        {
            throw new NotSupportedException("The feature source does not run SQL.");
        }

        protected virtual DataTable ExecuteQueryCore(string sqlStatement)
        {
            throw new NotSupportedException("The feature source does not run SQL.");
        }

        protected virtual object ExecuteScalarCore(string sqlStatement)
        {
            throw new NotSupportedException("The feature source does not run SQL.");
        }
    }

    /// <summary>
    /// The source of an in-memory layer; the project adds no features to one.
    /// </summary>
    [Serializable]
    public class InMemoryFeatureSource : FeatureSource
    {
        protected override Collection<Feature> GetAllFeaturesCore(IEnumerable<string> returningColumnNames)
        {
            // This always returns no features; ThinkGeo's in-memory source returns the features
            // held in its internal collection.
            return new Collection<Feature>();
        }
    }
}
