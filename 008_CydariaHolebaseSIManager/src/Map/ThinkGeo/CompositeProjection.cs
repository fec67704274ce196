using System.Linq;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    /// <summary>
    /// Defines a spatial reference system using a Proj.4 cartographic coordinate system
    /// </summary>
    /// <remarks>Extends <see cref="T:ThinkGeo.MapSuite.Core.Projection" /></remarks>
    public class CompositeProjection : Projection
    {
        private Projection[] _projections;

        /// <overloads>
        /// Creates a new instance of the <see cref="CompositeProjection" /> class using vararg of proj4 strings
        /// </overloads>
        /// <summary>
        /// Creates a new instance of the <see cref="CompositeProjection" /> class using specified Proj4 AOI instructions
        /// </summary>
        /// <param name="proj4projections">proj4 AOI instructions</param>
        /// <remarks>A projection object is constructed for the first instruction to the second, second instruction to the third etc.</remarks>
        public CompositeProjection(params string[] proj4projections)
            : this(BuildProjections(proj4projections))
        {}

        private static Projection[] BuildProjections(string[] proj4projections)
        {
            // N projection strings give N-1 chained projections, each from one string to the next;
            // fewer than two strings give an empty chain.
            var projections = new Projection[proj4projections.Length - 1];
            for (int index = 1; index < proj4projections.Length; index++)
            {
                projections[index-1] = new ManagedProj4Projection(proj4projections[index - 1], proj4projections[index]);
            }
            return projections;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeProjection" /> class.
        /// </summary>
        /// <param name="projections">A list of projections.  The last projection will be the external geography unit.</param>
        public CompositeProjection(params Projection[] projections)
        {
            // Raster reprojection is only offered when every projection in the chain supports it.
            CanConvertRasterToExternalProjection = projections.All(x => x.CanConvertRasterToExternalProjection);
            _projections = projections;
        }

        /// <summary>
        /// Indictaes whether the projection class can be reprojected.
        /// </summary>
        /// <value>Always returns true.</value>
        protected override bool CanReproject
        {
            get { return true; }
        }

        /// <summary>
        /// Clone this instance (deep)
        /// </summary>
        /// <returns>
        /// A cloned instance (deep)
        /// </returns>
        protected override Projection CloneDeepCore()
        {
            // Each inner projection is deep-cloned so the copy can be opened and closed separately
            // from this instance.
            var projections = new Projection[_projections.Length];
            for (int index = 0; index < _projections.Length; index++)
            {
                projections[index] = _projections[index].CloneDeep();
            }
            return new CompositeProjection(projections);
        }

        /// <summary>
        /// Closes the Projection resources
        /// </summary>
        protected override void CloseCore()
        {
            // All inner projections are closed before the base, the reverse of how they are used
            // in OpenCore.
            for (int index = 0; index < _projections.Length; index++)
            {
                _projections[index].Close();
            }
            base.CloseCore();
        }

        /// <summary>
        /// Converts an image with bounding box from a custom projection back to the projection specified by the ExternalProjectionString property.
        /// </summary>
        /// <param name="image">Projected image</param>
        /// <param name="imageExtent">Image extent</param>
        /// <returns>
        /// Returned back image and extent in a RasterBoundProjectingResult object.
        /// </returns>
        protected override RasterProjectionResult ConvertToExternalProjectionCore(GeoImage image, RectangleShape imageExtent)
        {
            RasterProjectionResult returnVal = null;
            for (int index = 0; index < _projections.Length; index++)
            {
                // Each step's output image and extent feed the next step; with an empty chain null
                // is returned.
                returnVal = _projections[index].ConvertToExternalProjection(image, imageExtent);
                image = returnVal.Image;
                imageExtent = returnVal.ImageExtent;
            }
            return returnVal;
        }

        /// <summary>
        /// Converts points from a custom projection back to the projection specified by the ExternalProjectionString property
        /// </summary>
        /// <param name="x">X-coordinate of the points</param>
        /// <param name="y">Y-coordinate of the points</param>
        /// <returns>
        /// Returned back converted points.
        /// </returns>
        protected override Vertex[] ConvertToExternalProjectionCore(double[] x, double[] y)
        {
            var returnVal = new Vertex[x.Length];
            for (int index = 0; index < x.Length; index++)
            {
                returnVal[index] = new Vertex(x[index], y[index]);
            }

            // Going to external applies the projections first to last, so points leave in the
            // system of the last projection.
            for (int projectionIndex = 0; projectionIndex < _projections.Length; projectionIndex++)
            {
                var currentProjection = _projections[projectionIndex];
                for (int index = 0; index < returnVal.Length; index++)
                {
                    var oldVertex = returnVal[index];
                    returnVal[index] = currentProjection.ConvertToExternalProjection(oldVertex.X, oldVertex.Y);
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Converts points from an external projection to a custom projection
        /// </summary>
        /// <param name="x">X-coordinate of the points</param>
        /// <param name="y">Y-coordinate of the points</param>
        /// <returns>
        /// Returned converted points
        /// </returns>
        protected override Vertex[] ConvertToInternalProjectionCore(double[] x, double[] y)
        {
            var returnVal = new Vertex[x.Length];
            for (int index = 0; index < x.Length; index++)
            {
                returnVal[index] = new Vertex(x[index], y[index]);
            }

            // Going to internal runs the chain in reverse, last to first, undoing the external
            // order.
            for (int projectionIndex = _projections.Length-1; projectionIndex >= 0; projectionIndex--)
            {
                var currentProjection = _projections[projectionIndex];
                for (int index = 0; index < x.Length; index++)
                {
                    var oldVertex = returnVal[index];
                    returnVal[index] = currentProjection.ConvertToInternalProjection(oldVertex.X, oldVertex.Y);
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Returns the geography unit of the external projection.
        /// </summary>
        /// <returns></returns>
        protected override GeographyUnit GetExternalGeographyUnitCore()
        {
            // External unit comes from the last projection and internal from the first; an empty
            // chain throws here.
            return _projections.Last().GetExternalGeographyUnit();
        }

        /// <summary>
        /// Returns the geography unit of the internal projection.
        /// </summary>
        /// <returns></returns>
        protected override GeographyUnit GetInternalGeographyUnitCore()
        {
            return _projections.First().GetInternalGeographyUnit();
        }

        /// <summary>
        /// Opens the Projection resources
        /// </summary>
        protected override void OpenCore()
        {
            // The inner projections are opened before the base, so they are ready when conversion
            // starts.
            for (int index = 0; index < _projections.Length; index++)
            {
                _projections[index].Open();
            }
            base.OpenCore();
        }
    }
}
