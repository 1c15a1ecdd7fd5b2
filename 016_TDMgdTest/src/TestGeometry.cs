/*
 * Exercises the Teigha geometry classes by building curves and intervals, printing intermediate
 * values and asserting the results the library is expected to give. Each test method builds its
 * own objects, so the methods share no state and need no call order. The polyline test covers
 * closure with and without a tolerance, fit-point access and replacement, parameter range, area
 * and tolerant equality. The interval test checks IsPeriodicallyOn over several periods and sample
 * values, and the segment test checks when Overlap returns null.
 */
using Teigha.Geometry;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;

namespace TD_MgdTest
{
    class TestGeometry : TestCore
    {
        private void PolylineCurve2d_Test()
        {
            PolylineCurve2d pline2d = new PolylineCurve2d();

            // A polyline built with no points is expected to report itself closed, with start and
            // end parameters both 0.
            Assert( pline2d.IsClosed() );

            double dStartParam = pline2d.StartParameter;
            double dEndParam = pline2d.EndParameter;

            Assert( dStartParam == 0.0 );
            Assert( dEndParam == 0.0 );

            Point2d pt1 = new Point2d( 0.0, 0.0 );
            Point2d pt2 = new Point2d( 20.0, 20.0 );

            PolylineCurve2d pline2d_2 = new PolylineCurve2d( new Point2dCollection( new Point2d[] { pt1 } ) );

            Assert( pline2d.IsClosed() );

            Point2d pt3 = new Point2d( 20.0, 0.0 );

            Point2dCollection ptColl_1 = new Point2dCollection( new Point2d[] { pt1, pt3, pt2 } );

            PolylineCurve2d pline2d_1 = new PolylineCurve2d( ptColl_1 );

            // The three points (0,0), (20,0), (20,20) end away from where they start, so this
            // curve is open.
            Assert( !pline2d_1.IsClosed() );

            int nPts = pline2d_1.NumberOfFitPoints;

            for( int i = 0; i < nPts; i++ )
            {
                WriteLine( "pline2d.FitPointAt({0}) = {1}", i, pline2d_1.FitPointAt( i ) );
            }

            // Fit points are indexed in collection order, so index 1 is pt3, the middle point.
            Assert( pt3 == pline2d_1.FitPointAt( 1 ) );

            WriteLine( "pline2d.IsClosed() = {0}", pline2d_1.IsClosed() );

            Point2d pt4 = new Point2d( 0.0, 20.0 );

            // Replacing the middle point gives (0,0) -> (0,20) -> (20,20), still two segments of
            // length 20 each.
            pline2d_1.SetFitPointAt( 1, pt4 );

            Assert( pt4 == pline2d_1.FitPointAt( 1 ) );

            WriteLine( "pline2d.FitPointAt({0}) = {1}", 1, pline2d_1.FitPointAt( 1 ) );

            dStartParam = pline2d_1.StartParameter;
            dEndParam = pline2d_1.EndParameter;
            WriteLine( "pline2d.StartParameter = {0}", dStartParam );
            WriteLine( "pline2d.EndParameter = {0}", dEndParam );

            Assert( dStartParam == pline2d_1.GetParameterOf( pt1 ) );
            Assert( pline2d_1.HasStartPoint );
            Assert( pline2d_1.HasEndPoint );

            Assert( 0.0 == dStartParam );
            // The end parameter 40 equals the summed segment lengths 20 + 20, not the last vertex
            // index 2.
            Assert( 40.0 == dEndParam );

            Assert( pt2 == pline2d_1.EvaluatePoint( dEndParam ) );

            Assert( pt1 == pline2d_1.StartPoint );
            Assert( pt2 == pline2d_1.EndPoint );

            // The two appended points give (0,20) and then (0,0.0001), which ends 0.0001 from the
            // start point.
            ptColl_1.Add( new Point2d ( 0.0, 20.0 ) );
            ptColl_1.Add( new Point2d ( 0.0, 0.0001 ) );

            PolylineCurve2d pline2d_3 = new PolylineCurve2d( ptColl_1 );

            // A gap of 0.0001 is too large for the default tolerance, but within the 0.001
            // tolerance checked below.
            Assert( !pline2d_3.IsClosed() );

            nPts = pline2d_3.NumberOfFitPoints;

            for( int i = 0; i < nPts; i++ )
            {
                WriteLine( "pline2d.FitPointAt({0}) = {1}", i, pline2d_3.FitPointAt( i ) );
            }

            Tolerance tol = new Tolerance( 0.001, 0.001 );

            Assert( pline2d_3.IsClosed( tol ) );

            // The gap from the new last point (0,1e-11) to the start point is small enough that
            // plain IsClosed() is expected to report true.
            ptColl_1.Add( new Point2d( 0.0, 1e-11 ) );

            PolylineCurve2d pline2d_4 = new PolylineCurve2d( ptColl_1 );

            Assert( pline2d_4.HasStartPoint );
            Assert( pline2d_4.HasEndPoint );
            Assert( pline2d_4.IsClosed() );

            Interval interval = pline2d_4.GetInterval();

            WriteLine( "interval.LowerBound = {0} interval.UpperBound = {1}", interval.LowerBound, interval.UpperBound );

            // The points trace close to a 20 by 20 square, so the area over the whole parameter
            // interval should be about 400.
            double dArea = pline2d_4.GetArea( interval.LowerBound, interval.UpperBound );

            WriteLine( "pline2d.GetArea({0}, {1}) = {2}", interval.LowerBound, interval.UpperBound, dArea );

            Assert( dArea > 399.99 );

            // Apart from the last y value, all three polylines are the same: 10.00000000001, 10.0
            // and 10.0001.
            PolylineCurve2d poly1 = new PolylineCurve2d ( new Point2dCollection( new Point2d[] { pt1, pt3, pt2, 
                                                                                             new Point2d( 0.0, 10.00000000001 ) } ) );
            PolylineCurve2d poly2 = new PolylineCurve2d ( new Point2dCollection( new Point2d[] { pt1, pt3, pt2,
                                                                                             new Point2d( 0.0, 10.0 ) } ) );
            PolylineCurve2d poly3 = new PolylineCurve2d ( new Point2dCollection( new Point2d[] { pt1, pt3, pt2,
                                                                                             new Point2d( 0.0, 10.0001 ) } ) );


            // A difference of 1e-11 passes the default equality check; the 1e-4 difference of
            // poly3 needs the looser tol.
            Assert( poly1.IsEqualTo( poly2 ) );
            Assert( poly1.IsEqualTo( poly3, tol ) );
        }

