using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Fences
{
    /// <summary>
    /// Stores the properties associated with a table segment
    /// </summary>
    public class Segment
    {
        private List<Point3d> _guidePointsTop;
        private List<Point3d> _guidePointsBase;
        private double _from;
        private double _to;
        private Point3dCollection _topList;
        private Point3dCollection _baseList;

        /// <summary>
        /// Gets and Sets the Guide points for the Top surface aligns with the Base guide points.
        /// </summary>
        public List<Point3d> GuidePointsTop
        {
            get { return _guidePointsTop; }
            set { _guidePointsTop = value; }
        }

        /// <summary>
        /// Gets and Sets the Guide points for the Base surface aligns with the Top guide points.
        /// </summary>
        public List<Point3d> GuidePointsBase
        {
            get { return _guidePointsBase; }
            set { _guidePointsBase = value; }
        }

        /// <summary>
        /// Gets and Sets the from level for the segment
        /// </summary>
        public double From
        {
            get { return _from; }
            set { _from = value; }
        }

        /// <summary>
        /// Gets and Sets the to level for the segment
        /// </summary>
        public double To
        {
            get { return _to; }
            set { _to = value; }
        }

        /// <summary>
        /// Gets and Sets the TopList for the segment
        /// </summary>
        public Point3dCollection TopList
        {
            get { return _topList; }
            set { _topList = value; }
        }

        /// <summary>
        /// Gets and Sets the list of Base properties for the segment.
        /// </summary>
        public Point3dCollection BaseList
        {
            get { return _baseList; }
            set { _baseList = value; }
        }

        /// <summary>
        /// Constructor for the object
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        public Segment(double from, double to)
        {
            _from = from;
            _to = to;
        }

        /// <summary>
        /// Gets if the segment has base
        /// </summary>
        /// <returns>Bool</returns>
        public bool IsValid()
        {
            return _topList?.Count > 1 && _baseList?.Count > 1;
        }

        /// <summary>
        /// Adds the point3d list to the main lists
        /// </summary>
        /// <param name="segment">Segment to extract points</param>
        public void Add(Segment segment)
        {
            // The guide points must be captured before the lists are extended. They record the
            // shared first points of the joined segment.
            AddGuidePoints(segment);

            _to = segment.To;
            // Starting at index 1 skips the first point, because CanAdd requires it to equal this
            // segment's last point. Including it would duplicate the vertex.
            for (var i = 1; i < segment.TopList.Count; i++)
            {
                _topList.Add(segment.TopList[i]);
            }

            for (var i = 1; i < segment.BaseList.Count; i++)
            {
                _baseList.Add(segment.BaseList[i]);
            }
        }

        /// <summary>
        /// Checks if a segment can be added
        /// </summary>
        /// <param name="segment">Segment to add</param>
        /// <returns>bool</returns>
        public bool CanAdd(Segment segment)
        {
            // Segments join only when this segment's To equals the other's From exactly (no
            // tolerance) and the end points match. The last condition rejects a joint where the
            // top and base points coincide, meaning zero thickness there. Both sides' TopList and
            // BaseList must be non-empty, or indexing throws.
            return _to == segment.From && _topList[_topList.Count - 1].Equals(segment.TopList[0]) && _baseList[_baseList.Count - 1].Equals(segment.BaseList[0]) && segment.TopList[0] != segment.BaseList[0];
        }

        /// <summary>
        /// Checks if the segment has any guide points.
        /// </summary>
        /// <returns>bool</returns>
        public bool HasGuidePoints()
        {
            // The top and base guide lists are used as pairs, so their counts must match.
            return _guidePointsTop != null && _guidePointsBase != null && _guidePointsTop.Count == _guidePointsBase.Count;
        }

        /// <summary>
        /// Extracts the guide points used to create the segment.
        /// </summary>
        /// <param name="segment">Segment to extract points</param>
        private void AddGuidePoints(Segment segment)
        {
            if (_guidePointsTop == null)
            {
                _guidePointsTop = new List<Point3d>();
            }

            if (_guidePointsBase == null)
            {
                _guidePointsBase = new List<Point3d>();
            }

            _guidePointsTop.Add(segment.TopList[0]);
            _guidePointsBase.Add(segment.BaseList[0]);
        }
    }
}
