/*
 * Curve helpers: a length read that falls back to a given value on any error, and a builder for a
 * closed in-memory polyline from 2D points.
 */
using System;
using System.Collections.Generic;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace ZalnoNia
{
    public static partial class FunctionLibrary
    {
        public static double TryGetLength(this Curve curve, double defaultValue)
        {
            try
            {
                // Distance from the start parameter to the end parameter; Abs keeps the result
                // non-negative.
                return Math.Abs(curve.GetDistanceAtParameter(curve.EndParam) - curve.GetDistanceAtParameter(curve.StartParam));
            }
            catch (Exception)
            {
                return defaultValue;
            }

        }

        public static Polyline AddPline(List<Point2d> points)
        {
            // Vertices get zero bulge and width, Closed joins the last point back to the first,
            // and the result has no database until appended.
            Polyline pLine = new Polyline(points.Count + 1);
            for (int i = 0; i < points.Count; i++)
            {
                pLine.AddVertexAt(i, points[i], 0, 0, 0);
            }

            pLine.Closed = true;

            return pLine;
        }

    }
}
