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

        public byte[] GetWellKnownBinary()
        {
            return _wellKnownBinary;
        }

        public BaseShape GetShape()
        {
            var shape = BaseShape.CreateShapeFromWellKnownData(_wellKnownBinary);
            shape.Id = Id;
            return shape;
        }

        public RectangleShape GetBoundingBox()
        {
            return GetShape().GetBoundingBox();
        }
    }

    public class FeatureSourceColumn
    {
        public FeatureSourceColumn(string columnName, string typeName, int maxLength)
        {
            ColumnName = columnName;
            TypeName = typeName;
            MaxLength = maxLength;
        }

        public string ColumnName { get; }

        public string TypeName { get; }

        public int MaxLength { get; }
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
        public bool IsOpen { get; private set; }

        public void Open()
        {
            OpenCore();
        }

        public void Close()
        {
            CloseCore();
        }

        protected virtual void OpenCore()
        {
            IsOpen = true;
        }

        protected virtual void CloseCore()
        {
            IsOpen = false;
        }

        public Collection<Feature> GetAllFeatures(IEnumerable<string> returningColumnNames)
        {
            return GetAllFeaturesCore(returningColumnNames);
        }

        public Collection<FeatureSourceColumn> GetColumns()
        {
            return GetColumnsCore();
        }

        public Collection<Feature> GetFeaturesByIds(IEnumerable<string> ids, IEnumerable<string> returningColumnNames)
        {
            return GetFeaturesByIdsCore(ids, returningColumnNames);
        }

        public Collection<Feature> GetFeaturesInsideBoundingBox(RectangleShape boundingBox, IEnumerable<string> returningColumnNames)
        {
            return GetFeaturesInsideBoundingBoxCore(ConvertToInternalProjection(boundingBox), returningColumnNames);
        }

        public Collection<Feature> SpatialQuery(BaseShape targetShape, QueryType queryType, IEnumerable<string> returningColumnNames)
        {
            return SpatialQueryCore(targetShape, queryType, returningColumnNames);
        }

        /// <summary>
        /// The box around every feature, or null when there is none.
        /// </summary>
        public RectangleShape GetBoundingBox()
        {
            var boxes = GetAllFeaturesCore(new string[0]).Select(f => f.GetBoundingBox()).ToList();
            if (boxes.Count == 0)
            {
                return null;
            }
            return new RectangleShape(boxes.Min(b => b.UpperLeftPoint.X), boxes.Max(b => b.UpperLeftPoint.Y), boxes.Max(b => b.LowerRightPoint.X), boxes.Min(b => b.LowerRightPoint.Y));
        }

        protected abstract Collection<Feature> GetAllFeaturesCore(IEnumerable<string> returningColumnNames);

        protected virtual Collection<FeatureSourceColumn> GetColumnsCore()
        {
            return new Collection<FeatureSourceColumn>();
        }

        protected virtual RectangleShape GetBoundingBoxByIdCore(string id)
        {
            return GetFeaturesByIdsCore(new[] { id }, new string[0]).Single().GetBoundingBox();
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
    /// Features held in memory.
    /// </summary>
    [Serializable]
    public class InMemoryFeatureSource : FeatureSource
    {
        public Collection<Feature> InternalFeatures { get; } = new Collection<Feature>();

        protected override Collection<Feature> GetAllFeaturesCore(IEnumerable<string> returningColumnNames)
        {
            return new Collection<Feature>(InternalFeatures.ToList());
        }
    }
}