        private void Interval_Periodical_Test()
        {
            // This interval is built from a tolerance alone. The asserts expect it to accept 3.3
            // and hand it back unchanged.
            Interval interval1 = new Interval( 1e-12 );

            double retValue = 3.3;

            bool periodical = interval1.IsPeriodicallyOn( 4.0, out retValue );
            WriteLine( "IsPeriodicallyOn - {0} retValue {1}", periodical, retValue );
            Assert( periodical );
            // Results are compared within a 1e-10 window because shifted values such as 3.3 - 4.0
            // carry floating-point rounding.
            Assert( ( retValue + 1E-10 > 3.3 ) && ( retValue - 1E-10 < 3.3 ) );

            Interval interval2 = new Interval( 1.0, 3.0, 1e-12 );

            retValue = 3.3;

            periodical = interval2.IsPeriodicallyOn( 4.0, out retValue );
            WriteLine( "IsPeriodicallyOn - {0} retValue {1}", periodical, retValue );
            Assert( !periodical );
            // For [1,3] with period 4, the expected value is 3.3 - 4 = -0.7, which lies outside
            // the interval, so false.
            Assert( ( retValue + 1E-10 > -0.7 ) && ( retValue - 1E-10 < -0.7 ) );

            retValue = 3.1;

            periodical = interval2.IsPeriodicallyOn( 2.2, out retValue );
            WriteLine( "IsPeriodicallyOn - {0} retValue {1}", periodical, retValue );
            Assert( !periodical );
            // With period 2.2, 3.1 is expected to shift down once to 0.9, which is below 1, so
            // false.
            Assert( ( retValue + 1E-10 > 0.9 ) && ( retValue - 1E-10 < 0.9 ) );

            retValue = 0.8;

            periodical = interval2.IsPeriodicallyOn( 2.2, out retValue );
            WriteLine( "IsPeriodicallyOn - {0} retValue {1}", periodical, retValue );
            Assert( periodical );
            // 0.8 + 2.2 = 3.0 lands exactly on the upper bound and counts as inside.
            Assert( ( retValue + 1E-10 > 3.0 ) && ( retValue - 1E-10 < 3.0 ) );


            retValue = 1.1;

            periodical = interval2.IsPeriodicallyOn( 2.2, out retValue );
            WriteLine( "IsPeriodicallyOn - {0} retValue {1}", periodical, retValue );
            Assert( periodical );
            // 1.1 already lies inside [1,3], so it is expected back unchanged.
            Assert( ( retValue + 1E-10 > 1.1 ) && ( retValue - 1E-10 < 1.1 ) );


            retValue = 0.9;

            periodical = interval2.IsPeriodicallyOn( 2.0, out retValue );
            WriteLine( "IsPeriodicallyOn - {0} retValue {1}", periodical, retValue );
            Assert( periodical );
            // 0.9 + 2.0 = 2.9 falls inside [1,3].
            Assert( ( retValue + 1E-10 > 2.9 ) && ( retValue - 1E-10 < 2.9 ) );


            Interval interval3 = new Interval( 1.0, 10.0, 1e-12 );

            retValue = 0.9;
            periodical = interval3.IsPeriodicallyOn( 2.0, out retValue );
            WriteLine( "IsPeriodicallyOn - {0} retValue {1}", periodical, retValue );
            Assert( periodical );
            // On [1,10] with period 2, 0.9 is expected to become 2.9, the first shifted value
            // inside the range.
            Assert( ( retValue + 1E-10 > 2.9 ) && ( retValue - 1E-10 < 2.9 ) );

            retValue = 0.9;
            periodical = interval3.IsPeriodicallyOn( 10.0, out retValue );
            WriteLine( "IsPeriodicallyOn - {0} retValue {1}", periodical, retValue );
            Assert( !periodical );
            // With period 10, 0.9 is expected to become 10.9, just above the upper bound, so
            // false.
            Assert( ( retValue + 1E-10 > 10.9 ) && ( retValue - 1E-10 < 10.9 ) );

            retValue = -9.9;
            periodical = interval3.IsPeriodicallyOn( 10.0, out retValue );
            WriteLine( "IsPeriodicallyOn - {0} retValue {1}", periodical, retValue );
            Assert( !periodical );
            // -9.9 is expected to come back as 10.1 (-9.9 + 20); both 0.1 and 10.1 lie outside
            // [1,10].
            Assert( ( retValue + 1E-10 > 10.1 ) && ( retValue - 1E-10 < 10.1 ) );

            retValue = 10.9;
            periodical = interval3.IsPeriodicallyOn( 10.0, out retValue );
            WriteLine( "IsPeriodicallyOn - {0} retValue {1}", periodical, retValue );
            Assert( !periodical );
            Assert( ( retValue + 1E-10 > 0.9 ) && ( retValue - 1E-10 < 0.9 ) );

            retValue = 30.9;
            periodical = interval3.IsPeriodicallyOn( 10.0, out retValue );
            WriteLine( "IsPeriodicallyOn - {0} retValue {1}", periodical, retValue );
            Assert( !periodical );
            // 30.9 is expected to reduce by three periods to 0.9, which is still below 1, so
            // false.
            Assert( ( retValue + 1E-10 > 0.9 ) && ( retValue - 1E-10 < 0.9 ) );
        }

