/*
 * Compares two points in plan, ignoring Z. They match when X and Y each differ by strictly less
 * than the given tolerance, or Tolerance.Global.EqualPoint when none is given. For example, with a
 * tolerance of 0.01, (1, 2, 5) and (1.005, 2, 0) match.
 */
using Autodesk.AutoCAD.Geometry;
using System;

namespace Cydaria.HoleBASESI_CAD.Manager.Extensions
{
    public static class Point3dExtension
    {
        public static bool EqualInPlan(this Point3d point1, Point3d point2)
        {
            bool result = false;

            if (Math.Abs(point1.X - point2.X) < Tolerance.Global.EqualPoint && Math.Abs(point1.Y - point2.Y) < Tolerance.Global.EqualPoint)
            {
                result = true;
            }

            return result;
        }

        public static bool EqualInPlan(this Point3d point1, Point3d point2, double tolerance)
        {
            bool result = false;

            if (Math.Abs(point1.X - point2.X) < tolerance && Math.Abs(point1.Y - point2.Y) < tolerance)
            {
                result = true;
            }

            return result;
        }
    }
}
