/*
 * Exercises the Teigha geometry value types Vector3d, Vector2d, Scale3d, Scale2d and Extents3d
 * using the Assert and WriteLine helpers. VectorTest first builds vectors and checks constructors,
 * equality, arithmetic operators and geometric methods against hand-traced results, printing the
 * values it does not assert. It then calls almost every non-mutating member on a vector and
 * compares that vector with an identical copy, so any member that changes its receiver fails with
 * a message naming it. ScaleAndExtents_Test does the same receiver check for scales, then checks
 * the mutating Extents3d members against expected corner points.
 */
using System;
using System.IO;
using System.Collections;
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;
using Teigha.GraphicsInterface;
using System.Collections.Generic;
using Napi = Teigha.DatabaseServices;             //shortcuts
using Ge = Teigha.Geometry;
using Exception = Teigha.Runtime.Exception;

#pragma warning disable CA1416 // This call site is reachable on all platforms. UnitOfMeasure.Inch is unsupported on: 'maccatalyst', 'ios', 'android'
#pragma warning disable CA2000 // Dispose objects before losing scope
#pragma warning disable CS0219 // The variable 'OdType' is assigned but its value is never used

namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    private void VectorTest()
    {
      // The coordinates are small integers that doubles represent exactly, so exact == comparisons
      // on components hold here.
      Vector3d v1 = new Vector3d(1.0, 2.0, 3.0);
      Assert((v1.X == 1.0) && (v1.Y == 2.0) && (v1.Z == 3.0));

      // The array constructor must give the same vector as the component constructor, under both
      // == and IsEqualTo.
      Vector3d v1_2 = new Vector3d(new double[] { 1.0, 2.0, 3.0 });
      Assert(v1 == v1_2);
      Assert(v1.IsEqualTo(v1_2));

      Vector3d v2 = new Vector3d(2.0, 3.0, 4.0);
      Vector3d v3 = new Vector3d(2.0, 0.0, 0.0);
      // (2,3,4) - (1,2,3) = (1,1,1), which is compared with v5 further down.
      Vector3d v4 = v2.Subtract(v1);
      // v3 is compared with itself, so both checks must be true for this nonzero vector.
      Assert(v3.IsParallelTo(v3));
      Assert(v3.IsCodirectionalTo(v3));

      Vector3d v5 = new Vector3d(1.0, 1.0, 1.0);
      Assert(v4 == v5);
      WriteLine("Vector3d = {0}", v2.ToString());
      WriteLine("Vector3d.GetHashCode() = {0}", v2.GetHashCode());

      // Each parameterless overload is compared with the same call given Tolerance.Global, and
      // only the agreement of the two results is asserted.
      Assert(v5.GetNormal() == v5.GetNormal(Tolerance.Global));
      Assert(v2 != v2.Negate());
      WriteLine("Vector3d.LargestElement = {0}", v2.LargestElement);
      WriteLine("Vector3d.Length = {0}", v2.Length);
      WriteLine("Vector3d.LengthSqrd = {0}", v2.LengthSqrd);
      WriteLine("Vector3d = {0},{1},{2}", v2[0], v2[1], v2[2]);

      Assert(v2.IsUnitLength() == v2.IsUnitLength(Tolerance.Global));
      Assert(v2.IsZeroLength() == v2.IsZeroLength(Tolerance.Global));
      // Only the agreement of the two IsPerpendicularTo overloads is asserted, not whether v6 is
      // actually perpendicular to v2.
      Vector3d v6 = v2.GetPerpendicularVector();
      Assert(v2.IsPerpendicularTo(v6) == v2.IsPerpendicularTo(v6, Tolerance.Global));

      Vector3d v_x = Vector3d.XAxis;
      Vector3d v_y = Vector3d.YAxis;
      Vector3d v_z = Vector3d.ZAxis;

      // Trace: X+Y+Z = (1,1,1), times 3 = (3,3,3), divided by 3 = (1,1,1), 3 times that = (3,3,3),
      // minus (2,2,2) = (1,1,1), which equals v5.
      Vector3d v7 = v_x + v_y + v_z;      // operator +
      v7 *= 3.0;                          // operator *=
      v7 /= 3.0;                          // operator /=
      v7 = 3.0 * v7;
      v7 -= new Vector3d(2.0, 2.0, 2.0);  // operator -=
      Assert(v7 == v5);

      // Multiplying and then dividing by 2 is exact in floating point, so the exact equality with
      // v5 still holds.
      v7 = v7.MultiplyBy(2.0);
      v7 = v7.DivideBy(2.0);
      Assert(v7 == v5);
      // (1,1,1) + (1,1,1) = (2,2,2), then adding -v5 gives (1,1,1), so the array checks below see
      // equal X and Y and a Z of 1.
      v7 = v7.Add(v7);
      v7 = v7.Add(-v5);

      double[] asArray = v7.ToArray();
      Assert(asArray[0] == asArray[1]);
      Assert(asArray[2] == 1.0);

      WriteLine("Vector3d.DotProduct = {0}", v2.DotProduct(v7));
      WriteLine("Vector3d.GetAngleTo = {0}", v2.GetAngleTo(v7));
      WriteLine("Vector3d.CrossProduct = {0}", v2.CrossProduct(v7).ToString());

      // The rotation result is neither asserted nor printed.
      Vector3d v8 = v2.RotateBy(2.0, v_x);
      v8.OrthoProjectTo(v_x);

      // In 3D the argument acts as the normal of the mirror plane, so mirroring (2,3,4) in the
      // plane normal to X gives (-2,3,4), which the next two asserts check.
      Vector3d v9 = v2.Mirror(v_x);
      Assert(v9[0] == -v2[0]);
      Assert(v9.Y == v2.Y);

      // All three points have z = 1, so the plane is the horizontal plane z = 1.
      Plane pl = new Plane(new Point3d(1.0, 1.0, 1.0), new Point3d(1.0, 2.0, 1.0), new Point3d(2.0, 1.0, 1.0));
      WriteLine("Vector3d.AngleOnPlane = {0}", v2.AngleOnPlane(pl));

      Vector3d v10 = new Vector3d(pl, new Vector2d(1.0, 1.0));
      v2.Convert2d(pl);

      // Chek 'v2.ProjectTo(v_x, v_y);' catch runtime exception
      bool bProceed = false;
      // The first argument is the plane normal and the second the projection direction; Y lies in
      // the plane normal to X, so the projection cannot be made and the message must be exactly
      // "eInvalidAxis". Exception is aliased to Teigha.Runtime.Exception, so other exception types
      // are not caught here.
      try { v2.ProjectTo(v_x, v_y); }
      catch (Exception ex)
      {
        Assert((ex.Message == "eInvalidAxis"));
        bProceed = true;
      }
      // bProceed is set only inside the catch block, so this assert fails if ProjectTo returns
      // without throwing.
      Assert(bProceed);
      // Projecting along -Z onto the plane normal to Z is valid because the direction runs along
      // the normal, so no exception is expected.
      v2.ProjectTo(v_z, -v_z);
      WriteLine("Vector3d.GetAngleTo = {0}", v2.GetAngleTo(v_x, v_y));

      // Only the agreement of TransformBy and operator * is asserted, not the value the
      // displacement gives.
      Matrix3d xForm = Matrix3d.Displacement(new Vector3d(1.0, 2.0, 3.0));
      Vector3d transformed = v2.TransformBy(xForm);
      Vector3d transformed2 = xForm * v2;
      Assert(transformed2 == transformed);

      //******** Vector2d Test ********
      Vector2d v2d1 = new Vector2d(1.0, 2.0);
      Assert(v2d1.X == 1.0 && v2d1.Y == 2.0);

      // The 2D block repeats the 3D checks: (2,3) - (1,2) = (1,1), which equals v2d5.
      Vector2d v2d1_2 = new Vector2d(new double[] { 1.0, 2.0 });
      Assert(v2d1 == v2d1_2);
      Assert(v2d1.IsEqualTo(v2d1_2));

      Vector2d v2d2 = new Vector2d(2.0, 3.0);
      Vector2d v2d3 = new Vector2d(2.0, 0.0);
      Vector2d v2d4 = v2d2.Subtract(v2d1);
      Assert(v2d3.IsParallelTo(v2d3));
      Assert(v2d3.IsCodirectionalTo(v2d3));

      Vector2d v2d5 = new Vector2d(1.0, 1.0);
      Assert(v2d4 == v2d5);

      WriteLine("Vector2d = {0}", v2d2.ToString());
      WriteLine("Vector2d.GetHashCode() = {0}", v2d2.GetHashCode());

      Assert(v2d5.GetNormal() == v2d5.GetNormal(Tolerance.Global));
      Assert(v2d2 != v2d2.Negate());
      WriteLine("Vector2d.LargestElement = {0}", v2d2.LengthSqrd);
      WriteLine("Vector2d.Length = {0}", v2d2.Length);
      WriteLine("Vector2d.Angle = {0}", v2d2.Angle);
      WriteLine("Vector2d = {0},{1}", v2d2[0], v2d2[1]);


      // One vector is printed from each quadrant, so the output shows the Angle value for every
      // sign combination of X and Y.
      Vector2d v2dAngleTest = new Vector2d(1.0, 1.0);
      WriteLine("Vector2d(1,1).Angle = {0}", v2dAngleTest.Angle);

      v2dAngleTest = new Vector2d(1.0, -1.0);
      WriteLine("Vector2d(1,-1).Angle = {0}", v2dAngleTest.Angle);

      v2dAngleTest = new Vector2d(-1.0, -1.0);
      WriteLine("Vector2d(-1,-1).Angle = {0}", v2dAngleTest.Angle);

      v2dAngleTest = new Vector2d(-1.0, 1.0);
      WriteLine("Vector2d(-1,1).Angle = {0}", v2dAngleTest.Angle);

      Assert(v2d2.IsUnitLength() == v2d2.IsUnitLength(Tolerance.Global));
      Assert(v2d2.IsZeroLength() == v2d2.IsZeroLength(Tolerance.Global));
      Vector2d v2d6 = v2d2.GetPerpendicularVector();
      Assert(v2d2.IsPerpendicularTo(v2d6) == v2d2.IsPerpendicularTo(v2d6, Tolerance.Global));

      Vector2d v2dX = Vector2d.XAxis;
      Vector2d v2dY = Vector2d.YAxis;

      // Trace: X+Y = (1,1), times 3 then divided by 3 = (1,1), 3 times that = (3,3), minus (2,2) =
      // (1,1), which equals v2d5.
      Vector2d v2d7 = v2dX + v2dY;          // operator +
      v2d7 *= 3.0;                          // operator *=
      v2d7 /= 3.0;                          // operator /=
      v2d7 = 3.0 * v2d7;
      v2d7 -= new Vector2d(2.0, 2.0);  // operator -=
      Assert(v2d7 == v2d5);
      v2d7 = v2d7.MultiplyBy(2.0);
      v2d7 = v2d7.DivideBy(2.0);
      Assert(v2d7 == v2d5);
      // (1,1) + (1,1) = (2,2), then minus (1,1) gives (1,1), so both array entries must be 1.
      v2d7 = v2d7.Add(v2d7);
      v2d7 = v2d7.Add(-v2d5);

      asArray = v2d7.ToArray();
      Assert(asArray[0] == 1.0);
      Assert(asArray[1] == 1.0);

      WriteLine("Vector2d.DotProduct = {0}", v2d2.DotProduct(v2d7));
      WriteLine("Vector2d.GetAngleTo = {0}", v2d2.GetAngleTo(v2d7));

      // The 2D RotateBy takes only an angle; the Equals call compares the result with itself.
      Vector2d v2d8 = v2d2.RotateBy(2.0);
      Assert(v2d8.Equals(v2d8));

      // Unlike the 3D version, the 2D argument acts as the mirror line, so (2,3) mirrored about X
      // gives (2,-3), as the next two asserts check.
      Vector2d v2d9 = v2d2.Mirror(v2dX);
      Assert(v2d9[0] == v2d2[0]);
      Assert(v2d9[1] == -v2d2[1]);

      // As in 3D, TransformBy and matrix multiplication must give the same vector.
      Matrix2d xForm2d = Matrix2d.Displacement(new Vector2d(1.0, 2.0));
      Vector2d transformed2d = v2d2.TransformBy(xForm2d);
      Vector2d transformed2d2 = xForm2d * v2d2;
      Assert(transformed2d2 == transformed2d);

      // Each member below is called on testVec and its result is stored in a throwaway variable.
      // testVec is then compared with iniVec, which was built from the same coordinates, and the
      // failure message is errorString plus the member's name.
      string errorString = "vector 3d which should not be modified was modified by method ";

      Vector3d iniVec = new Vector3d(1.0, 2.0, 3.0);
      Vector3d testVec = new Vector3d(1.0, 2.0, 3.0);

      v4 = testVec.Add(new Vector3d(1.0, 1.0, 1.0));
      Assert(iniVec == testVec, errorString + "Add");

      // The plane passes through (0,0,4) with normal +Z; only testVec's invariance is checked, not
      // the returned angle.
      testVec.AngleOnPlane(new Plane(new Point3d(0.0, 0.0, 4.0), new Vector3d(0.0, 0.0, 1.0)));
      Assert(iniVec == testVec, errorString + "AngleOnPlane");

      v2d4 = testVec.Convert2d(new Plane(new Point3d(0.0, 0.0, 4.0), new Vector3d(0.0, 0.0, 1.0)));
      Assert(iniVec == testVec, errorString + "Convert2d");
                                                // Constructor - is not checked
                                                // Constructor - is not checked
      v4 = testVec.CrossProduct(new Vector3d(1.0, 1.0, 1.0));
      Assert(iniVec == testVec, errorString + "CrossProduct");

      // Dividing by 0.5 would give (2,4,6), so a DivideBy that wrote into its receiver would fail
      // the next assert.
      v4 = testVec.DivideBy(0.5);
      Assert(iniVec == testVec, errorString + "DivideBy");

      double num = testVec.DotProduct(new Vector3d(1.0, 1.0, 1.0));
      Assert(iniVec == testVec, errorString + "DotProduct");

      bool boolResult = testVec.Equals(new Vector3d(1.0, 1.0, 1.0));
      Assert(iniVec == testVec, errorString + "Equals");

      num = testVec.GetAngleTo(new Vector3d(1.0, 1.0, 1.0));
      Assert(iniVec == testVec, errorString + "GetAngleTo");

      num = testVec.GetAngleTo(new Vector3d(1.0, 1.0, 1.0), new Vector3d(2.0, 1.0, 1.0));
      Assert(iniVec == testVec, errorString + "GetAngleTo");

      v4 = testVec.GetNormal();
      Assert(iniVec == testVec, errorString + "GetNormal");

      // Tolerance(1.0, 1.0) is very loose; it is used only to reach the tolerance overloads, whose
      // results are not checked.
      v4 = testVec.GetNormal(new Tolerance(1.0, 1.0));
      Assert(iniVec == testVec, errorString + "GetNormal");

      v4 = testVec.GetPerpendicularVector();
      Assert(iniVec == testVec, errorString + "GetPerpendicularVector");

      boolResult = testVec.IsCodirectionalTo(new Vector3d(1.0, 1.0, 1.0));
      Assert(iniVec == testVec, errorString + "IsCodirectionalTo");

      boolResult = testVec.IsCodirectionalTo(new Vector3d(1.0, 1.0, 1.0), new Tolerance(1.0, 1.0));
      Assert(iniVec == testVec, errorString + "IsCodirectionalTo");

      boolResult = testVec.IsEqualTo(new Vector3d(1.0, 1.0, 1.0));
      Assert(iniVec == testVec, errorString + "IsEqualTo");

      boolResult = testVec.IsEqualTo(new Vector3d(1.0, 1.0, 1.0), new Tolerance(1.0, 1.0));
      Assert(iniVec == testVec, errorString + "IsEqualTo");

      boolResult = testVec.IsParallelTo(new Vector3d(1.0, 1.0, 1.0));
      Assert(iniVec == testVec, errorString + "IsParallelTo");

      boolResult = testVec.IsParallelTo(new Vector3d(1.0, 1.0, 1.0), new Tolerance(1.0, 1.0));
      Assert(iniVec == testVec, errorString + "IsParallelTo");

      boolResult = testVec.IsPerpendicularTo(new Vector3d(1.0, 1.0, 1.0));
      Assert(iniVec == testVec, errorString + "IsPerpendicularTo");

      boolResult = testVec.IsPerpendicularTo(new Vector3d(1.0, 1.0, 1.0), new Tolerance(1.0, 1.0));
      Assert(iniVec == testVec, errorString + "IsPerpendicularTo");

      boolResult = testVec.IsUnitLength();
      Assert(iniVec == testVec, errorString + "IsUnitLength");

      boolResult = testVec.IsUnitLength(new Tolerance(1.0, 1.0));
      Assert(iniVec == testVec, errorString + "IsUnitLength");

      boolResult = testVec.IsZeroLength();
      Assert(iniVec == testVec, errorString + "IsZeroLength");

      boolResult = testVec.IsZeroLength(new Tolerance(1.0, 1.0));
      Assert(iniVec == testVec, errorString + "IsZeroLength");

      v4 = testVec.Mirror(new Vector3d(1.0, 1.0, 1.0));
      Assert(iniVec == testVec, errorString + "Mirror");

      v4 = testVec.MultiplyBy(5);
      Assert(iniVec == testVec, errorString + "MultiplyBy");

      v4 = testVec.Negate();
      Assert(iniVec == testVec, errorString + "Negate");

      v4 = testVec + new Vector3d(1.0, 1.0, 1.0);
      Assert(iniVec == testVec, errorString + "operator +");

      v4 = testVec / 0.5;
      Assert(iniVec == testVec, errorString + "operator /");

      // The 16 values fill a 4x4 matrix; the particular entries only need to make the product
      // differ from testVec.
      double[] dMatrix = new double[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
      v4 = new Matrix3d(dMatrix) * testVec;
      Assert(iniVec == testVec, errorString + "operator *");

      v4 = testVec * 5;
      Assert(iniVec == testVec, errorString + "operator *");

      v4 = 5 * testVec;
      Assert(iniVec == testVec, errorString + "operator *");

      v4 = testVec - new Vector3d(1.0, 1.0, 1.0);
      Assert(iniVec == testVec, errorString + "operator -");

      v4 = -testVec;
      Assert(iniVec == testVec, errorString + "operator -");

      v4 = testVec.OrthoProjectTo(new Vector3d(1.0, 1.0, 1.0));
      Assert(iniVec == testVec, errorString + "OrthoProjectTo");

      v4 = testVec.ProjectTo(new Vector3d(1.0, 1.0, 1.0), new Vector3d(2.0, 1.0, 1.0));
      Assert(iniVec == testVec, errorString + "ProjectTo");

      v4 = testVec.RotateBy(5, new Vector3d(1.0, 1.0, 1.0));
      Assert(iniVec == testVec, errorString + "RotateBy");

      v4 = testVec.Subtract(new Vector3d(1.0, 1.0, 1.0));
      Assert(iniVec == testVec, errorString + "Subtract");

      // Writing into the returned array must not reach the vector, so ToArray has to hand back an
      // array separate from testVec.
      asArray = testVec.ToArray();
      asArray[1] = 100;
      Assert(iniVec == testVec, errorString + "ToArray");

      v4 = testVec.TransformBy(
        new Matrix3d(new double[]
        { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 })
      );
      Assert(iniVec == testVec, errorString + "TransformBy");

      // Read-only accessors such as the indexer, Length and the component properties get the same
      // invariance check.
      double tempVec = testVec[1];
      Assert(iniVec == testVec, errorString + "Coordinate");

      tempVec = testVec.Length;
      Assert(iniVec == testVec, errorString + "Length");

      tempVec = testVec.LargestElement;
      Assert(iniVec == testVec, errorString + "LargestElement");

      tempVec = testVec.X;
      Assert(iniVec == testVec, errorString + "X");

      tempVec = testVec.Y;
      Assert(iniVec == testVec, errorString + "Y");

      tempVec = testVec.Z;
      Assert(iniVec == testVec, errorString + "Z");

      // The 2D invariance block repeats the pattern with (1.0, 2.0) and includes Angle and
      // LengthSqrd.
      errorString = "vector 2d which should not be modified was modified by method ";

      Vector2d iniVec2d = new Vector2d(1.0, 2.0);
      Vector2d testVec2d = new Vector2d(1.0, 2.0);

      v2d4 = testVec2d.Add(new Vector2d(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "Add");

      v2d4 = testVec2d.Subtract(new Vector2d(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "Subtract");
                                                  // Constructor - is not checked
      v2d4 = testVec2d.DivideBy(0.5);
      Assert(iniVec2d == testVec2d, errorString + "DivideBy");

      num = testVec2d.DotProduct(new Vector2d(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "DotProduct");

      boolResult = testVec2d.Equals(new Vector2d(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "Equals");

      num = testVec2d.GetAngleTo(new Vector2d(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "GetAngleTo");

      // The int hash code is widened into the double variable num; only testVec2d's invariance is
      // checked.
      num = testVec2d.GetHashCode();
      Assert(iniVec2d == testVec2d, errorString + "GetHashCode");

      v2d4 = testVec2d.GetNormal();
      Assert(iniVec2d == testVec2d, errorString + "GetNormal");

      v2d4 = testVec2d.GetNormal(new Tolerance(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "GetNormal");

      v2d4 = testVec2d.GetPerpendicularVector();
      Assert(iniVec2d == testVec2d, errorString + "GetPerpendicularVector");

      boolResult = testVec2d.IsCodirectionalTo(new Vector2d(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "IsCodirectionalTo");

      boolResult = testVec2d.IsCodirectionalTo(new Vector2d(1.0, 1.0), new Tolerance(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "IsCodirectionalTo");

      boolResult = testVec2d.IsEqualTo(new Vector2d(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "IsEqualTo");

      boolResult = testVec2d.IsEqualTo(new Vector2d(1.0, 1.0), new Tolerance(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "IsEqualTo");

      boolResult = testVec2d.IsParallelTo(new Vector2d(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "IsParallelTo");

      boolResult = testVec2d.IsParallelTo(new Vector2d(1.0, 1.0), new Tolerance(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "IsParallelTo");

      boolResult = testVec2d.IsPerpendicularTo(new Vector2d(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "IsPerpendicularTo");

      boolResult = testVec2d.IsPerpendicularTo(new Vector2d(1.0, 1.0), new Tolerance(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "IsPerpendicularTo");

      boolResult = testVec2d.IsUnitLength();
      Assert(iniVec2d == testVec2d, errorString + "IsUnitLength");

      boolResult = testVec2d.IsUnitLength(new Tolerance(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "IsUnitLength");

      boolResult = testVec2d.IsZeroLength();
      Assert(iniVec2d == testVec2d, errorString + "IsZeroLength");

      boolResult = testVec2d.IsZeroLength(new Tolerance(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "IsZeroLength");

      v2d4 = testVec2d.Mirror(new Vector2d(1.0, 1.0));
      Assert(iniVec2d == testVec2d, errorString + "Mirror");

      v2d4 = testVec2d.MultiplyBy(0.5);
      Assert(iniVec2d == testVec2d, errorString + "MultiplyBy");

      v2d4 = testVec2d.Negate();
      Assert(iniVec2d == testVec2d, errorString + "Negate");

      v2d4 = testVec2d + new Vector2d(1.0, 1.0);
      Assert(iniVec2d == testVec2d, errorString + "operator +");

      v2d4 = testVec2d / 0.5;
      Assert(iniVec2d == testVec2d, errorString + "operator /");

      // The nine values fill a 3x3 matrix, the 2D counterpart of the 4x4 one above.
      double[] dMatrix2d = new double[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
      v2d4 = new Matrix2d(dMatrix2d) * testVec2d;
      Assert(iniVec2d == testVec2d, errorString + "operator *");

      v2d4 = testVec2d * 5;
      Assert(iniVec2d == testVec2d, errorString + "operator *");

      v2d4 = 5 * testVec2d;
      Assert(iniVec2d == testVec2d, errorString + "operator *");

      v2d4 = testVec2d - new Vector2d(1.0, 1.0);
      Assert(iniVec2d == testVec2d, errorString + "operator -");

      v2d4 = -testVec2d;
      Assert(iniVec2d == testVec2d, errorString + "operator -");

      v2d4 = testVec2d.RotateBy(45.0);
      Assert(iniVec2d == testVec2d, errorString + "RotateBy");

      // As in 3D, changing the returned array must leave testVec2d at (1,2).
      asArray = testVec2d.ToArray();
      asArray[1] = 100;
      Assert(iniVec2d == testVec2d, errorString + "ToArray");

      // An all-ones matrix is used only to make TransformBy run; its result is discarded.
      v2d4 = testVec2d.TransformBy(new Matrix2d(new double[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }));
      Assert(iniVec2d == testVec2d, errorString + "TransformBy");

      tempVec = testVec2d[1];
      Assert(iniVec2d == testVec2d, errorString + "Coordinate");

      v2d4 = testVec2d.RotateBy(45.0);
      Assert(iniVec2d == testVec2d, errorString + "RotateBy");

      tempVec = testVec2d.Angle;
      Assert(iniVec2d == testVec2d, errorString + "Angle");

      tempVec = testVec2d.Length;
      Assert(iniVec2d == testVec2d, errorString + "Length");

      tempVec = testVec2d.LengthSqrd;
      Assert(iniVec2d == testVec2d, errorString + "LengthSqrd");

      tempVec = testVec2d.X;
      Assert(iniVec2d == testVec2d, errorString + "X");

      tempVec = testVec2d.Y;
      Assert(iniVec2d == testVec2d, errorString + "Y");
    }

    // Scale Test
    private void ScaleAndExtents_Test()
    {
      // The scale calls below discard their return values, and each assert checks that testScl
      // still equals iniScl. For example, an Inverse that wrote into (1,2,3) would leave (1, 0.5,
      // 1/3) and fail.
      string errorString = "Scale 3d which should not be modified were modified by method ";

      Scale3d iniScl = new Scale3d(1.0, 2.0, 3.0);
      Scale3d testScl = new Scale3d(1.0, 2.0, 3.0);

      testScl.Inverse();
      Assert(iniScl == testScl, errorString + "Inverse");

      testScl.MultiplyBy(5.0);
      Assert(iniScl == testScl, errorString + "MultiplyBy");

      testScl.PostMultiplyBy(new Scale3d(3.0, 3.0, 3.0));
      Assert(iniScl == testScl, errorString + "PostMultiplyBy");

      testScl.PreMultiplyBy(new Scale3d(3.0, 3.0, 3.0));
      Assert(iniScl == testScl, errorString + "PreMultiplyBy");

      // Setting an entry of the returned array to 100 must not change testScl.
      double[] asArray = testScl.ToArray();
      asArray[1] = 100.0;
      Assert(iniScl == testScl, errorString + "ToArray");

      double c = testScl.X;
      Assert(iniScl == testScl, errorString + "X");

      c = testScl.Y;
      Assert(iniScl == testScl, errorString + "Y");

      c = testScl.Z;
      Assert(iniScl == testScl, errorString + "Z");

      c = testScl[1];
      Assert(iniScl == testScl, errorString + "Coordinate");

      errorString = "Scale 2d which should not be modified were modified by method ";

      // The 2D scale block repeats the same invariance checks with (1.0, 2.0).
      Scale2d iniScl2d = new Scale2d(1.0, 2.0);
      Scale2d testScl2d = new Scale2d(1.0, 2.0);

      testScl2d.Inverse();
      Assert(iniScl2d == testScl2d, errorString + "Inverse");

      testScl2d.MultiplyBy(5.0);
      Assert(iniScl2d == testScl2d, errorString + "MultiplyBy");

      testScl2d.PostMultiplyBy(new Scale2d(3.0, 3.0));
      Assert(iniScl2d == testScl2d, errorString + "PostMultiplyBy");

      testScl2d.PreMultiplyBy(new Scale2d(3.0, 3.0));
      Assert(iniScl2d == testScl2d, errorString + "PreMultiplyBy");

      asArray = testScl2d.ToArray();
      asArray[1] = 100.0;
      Assert(iniScl2d == testScl2d, errorString + "ToArray");

      c = testScl2d.X;
      Assert(iniScl2d == testScl2d, errorString + "X");

      c = testScl2d.Y;
      Assert(iniScl2d == testScl2d, errorString + "Y");

      c = testScl2d[1];
      Assert(iniScl2d == testScl2d, errorString + "Coordinate");

      //******** Extents3d Test ******

      Extents3d e3d1 = new Extents3d(new Point3d(0, 0, 0), new Point3d(10, 10, 10));
      // e3d2 stays the reference box (0,0,0)-(10,10,10), and each later step resets e3d1 from it.
      // The expected corners only hold if assignment copies the extents, so that changes to e3d1
      // never reach e3d2.
      Extents3d e3d2 = new Extents3d(new Point3d(0, 0, 0), new Point3d(10, 10, 10));

      // The added point lies outside the box only in X, so only the maximum X grows from 10 to 11.
      e3d1.AddPoint(new Point3d(11, 10, 10));
      Assert(e3d1 == new Extents3d(new Point3d(0, 0, 0), new Point3d(11, 10, 10)));

      e3d1 = e3d2;
      Assert(e3d1 == e3d2);

      // As the asserts expect, expanding by (1,1,1) moves the maximum to (11,11,11) and leaves the
      // minimum at the origin.
      e3d1.ExpandBy(new Vector3d(1, 1, 1));
      Assert(e3d1.MaxPoint == new Point3d(11, 11, 11));
      Assert(e3d1.MinPoint == new Point3d(0, 0, 0));

      e3d1 = e3d2;
      // Set replaces both corners outright, so the old (0,0,0)-(10,10,10) box plays no part in the
      // result.
      e3d1.Set(new Point3d(1, 1, 1), new Point3d(12, 12, 12));
      Assert(e3d1 == new Extents3d(new Point3d(1, 1, 1), new Point3d(12, 12, 12)));

      e3d1 = e3d2;
      // AddExtents forms the union: the minimum (-1,-1,-1) comes from the argument and the maximum
      // (10,10,10) from e3d1.
      e3d1.AddExtents(new Extents3d(new Point3d(-1, -1, -1), new Point3d(5, 5, 5)));
      Assert(e3d1 == new Extents3d(new Point3d(-1, -1, -1), new Point3d(10, 10, 10)));

      e3d1 = e3d2;
      // This call runs TransformBy with an all-ones matrix; no expected extents are checked
      // afterwards.
      e3d1.TransformBy(new Matrix3d(new double[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 }));
    }

  }
}
