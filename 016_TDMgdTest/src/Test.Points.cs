/*
 * Checks the Point3d and Point2d value types: construction, coordinate access, equality,
 * arithmetic methods and operators, transforms and projections. Asserts check worked values that
 * chain from one step to the next. The 3D and 2D halves run the same sequence with different
 * numbers, and intermediate points such as htsPkt and sumPoint are reused across many asserts. A
 * final section calls nearly every method and operator on a point and discards or stores the
 * result elsewhere. After each call it compares that point with an identical reference point, so
 * any call that changed the point in place fails the assert naming that method.
 */
using System;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.Runtime;

namespace TD_MgdTest
{
    partial class Test : TestCore
  {
    void PointTest()
    {
            // Coordinates are read three ways (by property, by get_Coordinate index and through
            // ToArray), and all must give 1, 2, 3.
            var testObj = new Point3d(1, 2, 3);
            PrintAllProps(testObj, true);

            foreach (var coord in testObj.ToArray())
                WriteLine(coord);

            Assert(testObj.X == 1 && testObj.Y == 2 && testObj.Z == 3);

            Assert(testObj.get_Coordinate(0) == 1 && testObj.get_Coordinate(1) == 2 && testObj.get_Coordinate(2) == 3);

            // Building the point from a double array in X, Y, Z order yields the same point under
            // both == and IsEqualTo.
            Point3d PoToPr = new Point3d(new double[] { 1, 2, 3 });
            Assert(testObj == PoToPr);
            Assert(testObj.IsEqualTo(PoToPr));

            WriteLine("Point3d.Origin = {0}", Point3d.Origin);

            Assert(testObj.X == testObj.get_Coordinate(0) && testObj.Y == testObj.get_Coordinate(1) && testObj.Z == testObj.get_Coordinate(2));
                
            var VecForPO = new Vector3d(3, 2, 1);
            // Adding (3,2,1) to (1,2,3) gives (4,4,4), which tempPoint1 holds until it is scaled
            // below.
            var tempPoint1 = testObj.Add(VecForPO);
            WriteLine("Point3d = {0}", tempPoint1);
            WriteLine("Point3d.GetHashCode() = {0}", tempPoint1.GetHashCode());

            // This is the point in the plane through (0,0,4) with normal Z, at 2D coordinates
            // (2,3); the assert below, (1,1,1) = result − (1,2,3), pins it at (2,3,4).
            Point3d PoToPl = new Point3d(new Plane(new Point3d(0, 0, 4), new Vector3d(0, 0, 1)), new Point2d(2, 3));

            var DufPoint3d = PoToPl.Subtract(testObj.GetAsVector());
            var htsPkt = new Point3d(1, 1, 1);
            Assert(htsPkt == DufPoint3d);
            // (1,1,1) differs from (4,4,4).
            Assert(htsPkt != tempPoint1);

            // Operator + must match the Add method and give (4,4,4).
            var sumPoint = testObj + VecForPO;
            Assert(sumPoint == tempPoint1);

            // Dividing (4,4,4) by 4 gives (1,1,1), and multiplying by 4 restores (4,4,4).
            sumPoint = sumPoint.DivideBy(4.0);
            sumPoint = sumPoint.MultiplyBy(4.0);
            Assert(sumPoint == tempPoint1);

            // The compound operators repeat the round trip: /= gives (1,1,1), equal to htsPkt, and
            // *= restores (4,4,4).
            tempPoint1 /= 4.0;
            Assert(htsPkt == tempPoint1);
            tempPoint1 *= 4.0;
            Assert(sumPoint == tempPoint1);

            // With the scalar on the left, 4 × (1,1,1) = (4,4,4).
            tempPoint1 = 4.0 * htsPkt;
            Assert(sumPoint == tempPoint1);

            // From (1,1,1) to (4,4,4) the vector is (3,3,3), so its X is 3; the distance printed
            // next is 3√3, about 5.196.
            var VecForPO1 = htsPkt.GetVectorTo(sumPoint);
            Assert(VecForPO1.get_Coordinate(0) == 3);

            WriteLine("Point3d.DistanceTo() = {0}", htsPkt.DistanceTo(sumPoint));

            // Point minus point gives the vector (3,3,3); point minus that vector gives the point
            // (−2,−2,−2), which is checked through ToArray.
            var doGena = sumPoint - htsPkt;

            var voGena = htsPkt - doGena;
            var mason = voGena.ToArray();
            Assert(mason[0] == -2);
            Assert(mason[0] == mason[1]);

            // The rotated and scaled results are discarded, so htsPkt stays (1,1,1); that is what
            // lets the displacement below reach (2,3,4).
            htsPkt.RotateBy(1.0, doGena, voGena);

            htsPkt.ScaleBy(2.0, voGena);

            var degsd = Matrix3d.Displacement(new Vector3d(1, 2, 3));

            // Moving (1,1,1) by (1,2,3) gives (2,3,4), the same point as PoToPl, as the assert
            // checks; the matrix-times-point operator applies the same displacement into Pt3dRes1.
            var Pt3dRes = htsPkt.TransformBy(degsd);

            var Pt3dRes1 = degsd * htsPkt;
                Assert(PoToPl == Pt3dRes);
                // The arc is centred at (4,8,3) with normal Z and radius 5, and only its plane is
                // used; both are disposed at the end of the block.
                using (var cca = new CircularArc3d(new Point3d(4, 8, 3), new Vector3d(0, 0, 1), new Vector3d(1, 0, 0), 5, 0, 1))
                using (var pln = cca.GetPlane())
                {
                    var p3dPOn = new Point3d(pln, new Point2d(4, 8));
                    Pt3dRes1.Convert2d(pln);
                    var p3dMirrr = Pt3dRes1.Mirror(pln);
                    var p3dOrthpr = Pt3dRes1.OrthoProject(pln);
                    // Project moves the point onto the plane along doGena, (3,3,3), while
                    // OrthoProject moves it along the plane's normal.
                    var p3dProj = Pt3dRes1.Project(pln, doGena);

                    WriteLine("Point3d.Convert2d() = {0}, Point3d.Mirror() = {1}", p3dPOn, p3dMirrr);
                    WriteLine("Point3d.OrthoProject() = {0}, Point3d.Project() = {1}", p3dOrthpr, p3dProj);
                }
            // The 2D half repeats the sequence: (1,2) plus (2,1) gives (3,3), which tempPoint1p2d
            // holds.
            var testObjp2 = new Point2d(1, 2);
            PrintAllProps(testObjp2, true);

            foreach (var coord in testObjp2.ToArray())
                WriteLine(coord);

            Assert(testObjp2.X == 1 && testObjp2.Y == 2);

            Point2d PoToPr2d = new Point2d(new double[] { 1, 2 });
            Assert(testObjp2 == PoToPr2d);
            Assert(testObjp2.IsEqualTo(PoToPr2d));

            WriteLine("Point2d.Origin = {0}", Point2d.Origin);

            Assert(testObjp2.X == testObjp2.get_Coordinate(0) && testObjp2.Y == testObjp2.get_Coordinate(1));

            var VecForPO2d = new Vector2d(2, 1);
            var tempPoint1p2d = testObjp2.Add(VecForPO2d);
            WriteLine("Point2d = {0}", tempPoint1p2d);
            WriteLine("Point2d.GetHashCode() = {0}", tempPoint1p2d.GetHashCode());

            // (2,3) minus the vector (1,2) gives (1,1), which is checked against htsPkt2d next.
            Point2d PoToPl2d = new Point2d(2, 3);

            var DufPoint2d = PoToPl2d.Subtract(testObjp2.GetAsVector());
            var htsPkt2d = new Point2d(1, 1);
            Assert(htsPkt2d == DufPoint2d);
            Assert(htsPkt2d != tempPoint1p2d);

            var sumPoint2d = testObjp2 + VecForPO2d;
            Assert(sumPoint2d == tempPoint1p2d);

            // Here the factor is 3: (3,3) / 3 = (1,1), and multiplying by 3 gives back (3,3).
            sumPoint2d = sumPoint2d.DivideBy(3.0);
            sumPoint2d = sumPoint2d.MultiplyBy(3.0);
            Assert(sumPoint2d == tempPoint1p2d);

            tempPoint1p2d /= 3.0;
            Assert(htsPkt2d == tempPoint1p2d);
            tempPoint1p2d *= 3.0;
            Assert(sumPoint2d == tempPoint1p2d);

            tempPoint1p2d = 3.0 * htsPkt2d;
            Assert(sumPoint2d == tempPoint1p2d);

            // From (1,1) to (3,3) the vector is (2,2); the distance printed next is 2√2, about
            // 2.828.
            Vector2d VecForPO2d1 = htsPkt2d.GetVectorTo(sumPoint2d);
            Assert(VecForPO2d1.get_Coordinate(0) == 2);

            WriteLine("Point2d.DistanceTo() = {0}", htsPkt2d.GetDistanceTo(sumPoint2d));

            // (3,3) − (1,1) is the vector (2,2), and (1,1) minus that vector is the point (−1,−1).
            var doGena2d = sumPoint2d - htsPkt2d;

            var voGena2d = htsPkt2d - doGena2d;
            var mason2d = voGena2d.ToArray();
            Assert(mason2d[0] == -1);
            Assert(mason2d[0] == mason2d[1]);

            // The results are discarded again, so htsPkt2d stays (1,1), and the displacement by
            // (1,2) gives (2,3), equal to PoToPl2d.
            htsPkt2d.RotateBy(1.0, voGena2d);

            htsPkt2d.ScaleBy(2.0, voGena2d);

            var Ms2d = Matrix2d.Displacement(new Vector2d(1, 2));

            var Pt2dRes1 = htsPkt2d.TransformBy(Ms2d);

            var Pt2dRes2 = Ms2d * htsPkt2d;
            Assert(PoToPl2d == Pt2dRes1);

            // Mirrors in the line through (0,0) and (5,0); the result is not used.
            using (var ln = new Line2d(new Point2d(0, 0), new Point2d(5, 0))) 
          Pt2dRes2.Mirror(ln);

            // From here on, each call's result is thrown away or stored elsewhere, and modifP3d is
            // compared with sourceP3d after every call; the second Assert argument names the call
            // being checked.
            var sourceP3d = new Point3d(1, 1, 1);

            var modifP3d = new Point3d(1, 1, 1); 
            var errMsg3 = "point 3d which should not be modified was modified by method ";

            modifP3d.Add(new Vector3d(1, 1, 1));
            Assert(sourceP3d == modifP3d, errMsg3 + "Add");
            modifP3d.Convert2d(new Plane(new Point3d(0, 0, 4), new Vector3d(0, 0, 1)));
            Assert(sourceP3d == modifP3d, errMsg3 + "Convert2d");
            modifP3d.DistanceTo(new Point3d(0, 0, 0));
            Assert(sourceP3d == modifP3d, errMsg3 + "DistanceTo");
            // If DivideBy(0.5) changed the point in place, it would become (2,2,2) and fail the
            // assert.
            modifP3d.DivideBy(0.5);
            Assert(sourceP3d == modifP3d, errMsg3 + "DivideBy");
            modifP3d.Equals(new Point3d(1, 1, 1));
            Assert(sourceP3d == modifP3d, errMsg3 + "Equals");
            modifP3d.Equals(new Point3d(1, 1, 1));
            Assert(sourceP3d == modifP3d, errMsg3 + "Equals");
            var vectRes = modifP3d.GetAsVector();
            vectRes = vectRes.Subtract(new Vector3d(1, 2, 3));
            Assert(sourceP3d == modifP3d, errMsg3 + "GetAsVector");
            modifP3d.GetHashCode();
            Assert(sourceP3d == modifP3d, errMsg3 + "GetHashCode");
            vectRes = modifP3d.GetVectorTo(new Point3d(0, 0, 0));
            Assert(sourceP3d == modifP3d, errMsg3 + "GetVectorTo");
            modifP3d.IsEqualTo(new Point3d(1, 1, 1));
            Assert(sourceP3d == modifP3d, errMsg3 + "IsEqualTo");
            modifP3d.IsEqualTo(new Point3d(1, 1, 1), new Tolerance(1, 1));
            Assert(sourceP3d == modifP3d, errMsg3 + "IsEqualTo");
            modifP3d.Mirror(new Plane(new Point3d(0, 0, 4), new Vector3d(0, 0, 1)));
            Assert(sourceP3d == modifP3d, errMsg3 + "Mirror");
            modifP3d.MultiplyBy(5.0);
            Assert(sourceP3d == modifP3d, errMsg3 + "MultiplyBy");
            var _ResP3d = modifP3d + new Vector3d(1, 1, 1);
            Assert(sourceP3d == modifP3d, errMsg3 + "operator +");
            _ResP3d = modifP3d / 0.5;
            Assert(sourceP3d == modifP3d, errMsg3 + "operator /");
            // The 16 values fill a 4×4 matrix; only the product is stored, and the point operand
            // must come out unchanged.
            _ResP3d = new Matrix3d(new double[]{ 1, 2, 3, 4,
5, 6, 7, 8,
9, 10, 11, 12,
13, 14, 15, 16 })* modifP3d;
            Assert(sourceP3d == modifP3d, errMsg3 + "operator *");
            _ResP3d = modifP3d * 5.0;
            Assert(sourceP3d == modifP3d, errMsg3 + "operator *");
            _ResP3d = 5.0 * modifP3d;
            Assert(sourceP3d == modifP3d, errMsg3 + "operator *");
            vectRes = modifP3d - new Point3d(1, 1, 1);
            Assert(sourceP3d == modifP3d, errMsg3 + "operator -");
            modifP3d.OrthoProject(new Plane(new Point3d(0, 0, 4), new Vector3d(0, 0, 1)));
            Assert(sourceP3d == modifP3d, errMsg3 + "OrthoProject");
            modifP3d.Project(new Plane(new Point3d(0, 0, 4), new Vector3d(0, 0, 1)), new Vector3d(1, 1, 1));
            Assert(sourceP3d == modifP3d, errMsg3 + "Project");
            modifP3d.RotateBy(45.0, new Vector3d(1, 1, 1), new Point3d(0, 0, 0));
            Assert(sourceP3d == modifP3d, errMsg3 + "RotateBy");
            modifP3d.ScaleBy(5.0, new Point3d(0, 0, 0));
            Assert(sourceP3d == modifP3d, errMsg3 + "ScaleBy");
            modifP3d.get_Coordinate(0);
            Assert(sourceP3d == modifP3d, errMsg3 + "Coordinate");
            modifP3d.Subtract(new Vector3d(1, 1, 1));
            Assert(sourceP3d == modifP3d, errMsg3 + "Subtract");
            // Writing 5 into the array from ToArray must not reach the point; the assert passes
            // only if that array is separate from the point's own coordinates.
            modifP3d.ToArray()[1] = 5;
            Assert(sourceP3d == modifP3d, errMsg3 + "ToArray");
            // The same 4×4 values as the operator test above are now used through TransformBy,
            // whose result is discarded.
            modifP3d.TransformBy(new Matrix3d(new double[]{ 1, 2, 3, 4,
5, 6, 7, 8,
9, 10, 11, 12,
13, 14, 15, 16 }));
            Assert(sourceP3d == modifP3d, errMsg3 + "TransformBy");
            var _ResD = modifP3d.X;
            Assert(sourceP3d == modifP3d, errMsg3 + "X");
            _ResD = modifP3d.Y;
            Assert(sourceP3d == modifP3d, errMsg3 + "Y");
            _ResD = modifP3d.Z;
            Assert(sourceP3d == modifP3d, errMsg3 + "Z");

            // The same checks run for Point2d, with a 3×3 matrix built from 9 values and both the
            // point-minus-point and point-minus-vector operators.
            var sourceP2d = new Point2d(1, 1);
            var modifP2d = new Point2d(1, 1);
            var errMsg2d = "point 2d which should not be modified was modified by method ";
            modifP2d.Add(new Vector2d(1, 1));
            Assert(sourceP2d == modifP2d, errMsg2d + "Add");
            modifP2d.DivideBy(0.5);
            Assert(sourceP2d == modifP2d, errMsg2d + "DivideBy");
            modifP2d.Equals(new Point2d(1, 2));
            Assert(sourceP2d == modifP2d, errMsg2d + "Equals");
            modifP2d.GetAsVector();
            Assert(sourceP2d == modifP2d, errMsg2d + "GetAsVector");
            modifP2d.GetDistanceTo(new Point2d(0, 0));
            Assert(sourceP2d == modifP2d, errMsg2d + "GetDistanceTo");
            modifP2d.GetHashCode();
            Assert(sourceP2d == modifP2d, errMsg2d + "GetHashCode");
            modifP2d.GetVectorTo(new Point2d(0, 0));
            Assert(sourceP2d == modifP2d, errMsg2d + "GetVectorTo");
            modifP2d.IsEqualTo(new Point2d(0, 0));
            Assert(sourceP2d == modifP2d, errMsg2d + "IsEqualTo");
            modifP2d.IsEqualTo(new Point2d(0, 0), new Tolerance(1, 1));
            Assert(sourceP2d == modifP2d, errMsg2d + "IsEqualTo");
            modifP2d.Mirror(new Line2d(new Point2d(2, 0), new Point2d(0, 2)));
            Assert(sourceP2d == modifP2d, errMsg2d + "Mirror");
            modifP2d.MultiplyBy(5.0);
            Assert(sourceP2d == modifP2d, errMsg2d + "MultiplyBy");
            var _ResP2d = modifP2d + new Vector2d(1, 1);
            Assert(sourceP2d == modifP2d, errMsg2d + "operator +");
            _ResP2d = modifP2d / 0.5;
            Assert(sourceP2d == modifP2d, errMsg2d + "operator /");
            _ResP2d = new Matrix2d(new double[]{ 1, 2, 3, 4,
5, 6, 7, 8,
9 })* modifP2d;
            Assert(sourceP2d == modifP2d, errMsg2d + "operator *");
            _ResP2d = modifP2d * 5.0;
            Assert(sourceP2d == modifP2d, errMsg2d + "operator *");
            _ResP2d = 5.0 * modifP2d;
            Assert(sourceP2d == modifP2d, errMsg2d + "operator *");
            _ = modifP2d - new Point2d(0, 0);
            Assert(sourceP2d == modifP2d, errMsg2d + "operator -");
            _ResP2d = modifP2d - new Vector2d(0, 0);
            Assert(sourceP2d == modifP2d, errMsg2d + "operator -");
            modifP2d.RotateBy(45.0, new Point2d(0, 0));
            Assert(sourceP2d == modifP2d, errMsg2d + "RotateBy");
            modifP2d.ScaleBy(5.0, new Point2d(0, 0));
            Assert(sourceP2d == modifP2d, errMsg2d + "ScaleBy");
            modifP2d.Subtract(new Vector2d(1, 1));
            Assert(sourceP2d == modifP2d, errMsg2d + "Subtract");
            // As in 3D, writing into the ToArray result must leave modifP2d unchanged.
            modifP2d.ToArray()[1] = 5;
            Assert(sourceP2d == modifP2d, errMsg2d + "ToArray");
            modifP2d.get_Coordinate(0);
            Assert(sourceP2d == modifP2d, errMsg2d + "Coordinate");
            modifP2d.TransformBy(new Matrix2d(new double[]{ 1, 2, 3, 4,
5, 6, 7, 8,
9 }));
            Assert(sourceP2d == modifP2d, errMsg2d + "TransformBy");
            _ResD = modifP2d.X;
            Assert(sourceP2d == modifP2d, errMsg2d + "X");
            _ResD = modifP2d.Y;
            Assert(sourceP2d == modifP2d, errMsg2d + "Y");
        }
  }
}
