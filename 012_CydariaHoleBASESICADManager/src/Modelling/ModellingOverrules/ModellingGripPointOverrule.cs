/*
 * Replaces the standard grips of the section-line polylines with constrained grip types and sends
 * grip drags to them. GetGripPoints lets the base overrule build the polyline's grips, fills in
 * the shared ModellingGripsData, then swaps every grip for an EndGrip, a vertex grip or a middle
 * grip. Each replacement gets an allowed X range worked out by GetMinMax from neighbouring
 * vertices. MoveGripPointsAt later hands each dragged grip back to its own Move. The constructor
 * attaches a ModellingLineOverruled extension to the Polyline class, and Clear detaches and
 * disposes it.
 */
namespace Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.Runtime;
    using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// ModellingGripPointOverrule.
    /// </summary>
    class ModellingGripPointOverrule : GripOverrule
    {
        /// <summary>
        /// The grip set data.
        /// </summary>
        private ModellingGripsData _gripSetData;

        /// <summary>
        /// The overruled.
        /// </summary>
        private ModellingLineOverruled _theOverruled;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModellingGripPointOverrule" /> class.
        /// </summary>
        internal ModellingGripPointOverrule()
        {
            // The extension object is kept in a field so Clear can detach and dispose the same
            // instance.
            _theOverruled = new ModellingLineOverruled();
            // The extension is attached to the whole Polyline class, not only to filtered ids; its
            // methods ignore grips that are not ModellingLineGripBase.
            RXClass.GetClass(typeof(Polyline)).AddX(RXClass.GetClass(typeof(ModellingLineOverruled)), _theOverruled);
        }

        /// <summary>
        /// Gets or sets the fixed points distance.
        /// </summary>
        /// <value>The fixed points distance.</value>
        public double FixedPointsDistance { get; set; }

        /// <summary>
        /// Gets or sets the grip set data.
        /// </summary>
        /// <value>The grip set data.</value>
        public ModellingGripsData GripSetData
        {
            // GetGripPoints reads this without a null check, so it must be set before grips are
            // requested.
            get { return _gripSetData; }
            set
            {
                // Refresh in ModellingGripsManager swaps in a new data object here, which drops
                // any lazily built point lists.
                _gripSetData = value;
            }
        }

        /// <summary>
        /// Gets the overruled.
        /// </summary>
        /// <value>The overruled.</value>
        public ModellingLineOverruled TheOverruled
        {
            get
            {
                return _theOverruled;
            }
        }

        /// <summary>
        /// Get GripPoints overrule
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="grips">The grips.</param>
        /// <param name="curViewUnitSize">Size of the current view unit.</param>
        /// <param name="gripSize">Size of the grip.</param>
        /// <param name="curViewDir">The current view dir.</param>
        /// <param name="bitFlags">The bit flags.</param>
        public override void GetGripPoints(Entity entity, GripDataCollection grips, double curViewUnitSize, int gripSize, Vector3d curViewDir, GetGripPointsFlags bitFlags)
        {
            // The base fills the collection first. The rest assumes a Polyline whose grips
            // alternate: vertex grips at even positions, segment midpoint grips at odd positions,
            // and the last vertex at the final position.
            base.GetGripPoints(entity, grips, curViewUnitSize, gripSize, curViewDir, bitFlags);
            Polyline line;
            line = entity as Polyline;
            // Stored on the shared data before the Initialise calls below, which are given the
            // line id.
            _gripSetData.StateLineId = line.Id;
            _gripSetData.FixedPointsDistance = FixedPointsDistance;

            // Built only when missing, so the lists persist across grip requests until the data
            // object is replaced.
            if (_gripSetData.VerticalPoints == null)
            {
                _gripSetData.InitialiseVerticalPoints(line.Id);
            }

            // Fixed and direction-change points are rebuilt together if either list is missing.
            if (_gripSetData.FixedPoints == null || _gripSetData.DirectionChangePoints == null)
            {
                _gripSetData.InitialiseFixedPoints(line.Id);
            }

            // Extents, unlike the point lists, are recomputed on every call.
            _gripSetData.InitialiseExtents();

            List<Point3d> verticalPoints = _gripSetData.VerticalPoints;

            double minX, maxX;

            // Find the end grip (first one)
            int gripLast = (grips.Count - 1);
            // Example: 3 vertices give 5 grips, so gripLast is 4 and index is 2, the last vertex.
            int index = (int)System.Math.Round((decimal)gripLast / 2);

            GetMinMax(line, index - 1, index, out minX, out maxX);

            // The last vertex may move from just right of the previous vertex up to the larger X
            // of the profile view extents.
            grips.Add(new EndGrip(index, grips[gripLast].GripPoint, minX, System.Math.Max(_gripSetData.ProfileViewExtents.MinPoint.X, _gripSetData.ProfileViewExtents.MaxPoint.X)));
            // Appending then removing the original keeps Count unchanged.
            grips.Remove(grips[gripLast]);

            // Each pass appends a replacement and removes the original at i. Positions 0..i
            // therefore still hold base grips, and grips.Last() is the replacement made for
            // position i+1.
            for (int i = grips.Count - 2; i > 0; i--)
            {
                if (i % 2 == 0)
                {
                    // Example: position 4 is vertex 2.
                    int gripIndex = (int)System.Math.Round((decimal)i / 2);

                    if (i == 0 || i == grips.Count - 1)
                    {
                        if (_gripSetData.FixedPoints.Contains(grips[i].GripPoint.X))
                        {
                            grips.Add(new FixedVertexGrip
                            {
                                GripPoint = grips[i].GripPoint,
                                Index = gripIndex,
                            });
                            grips.Remove(grips[i]);
                        }
                        else
                        {
                            grips.Add(new VerticalVertexGrip
                            {
                                GripPoint = grips[i].GripPoint,
                                Index = gripIndex,
                            });
                            grips.Remove(grips[i]);
                        }
                    }
                    else
                    {
                        // Order matters: direction-change X is checked first, then fixed X (both
                        // after rounding X to PRECISION), then an exact point match against the
                        // vertical points.
                        if (_gripSetData.DirectionChangePoints.Contains(System.Math.Round(grips[i].GripPoint.X, ModellingConstants.PRECISION)))
                        {
                            grips.Add(new VerticalVertexGrip
                            {
                                GripPoint = grips[i].GripPoint,
                                Index = gripIndex,
                            });
                            grips.Remove(grips[i]);
                        }
                        else if (_gripSetData.FixedPoints.Contains(System.Math.Round(grips[i].GripPoint.X, ModellingConstants.PRECISION)))
                        {
                            grips.Add(new FixedVertexGrip
                            {
                                GripPoint = grips[i].GripPoint,
                                Index = gripIndex,
                            });
                            grips.Remove(grips[i]);
                        }
                        else if (verticalPoints.Contains(grips[i].GripPoint))
                        {
                            grips.Add(new VerticalVertexGrip
                            {
                                GripPoint = grips[i].GripPoint,
                                Index = gripIndex,
                            });
                            grips.Remove(grips[i]);
                        }
                        else
                        {
                            // Example: neighbours at X 10 and 20 let this vertex move within
                            // 10.001..19.999.
                            GetMinMax(line, gripIndex - 1, gripIndex + 1, out minX, out maxX);

                            grips.Add(new VertexGrip(gripIndex, grips[i].GripPoint, minX, maxX));
                            grips.Remove(grips[i]);
                        }
                    }
                }
                else
                {
                    // The first midpoint lies on segment 0; its grip inserts a vertex at index 1,
                    // between vertices 0 and 1.
                    if (i == 1)
                    {
                        GetMinMax(line, 0, 1, out minX, out maxX);

                        grips.Add(new RestrictedMiddleGrip(1, grips[i].GripPoint, minX, maxX)
                        {
                            Segment = line.GetLineSegmentAt(0)
                        });
                    }
                    else if (i == grips.Count - 2)
                    {
                        // On the first loop pass, i equals Count-2, which is the last midpoint, on
                        // the final segment.
                        GetMinMax(line, line.NumberOfVertices - 2, line.NumberOfVertices - 1, out minX, out maxX);

                        grips.Add(new RestrictedMiddleGrip(line.NumberOfVertices - 1, grips[i].GripPoint, minX, maxX)
                        {
                            Segment = line.GetLineSegmentAt(line.NumberOfVertices - 2)
                        });
                    }
                    else
                    {
                        // This is the vertex after the midpoint. Example: i=3 gives 2, on segment
                        // 1 from vertex 1 to vertex 2.
                        int gripIndex = (int)System.Math.Ceiling((decimal)i / 2);

                        // grips.Last() is the replacement for the vertex above and grips[i-1] the
                        // base grip of the vertex below. If either is pinned, the new vertex stays
                        // within its own segment's X span.
                        if (grips.Last() is VerticalVertexGrip
                            || verticalPoints.Contains(grips[i - 1].GripPoint)
                            || grips.Last() is FixedVertexGrip
                            || _gripSetData.FixedPoints.Contains(System.Math.Round(grips[i - 1].GripPoint.X, ModellingConstants.PRECISION))
                            || grips.Last() is DirectionChangeVertexGrip
                            || _gripSetData.DirectionChangePoints.Contains(System.Math.Round(grips[i - 1].GripPoint.X, ModellingConstants.PRECISION)))
                        {
                            GetMinMax(line, gripIndex - 1, gripIndex, out minX, out maxX);

                            grips.Add(new RestrictedMiddleGrip(gripIndex, grips[i].GripPoint, minX, maxX)
                            {
                                Segment = line.GetLineSegmentAt(gripIndex - 1)
                            });
                        }
                        else
                        {
                            // Otherwise the range reaches one vertex further each way. Example:
                            // i=3 allows X between vertices 0 and 3.
                            GetMinMax(line, gripIndex - 2, gripIndex + 1, out minX, out maxX);

                            grips.Add(new MiddleGrip(gripIndex, grips[i].GripPoint, minX, maxX)
                            {
                                Segment = line.GetLineSegmentAt(gripIndex - 1)
                            });
                        }
                    }
                    // Shared by all three midpoint branches.
                    grips.Remove(grips[i]);
                }
            }

            // maxX here limits the first-vertex EndGrip to just left of vertex 1.
            GetMinMax(line, 0, 1, out minX, out maxX);

            // Find the second/last end grip
            grips.Add(new EndGrip(0, grips[0].GripPoint, System.Math.Min(_gripSetData.ProfileViewExtents.MinPoint.X, _gripSetData.ProfileViewExtents.MaxPoint.X), maxX));
            // After this, only replacement grips remain.
            grips.Remove(grips[0]);
        }

        /// <summary>
        /// Gets the minimum maximum.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <param name="minIndex">The minimum index.</param>
        /// <param name="maxIndex">The maximum index.</param>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        private void GetMinMax(Polyline line, int minIndex, int maxIndex, out double min, out double max)
        {
            // The 0.001 inset keeps a moved point strictly between the two vertices.
            min = line.GetPoint3dAt(minIndex).X + .001;
            max = line.GetPoint3dAt(maxIndex).X - .001;

            // Example: X 20 then 10 gives 20.001 and 9.999, swapped to 9.999..20.001.
            if (min > max)
            {
                // Something has gone wrong. Flip them
                double flipMin = min;
                min = max;
                max = flipMin;
            }
        }

        /// <summary>
        /// Move GripPoints overrule
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="grips">The grips.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="bitFlags">The bit flags.</param>
        public override void MoveGripPointsAt(Entity entity, GripDataCollection grips, Vector3d offset, MoveGripPointsFlags bitFlags)
        {
            // Each modelling grip applies its own X limits and mode.
            foreach (var grip in grips)
            {
                var modelingGrip = grip as ModellingLineGripBase;

                if (modelingGrip != null)
                {
                    modelingGrip.Move(entity, offset);
                }
                else
                {
                    // Any other grip makes the base handle the whole collection, once per such
                    // grip.
                    base.MoveGripPointsAt(entity, grips, offset, bitFlags);
                }
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // Detached first so the Polyline class no longer holds the object being disposed.
            RXClass.GetClass(typeof(Polyline)).DelX(RXClass.GetClass(typeof(ModellingLineOverruled)));
            _theOverruled.Dispose();
            _theOverruled = null;
        }
    }
}