        public void LineSegment3dOverlapCheck_Test()
        {
            LineSegment3d line1 = new LineSegment3d( new Point3d ( 0.0, 0.0, 0.0), new Point3d( 10.0, 0.0, 0.0 ) );
            LineSegment3d line2 = new LineSegment3d( new Point3d( 0.0, 0.0, 0.0), new Point3d( 15.0, 0.0, 0.0) );

            LinearEntity3d overlap = line1.Overlap( line2 );
            // These segments are collinear and share their start, so they overlap on [0,10] along
            // x and a result is returned.
            Assert( overlap != null );
            
            LineSegment3d line3 = new LineSegment3d( new Point3d( 0.0, 0.0, 0.0), new Point3d( 10.0, 0.0, 0.0) );
            LineSegment3d line4 = new LineSegment3d( new Point3d(0.0, 5.0, 0.0), new Point3d(10.0, 5.0, 0.0) );

            overlap = line3.Overlap( line4 );
            // Parallel segments 5 units apart share no points, so no overlap is expected.
            Assert( overlap == null );

            LineSegment3d line5 = new LineSegment3d( new Point3d( 0.0, 0.0, 0.0), new Point3d( 10.0, 0.0, 0.0) );
            LineSegment3d line6 = new LineSegment3d( new Point3d(0.0, 0.0, 0.0), new Point3d(0.0, 10.0, 0.0) );

            overlap = line5.Overlap( line6 );
            // Perpendicular segments touch only at the origin; a single shared point does not
            // count as an overlap.
            Assert( overlap == null );
        }

    }
}
