/*
 * Converts between Point3dCollection and List of Point3d and tests points for membership. A
 * membership test is either exact or done in plan within a tolerance that ignores Z. Distinct
 * builds on ToList and keeps the first occurrence of each point.
 */
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.Extensions
{
    public static class Point3dCollectionExtension
    {
        public static List<Point3d> ToList(this Point3dCollection collection)
        {
            List<Point3d> result = new List<Point3d>();

            foreach (Point3d point in collection)
            {
                result.Add(point);
            }

            return result;
        }

        /// <summary>
        /// The receiver is not read; it only hooks the method onto the type, and the result is
        /// always a new collection built from list.
        /// </summary>
        public static Point3dCollection FromList(this Point3dCollection collection, List<Point3d> list)
        {
            Point3dCollection result = new Point3dCollection();

            foreach (Point3d point in list)
            {
                result.Add(point);
            }

            return result;
        }

        /// <summary>
        /// Returns a List distinct Point3d
        /// A point equal to any earlier point in the collection is removed
        /// </summary>
        /// <param name="collection"></param>
        public static List<Point3d> Distinct(this Point3dCollection collection)
        {
            List<Point3d> result = new List<Point3d>(collection.ToList());

            if (result.Count > 1)
            {
                // Walks backward so that RemoveAt(i) drops the later copy without shifting the
                // indexes still to visit. For example, A, B, A: at i = 2 it matches j = 0 and is
                // removed, leaving A, B.
                for (int i = result.Count - 1; i >= 0; i--)
                {
                    //Remove overlapping points since they do not provide any value to drawing
                    if (result.Count > 1)
                    {
                        for (int j = i - 1; j >= 0; j--)
                        {
                            if (result[i].Equals(result[j]))
                            {
                                result.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Stops at the first match; an empty collection gives false.
        /// </summary>
        public static bool ContainsEquals(this Point3dCollection collection, Point3d point)
        {
            bool result = false;

            foreach (Point3d item in collection)
            {
                if (item.Equals(point))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Z is ignored; X and Y must each differ by strictly less than tolerance.
        /// </summary>
        public static bool ContainsEqualsInPlan(this Point3dCollection collection, Point3d point, double tolerance)
        {
            bool result = false;

            foreach (Point3d item in collection)
            {
                if (item.EqualInPlan(point, tolerance))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }
    }
}
