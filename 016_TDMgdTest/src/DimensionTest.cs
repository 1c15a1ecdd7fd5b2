/*
 * Builds a new drawing database and, inside one transaction, creates rotated, radial, aligned,
 * diametric and three-point angular dimensions in the current space. For each one it sets geometry
 * and dimension-variable overrides and asserts that the values read back as written. Each entity
 * is created, appended to the current space, registered with the transaction and only then
 * changed; displacement transforms place the entities at separate offsets. State shared across
 * sections includes the bResult flag for expected-failure probes, the dimStyleId style created in
 * the first block and reused by later constructors, and the text-style and linetype records added
 * midway. The transaction commits after every block has finished, and the database is saved after
 * that.
 */
using System;

using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;

namespace TD_MgdTest
{
  internal partial class Test : TestCore
  {
    #region DimensionTest

    /// <summary>
    /// Testing class DimensionTest
    /// </summary>
    private void DimensionTest()
    {
      // The using block disposes the database after the commit and the SaveAs call below, so every
      // step that touches it has to stay inside this block.
      using (Database db = CreateDatabase(true, true))
      {
        TransactionManager tm = db.TransactionManager;
        // A single transaction covers all sections, so nothing reaches the database until the
        // Commit at the end of this block.
        using (Transaction trans = tm.StartTransaction())
        {
          // The current space record is opened for write because every entity created below is
          // appended to it.
          using (BlockTable bt = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForRead))
            using (BlockTableRecord space = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
            {
              // Shared flag for the expected-exception probes; each probe resets it to false
              // before its try block, so a value left over from an earlier probe cannot leak into
              // a later one.
              bool bResult = false;
              ObjectId dimStyleId;

              // Creating and adding different types of dimensions

              // Testing a base class Dimension functionality
              using (RotatedDimension rotDim = new RotatedDimension())
              {
                // for Dimension.IsValidDimensionStyle 
                rotDim.SetDatabaseDefaults(db);

                // AppendEntity followed by AddNewlyCreatedDBObject(…, true) is the pairing used
                // for every new entity here; it gives the object an id and places it under the
                // transaction before any property is changed.
                space.AppendEntity(rotDim);
                trans.AddNewlyCreatedDBObject(rotDim, true);
                try
                {
                  // No style named "123" exists in the new database, so this assignment is
                  // expected to throw; the flag becomes true only for a key-not-found message.
                  rotDim.DimensionStyleName = "123";
                }
                catch (System.Exception e1)
                {
                  // The key-not-found error is accepted in either of two message texts,
                  // "eKeyNotFound" or "Key not found"; any other exception is caught and leaves
                  // the flag false.
                  if ((e1.Message == "eKeyNotFound") || (e1.Message == "Key not found"))
                    bResult = true;
                }
                // The assert fails if the name assignment did not throw, or if it threw something
                // other than a key-not-found error.
                Assert(bResult);

                string styleName = "DimensionStyle_Test";
                // dimStyleId is declared outside this using block because later aligned, diametric
                // and angular constructors pass it as their style.
                dimStyleId = TestRegression.addDimStyle(db, styleName);

                // Setting the style by name has to select the same record whose id was just
                // returned, which the two asserts below check from both sides.
                rotDim.DimensionStyleName = styleName;
                Assert(styleName == rotDim.DimensionStyleName);
                Assert(dimStyleId == rotDim.DimensionStyle);

                // The style is assigned a second time, this time by id, so both the name setter
                // and the id setter are exercised.
                rotDim.DimensionStyle = dimStyleId;

                Vector3d v3dNormal = new Vector3d(1.0, 2.0, 3.0);
                // GetNormal scales (1, 2, 3) by 1/√14 ≈ 0.267, giving about (0.267, 0.535, 0.802);
                // a unit vector is what the Normal property is then compared against.
                v3dNormal = v3dNormal.GetNormal();

                rotDim.Normal = v3dNormal;
                Assert(v3dNormal == rotDim.Normal);

                bResult = false;
                try
                {
                  // A negative scale is the failure case; the message "eMustBeNonNegative" sets
                  // the flag, and the valid 0.5 that follows must then read back unchanged.
                  rotDim.Dimscale = -0.5;
                }
                catch (System.Exception e1)
                {
                  if (e1.Message == "eMustBeNonNegative")
                    bResult = true;
                }

                rotDim.Dimscale = 0.5;
                Assert(0.5 == rotDim.Dimscale);

                // HorizontalRotation and TextRotation are angles in radians, so 2 is about 114.6°
                // and 1.1 is about 63°.
                rotDim.HorizontalRotation = 2;
                Assert(2 == rotDim.HorizontalRotation);

                rotDim.TextRotation = 1.1;
                Assert(1.1 == rotDim.TextRotation);

                // In dimension text, "<>" is replaced by the measured value, so this text displays
                // as "Length = " followed by the measurement.
                string dimText = "Length = <>";
                rotDim.DimensionText = dimText;
                Assert(dimText == rotDim.DimensionText);
                WriteLine("dim.DimensionText = {0}", rotDim.DimensionText);
              }

              // The circle is centred at (10, 3, 12.5) with radius 1; the displacement below moves
              // it to (10, 23, 12.5).
              Circle circle = new Circle(new Point3d(10, 3, 12.5), Vector3d.ZAxis, 1);
              space.AppendEntity(circle);
              trans.AddNewlyCreatedDBObject(circle, true);
              // All three radial dimensions below are later moved by the same (0, 20, 0), so their
              // centre point ends up on this circle's centre.
              circle.TransformBy(Matrix3d.Displacement(new Vector3d(0.0, 20, 0)));

              #region Dimensions on argument
              // testing RadialDimension
              using (RadialDimension radDim = new RadialDimension())
              {
                // The radial dimension is registered first and its geometry is set afterwards
                // through properties, unlike radDim2 and radDim3, which get their geometry from
                // the constructor.
                space.AppendEntity(radDim);
                trans.AddNewlyCreatedDBObject(radDim, true);

                Point3d center = new Point3d(10, 3, 12.5);
                radDim.Center = center;
                Assert(center == radDim.Center);

                // The chord point lies 2 units above the centre, so the radius the dimension
                // measures is 2.
                Point3d radChordPoint = new Point3d(10, 5, 12.5);
                radDim.ChordPoint = radChordPoint;
                Assert(radChordPoint == radDim.ChordPoint);

                radDim.LeaderLength = 1;
                Assert(1 == radDim.LeaderLength);

                radDim.DimensionText = "RadialDimension";

                // A second style is created so that the radial dimensions do not share the style
                // used by the first block.
                ObjectId dimStyle = TestRegression.addDimStyle(db, "RadialDimensionStyle Test");
                radDim.DimensionStyle = dimStyle;

                WriteLine("CenterMarkSize = {0}", radDim.CenterMarkSize);
                WriteLine("CenterMarkType = {0}", radDim.CenterMarkType);

                // A negative Dimcen is read back unchanged, while CenterMarkSize reports its
                // magnitude: -0.7 gives 0.7, as the next asserts check.
                radDim.Dimcen = -0.7;
                Assert(-0.7 == radDim.Dimcen);
                WriteLine("radDim.Dimcen  = {0}", radDim.Dimcen);
                Assert(0.7 == radDim.CenterMarkSize);

                WriteLine("CenterMarkSize = {0}", radDim.CenterMarkSize);
                WriteLine("CenterMarkType = {0}", radDim.CenterMarkType);

                // Constructor order is centre, chord point, leader length, text, style id; the
                // chord point (10, 1, 12.5) lies 2 units below the centre.
                RadialDimension radDim2 = new RadialDimension(center, new Point3d(10, 1, 12.5), 1, "RadialDimensionStyle constructor1", dimStyle);
                space.AppendEntity(radDim2);
                trans.AddNewlyCreatedDBObject(radDim2, true);

                // Positive 0.7 is the counterpart to radDim's -0.7; the CenterMarkSize and
                // CenterMarkType values are printed for comparison.
                radDim2.Dimcen = 0.7;
                Assert(0.7 == radDim2.Dimcen);
                WriteLine("radDim.Dimcen  = {0}", radDim2.Dimcen);

                WriteLine("CenterMarkSize = {0}", radDim2.CenterMarkSize);
                WriteLine("CenterMarkType = {0}", radDim2.CenterMarkType);
                // testing a RadialDimension RadialDimension(Point3d center,Point3d chordPoint,double leader, string text,ObjectId dimStyle);
                RadialDimension radDim3 = new RadialDimension(center, new Point3d(10, -1, 12.5), 1, "RadialDimensionStyle constructor", dimStyle);
                // radDim3 applies database defaults after construction, while radDim2 never calls
                // SetDatabaseDefaults.
                radDim3.SetDatabaseDefaults(db);
                space.AppendEntity(radDim3);
                trans.AddNewlyCreatedDBObject(radDim3, true);

                // A Dimcen of zero is the third case, after a negative and a positive value.
                radDim3.Dimcen = 0.0;
                Assert(0.0 == radDim3.Dimcen);
                WriteLine("radDim.Dimcen  = {0}", radDim3.Dimcen);

                WriteLine("CenterMarkSize = {0}", radDim3.CenterMarkSize);
                WriteLine("CenterMarkType = {0}", radDim3.CenterMarkType);

                // The same displacement is applied to all three radial dimensions, so their shared
                // centre (10, 3, 12.5) moves to (10, 23, 12.5), where the circle now sits.
                radDim.TransformBy(Matrix3d.Displacement(new Vector3d(0.0, 20, 0)));
                radDim2.TransformBy(Matrix3d.Displacement(new Vector3d(0.0, 20, 0)));
                radDim3.TransformBy(Matrix3d.Displacement(new Vector3d(0.0, 20, 0)));
                // for testing TXSTY
                ObjectId dimStyle1;
                // The dimension style record is opened for write, so the Dimtxsty change below is
                // made on the style record itself rather than as an override on one dimension.
                using (DimStyleTableRecord dimStyleTabRec = (DimStyleTableRecord)trans.GetObject(radDim3.DimensionStyle, OpenMode.ForWrite))
                {
                  using (TextStyleTable textTable = (TextStyleTable)trans.GetObject(db.TextStyleTableId, OpenMode.ForWrite))
                  {
                    // A new text style record is created and added to the text style table, which
                    // is open for write only inside this nested using.
                    TextStyleTableRecord record = new TextStyleTableRecord
                    {
                      Name = "TestStyle RadialDimension"
                    };
                    // Despite its name, dimStyle1 receives the id of the new text style record;
                    // that id is what Dimtxsty is given below.
                    dimStyle1 = textTable.Add(record);
                    record.Dispose();
                  }
                  // Dimtxsty is set after the text style table has been closed; the style record
                  // is still open for write at this point.
                  dimStyleTabRec.Dimtxsty = dimStyle1;
                }
                // radDim2 and radDim3 are not in using statements, so they are disposed here
                // together with radDim before the section ends.
                radDim.Dispose();
                radDim2.Dispose();
                radDim3.Dispose();
              }
              #endregion


              #region rotateDimetion
              // Second rotated dimension, used to test text-related overrides; it is moved by (0,
              // 40, 0) before any property is set.
              using (RotatedDimension rotDim = new RotatedDimension())
              {
                rotDim.SetDatabaseDefaults(db);
                space.AppendEntity(rotDim);
                trans.AddNewlyCreatedDBObject(rotDim, true);
                // for rotDim.TransformBy and rotDim.XLine1Point, rotDim.XLine2Point;
                rotDim.TransformBy(Matrix3d.Displacement(new Vector3d(0.0, 40, 0)));

                ObjectId textStyleId;
                // The text style table is opened for write only long enough to add "TestStyle" and
                // keep its id.
                using (TextStyleTable textTable = (TextStyleTable)trans.GetObject(db.TextStyleTableId, OpenMode.ForWrite))
                {
                  TextStyleTableRecord record = new TextStyleTableRecord
                  {
                    Name = "TestStyle"
                  };
                  textStyleId = textTable.Add(record);
                  record.Dispose();
                }
                // TextStyleId is a per-dimension text style; the assert checks that it returns the
                // id just added.
                rotDim.TextStyleId = textStyleId;
                Assert(textStyleId == rotDim.TextStyleId);

                WriteLine("dimSt.DimensionStyleName = {0}", rotDim.DimensionStyleName);
                WriteLine("dimSt.DimensionStyleName = {0}", rotDim.TextStyleId);
                WriteLine("dimSt.Dimtxt = {0}", rotDim.Dimtxt);

                bResult = false;
                try
                {
                  // A negative text height is the failure case; the message "eMustBePositive" sets
                  // the flag, and the valid value 2 is then written.
                  rotDim.Dimtxt = -0.5;
                }
                catch (System.Exception e1)
                {
                  if (e1.Message == "eMustBePositive")
                    bResult = true;
                }
                rotDim.Dimtxt = 2;
                Assert(2 == rotDim.Dimtxt);

                WriteLine("dimSt.Dimtxt = {0}", rotDim.Dimtxt);

                // ACI index 1 is red; the text colour override must compare equal on read-back.
                Color textColor = Color.FromColorIndex(ColorMethod.ByAci, 1);
                rotDim.Dimclrt = textColor;

                WriteLine("dimSt.Dimclrt = {0}", rotDim.Dimclrt);

                Assert(textColor == rotDim.Dimclrt);

                // ACI index 3 is green and becomes the text background fill colour.
                Color fillColor = Color.FromColorIndex(ColorMethod.ByAci, 3);
                rotDim.Dimtfillclr = fillColor;

                WriteLine("dimSt.Dimtfillclr = {0}", rotDim.Dimtfillclr);
                Assert(fillColor == rotDim.Dimtfillclr);

                // Dimtfill 2 makes the text background use the Dimtfillclr colour set just above.
                rotDim.Dimtfill = 2;

                WriteLine("dimSt.Dimtfill = {0}", rotDim.Dimtfill);
                Assert(2 == rotDim.Dimtfill);

                // The text-position flag is inverted, checked, and then restored to its original
                // value, so the dimension keeps its default placement.
                bool value = rotDim.UsingDefaultTextPosition;
                rotDim.UsingDefaultTextPosition = !value;
                Assert(value != rotDim.UsingDefaultTextPosition);
                rotDim.UsingDefaultTextPosition = value;

                // Dimtmove 1 lets the text move away from the dimension line, with a leader drawn
                // to it.
                rotDim.Dimtmove = 1;
                Assert(1 == rotDim.Dimtmove);

                WriteLine("dimSt.Dimtmove = {0}", rotDim.Dimtmove);
              }
              #endregion

              // These points are shared by the aligned dimensions below: the extension line points
              // sit 2 units apart on the x-axis, so each of these dimensions measures 2 before any
              // transform.
              Point3d dimLinePoint = new Point3d(1, 2, 3);
              Point3d xLine1Point = new Point3d(1, 0, 0);
              Point3d xLine2Point = new Point3d(3, 0, 0);

              // alDim is moved once with its default points, then gets the points above, then is
              // moved again.
              using (AlignedDimension alDim = new AlignedDimension())
              {
                alDim.SetDatabaseDefaults(db);
                space.AppendEntity(alDim);
                trans.AddNewlyCreatedDBObject(alDim, true);
                // This first displacement acts on the default points, which the setters below then
                // replace.
                alDim.TransformBy(Matrix3d.Displacement(new Vector3d(0.0, 30, 0)));

                alDim.DimLinePoint = dimLinePoint;
                Assert(dimLinePoint == alDim.DimLinePoint);

                // Oblique is an angle in radians for the extension lines; 1.1 is about 63°.
                alDim.Oblique = 1.1;
                Assert(1.1 == alDim.Oblique);

                alDim.XLine1Point = xLine1Point;
                Assert(xLine1Point == alDim.XLine1Point);

                alDim.XLine2Point = xLine2Point;
                Assert(xLine2Point == alDim.XLine2Point);

                // The second displacement moves the points just set, so xLine1Point ends at (1,
                // 30, 0) and xLine2Point at (3, 30, 0).
                alDim.TransformBy(Matrix3d.Displacement(new Vector3d(0.0, 30, 0)));
                // Dimatfit 0 puts both text and arrows outside the extension lines when they don't
                // fit; alDim2 below uses 1 (arrows moved out first).
                alDim.Dimatfit = 0;
                Assert(alDim.Dimatfit == 0);

                // The constructor takes first extension point, second extension point, dimension
                // line point, text and style id, and the asserts below confirm the extension
                // points are stored as given.
                using (AlignedDimension alDim2 = new AlignedDimension(xLine1Point, xLine2Point, dimLinePoint, "DimText test", dimStyleId))
                {
                  alDim2.SetDatabaseDefaults(db);
                  space.AppendEntity(alDim2);
                  trans.AddNewlyCreatedDBObject(alDim2, true);

                  Assert(xLine1Point == alDim2.XLine1Point);
                  Assert(xLine2Point == alDim2.XLine2Point);

                  // The (10, 30, 0) displacement shifts alDim2's first extension point from (1, 0,
                  // 0) to (11, 30, 0).
                  alDim2.TransformBy(Matrix3d.Displacement(new Vector3d(10, 30, 0)));
                  alDim2.Dimatfit = 1;
                  Assert(1 == alDim2.Dimatfit);
                }
              }

              // The aligned dimensions from here on differ from one another only in text, the
              // overrides being tested, and a displacement that places each at its own x-offset.
              using (AlignedDimension alDim3 = new AlignedDimension(xLine1Point, xLine2Point, dimLinePoint, "DimText test TextRotation = 0.7", dimStyleId))
              {
                alDim3.SetDatabaseDefaults(db);
                space.AppendEntity(alDim3);
                trans.AddNewlyCreatedDBObject(alDim3, true);

                alDim3.TransformBy(Matrix3d.Displacement(new Vector3d(18, 30, 0)));

                // The text position is only kept when UsingDefaultTextPosition is false, so the
                // flag is cleared before TextPosition is written.
                alDim3.UsingDefaultTextPosition = false;
                Point3d textPoint = new Point3d(5, 3, 0);
                alDim3.TextPosition = textPoint;
                Assert(textPoint == alDim3.TextPosition);

                alDim3.TextRotation = 0.7;
                Assert(0.7 == alDim3.TextRotation);

                // Dimtad 4 places the text below the dimension line.
                alDim3.Dimtad = 4;
                Assert(4 == alDim3.Dimtad);
              }

              using (AlignedDimension alDim4 = new AlignedDimension(xLine1Point, xLine2Point, dimLinePoint, "DimText test gap = 2", dimStyleId))
              {
                alDim4.SetDatabaseDefaults(db);
                space.AppendEntity(alDim4);
                trans.AddNewlyCreatedDBObject(alDim4, true);

                alDim4.TransformBy(Matrix3d.Displacement(new Vector3d(25, 30, 0)));
                // A positive gap of 2 sets the distance between the text and the dimension line;
                // alDim5 then tests the negative case.
                alDim4.Dimgap = 2;
                Assert(2 == alDim4.Dimgap);
              }

              using (AlignedDimension alDim5 = new AlignedDimension(xLine1Point, xLine2Point, dimLinePoint, "DimText test gap = -2", dimStyleId))
              {
                alDim5.SetDatabaseDefaults(db);
                space.AppendEntity(alDim5);
                trans.AddNewlyCreatedDBObject(alDim5, true);

                alDim5.TransformBy(Matrix3d.Displacement(new Vector3d(30, 30, 0)));
                // A negative Dimgap draws a box around the dimension text, using the magnitude 2
                // as the gap.
                alDim5.Dimgap = -2;
                Assert(-2 == alDim5.Dimgap);
              }

              using (AlignedDimension alDim6 = new AlignedDimension(xLine1Point, xLine2Point, dimLinePoint, "Dimtoh, Dimtih = true", dimStyleId))
              {
                alDim6.SetDatabaseDefaults(db);
                space.AppendEntity(alDim6);
                trans.AddNewlyCreatedDBObject(alDim6, true);

                alDim6.TransformBy(Matrix3d.Displacement(new Vector3d(45, 30, 0)));
                // Dimtih and Dimtoh keep text horizontal inside and outside the extension lines;
                // alDim7 sets both to false for the opposite case.
                alDim6.Dimtih = true;
                Assert(alDim6.Dimtih);

                alDim6.Dimtoh = true;
                Assert(alDim6.Dimtoh);

                // Dimjust 1 places the text next to the first extension line; alDim7 uses 2 for
                // the second.
                alDim6.Dimjust = 1;
                Assert(1 == alDim6.Dimjust);
              }

              using (AlignedDimension alDim7 = new AlignedDimension(xLine1Point, xLine2Point, dimLinePoint, "Dimtoh, Dimtih = false", dimStyleId))
              {
                alDim7.SetDatabaseDefaults(db);
                space.AppendEntity(alDim7);
                trans.AddNewlyCreatedDBObject(alDim7, true);

                alDim7.TransformBy(Matrix3d.Displacement(new Vector3d(50, 30, 0)));
                alDim7.Dimtih = false;
                Assert(!alDim7.Dimtih);

                alDim7.Dimtoh = false;
                Assert(!alDim7.Dimtoh);

                alDim7.Dimjust = 2;
                Assert(2 == alDim7.Dimjust);
              }

              using (AlignedDimension alDim8 = new AlignedDimension(xLine1Point, xLine2Point, dimLinePoint, "Dimtix = true", dimStyleId))
              {
                alDim8.SetDatabaseDefaults(db);
                space.AppendEntity(alDim8);
                trans.AddNewlyCreatedDBObject(alDim8, true);

                alDim8.TransformBy(Matrix3d.Displacement(new Vector3d(-10, 30, 0)));
                // Dimtix true forces the text between the extension lines; alDim9 tests false.
                alDim8.Dimtix = true;
                Assert(alDim8.Dimtix);
              }

              using (AlignedDimension alDim9 = new AlignedDimension(xLine1Point, xLine2Point, dimLinePoint, "Dimtix = false", dimStyleId))
              {
                alDim9.SetDatabaseDefaults(db);
                space.AppendEntity(alDim9);
                trans.AddNewlyCreatedDBObject(alDim9, true);

                alDim9.TransformBy(Matrix3d.Displacement(new Vector3d(-15, 30, 0)));
                alDim9.Dimtix = false;
                Assert(!alDim9.Dimtix);
              }

              using (AlignedDimension alDim10 = new AlignedDimension(xLine1Point, xLine2Point, dimLinePoint, "Dimsd1 = true, Dimsd2 = false", dimStyleId))
              {
                alDim10.SetDatabaseDefaults(db);
                space.AppendEntity(alDim10);
                trans.AddNewlyCreatedDBObject(alDim10, true);

                alDim10.TransformBy(Matrix3d.Displacement(new Vector3d(-30, 30, 0)));
                // Dimsd1 suppresses the first half of the dimension line and Dimsd2 the second;
                // alDim11 swaps the two flags.
                alDim10.Dimsd1 = true;
                Assert(alDim10.Dimsd1);

                alDim10.Dimsd2 = false;
                Assert(!alDim10.Dimsd2);

                // Dimasz is the arrowhead size, 1.2 here and 2 on alDim11.
                alDim10.Dimasz = 1.2;
                Assert(1.2 == alDim10.Dimasz);
              }

              using (AlignedDimension alDim11 = new AlignedDimension(xLine1Point, xLine2Point, dimLinePoint, "Dimsd1 = false, Dimsd2 = true", dimStyleId))
              {
                alDim11.SetDatabaseDefaults(db);
                space.AppendEntity(alDim11);
                trans.AddNewlyCreatedDBObject(alDim11, true);

                alDim11.TransformBy(Matrix3d.Displacement(new Vector3d(-50, 30, 0)));
                alDim11.Dimsd1 = false;
                Assert(!alDim11.Dimsd1);

                alDim11.Dimsd2 = true;
                Assert(alDim11.Dimsd2);

                alDim11.Dimasz = 2;
                Assert(2 == alDim11.Dimasz);
              }

              using (AlignedDimension alDim12 = new AlignedDimension(xLine1Point, xLine2Point, dimLinePoint, "Dimsoxd = true", dimStyleId))
              {
                alDim12.SetDatabaseDefaults(db);
                space.AppendEntity(alDim12);
                trans.AddNewlyCreatedDBObject(alDim12, true);

                alDim12.TransformBy(Matrix3d.Displacement(new Vector3d(-20, 20, 0)));
                // Dimsoxd suppresses dimension lines drawn outside the extension lines.
                alDim12.Dimsoxd = true;
                Assert(alDim12.Dimsoxd);
              }

              using (AlignedDimension alDim13 = new AlignedDimension(xLine1Point, xLine2Point, dimLinePoint, "Dimsoxd = true", dimStyleId))
              {
                alDim13.SetDatabaseDefaults(db);
                space.AppendEntity(alDim13);
                trans.AddNewlyCreatedDBObject(alDim13, true);

                alDim13.TransformBy(Matrix3d.Displacement(new Vector3d(-40, 20, 0)));
                // Like the radial block, this writes to the style record itself, so the "_Oblique"
                // second arrow block applies to every dimension that references that record and
                // has no own override of it.
                using (DimStyleTableRecord dimStyleTabRec = (DimStyleTableRecord)trans.GetObject(alDim13.DimensionStyle, OpenMode.ForWrite))
                {
                  dimStyleTabRec.Dimblk2s = "_Oblique";
                }

                // for Dimsah = true
                alDim13.Dimsah = true;
                // Dimsah true makes the separate first and second arrow blocks take effect; the
                // flag is reset before the next probe.
                bResult = false;

                try
                {
                  // A negative dimension line extension is the failure case; "eMustBeNonNegative"
                  // sets the flag, and the valid 1 is written afterwards.
                  alDim13.Dimdle = -1;
                }
                catch (System.Exception e1)
                {
                  if (e1.Message == "eMustBeNonNegative")
                    bResult = true;
                }

                alDim13.Dimdle = 1;
                Assert(1 == alDim13.Dimdle);

                WriteLine("dimSt.Dimtxt = {0}", alDim13.Dimdle);

                // Dimarcsym 2 selects no arc-length symbol.
                alDim13.Dimarcsym = 2;
                Assert(2 == alDim13.Dimarcsym);
              }


              // chordPoint is the circle's centre and farChordPoint lies (1, -3, 0) from it, so
              // the diameter measured between them is √10 ≈ 3.162; diaDim2's far point (11, -1,
              // 12.5) gives √17 ≈ 4.123.
              Point3d  chordPoint         = new Point3d(10, 3, 12.5), 
                       farChordPoint      = new Point3d(11, 0, 12.5);


              using (Circle circle2 = new Circle(new Point3d(10, 3, 12.5), Vector3d.ZAxis, 1))
              {
                space.AppendEntity(circle2);
                trans.AddNewlyCreatedDBObject(circle2, true);

                // diaDim is registered before SetDatabaseDefaults is applied; its geometry is then
                // set through properties.
                using (DiametricDimension diaDim = new DiametricDimension())
                {
                  space.AppendEntity(diaDim);
                  trans.AddNewlyCreatedDBObject(diaDim, true);
                  diaDim.SetDatabaseDefaults(db);

                  diaDim.ChordPoint = chordPoint;
                  Assert(chordPoint == diaDim.ChordPoint);

                  diaDim.FarChordPoint = farChordPoint;
                  Assert(farChordPoint  == diaDim.FarChordPoint);

                  diaDim.LeaderLength = 2;
                  Assert(2 == diaDim.LeaderLength);

                  // this  property work when text is forced outside the extension lines.
                  diaDim.Dimtofl = true;
                  Assert(diaDim.Dimtofl);
                  diaDim.DimensionText = "DiametricDimension test";

                  // diaDim, diaDim2 and circle2 all receive the same (-50, 20, 0) displacement, so
                  // the circle centre moves to (-40, 23, 12.5) together with the dimensions' chord
                  // points.
                  diaDim.TransformBy(Matrix3d.Displacement(new Vector3d(-50, 20, 0)));

                  using (DiametricDimension diaDim2 = new DiametricDimension(chordPoint, farChordPoint + new Vector3d(0,-1,0),2, "DiametricDimension2 test", dimStyleId))
                  {
                    space.AppendEntity(diaDim2);
                    trans.AddNewlyCreatedDBObject(diaDim2, true);
                    diaDim2.SetDatabaseDefaults(db);
                    diaDim2.TransformBy(Matrix3d.Displacement(new Vector3d(-50, 20, 0)));
                    diaDim2.Dimtofl = false;

                    Assert(!diaDim2.Dimtofl);
                  }
                }

                circle2.TransformBy(Matrix3d.Displacement(new Vector3d(-50, 20, 0)));
              }

              using (Circle circle3 = new Circle(new Point3d(10, 3, 12.5), Vector3d.ZAxis, 1))
              {
                space.AppendEntity(circle3);
                trans.AddNewlyCreatedDBObject(circle3, true);

                // diaDim3 gets geometry and style from its constructor and never calls
                // SetDatabaseDefaults; it then tests line-related overrides.
                using (DiametricDimension diaDim3 = new DiametricDimension(chordPoint, farChordPoint, 2, "DiametricDimension color test", dimStyleId))
                {
                  space.AppendEntity(diaDim3);
                  trans.AddNewlyCreatedDBObject(diaDim3, true);

                  diaDim3.TransformBy(Matrix3d.Displacement(new Vector3d(-60, 20, 0)));
                  // index counts table entries in enumeration order so that only the third
                  // linetype is assigned; if the table has fewer than three entries, Dimltype is
                  // never set.
                  int index = 0;
                  // open a Line type table for read
                  using (LinetypeTable acLineTypTbl = (LinetypeTable)db.LinetypeTableId.Open(OpenMode.ForRead)) 
                  {
                    // Step through the Line types and use the third one
                    foreach (ObjectId acObjId in acLineTypTbl)
                    {
                      if (index == 2)
                        diaDim3.Dimltype = acObjId;
                      index++;
                    }
                  }
                  // Dimlwd sets the dimension line weight, here 0.50 mm.
                  diaDim3.Dimlwd = LineWeight.LineWeight050;
                  Assert(LineWeight.LineWeight050 == diaDim3.Dimlwd);

                  // ACI 1 is red; Dimclrd colours the dimension line and must compare equal on
                  // read-back.
                  Color lineColor = Color.FromColorIndex(ColorMethod.ByAci, 1);
                  diaDim3.Dimclrd = lineColor;

                  WriteLine("dimDim2.Dimclrd = {0}", diaDim3.Dimclrd);

                  Assert(lineColor == diaDim3.Dimclrd);
                }

                circle3.TransformBy(Matrix3d.Displacement(new Vector3d(-60, 20, 0)));
              }
              #region Point3AngularDimension
              // The default three-point angular dimension is moved first and then given explicit
              // arc, extension-line and vertex points.
              using (Point3AngularDimension angDim = new Point3AngularDimension())
              {
                angDim.SetDatabaseDefaults(db);
                space.AppendEntity(angDim);
                trans.AddNewlyCreatedDBObject(angDim, true);
                angDim.TransformBy(Matrix3d.Displacement(new Vector3d(60.0, 10, 0)));
                Point3d arcPoint       = new Point3d(16.76, 13.64, 0);
                Point3d angXLine1Point = new Point3d(12.68, 13.98, 0);
                Point3d angXLine2Point = new Point3d(13.66, 12.43, 0);
                angDim.ArcPoint = arcPoint;
                Assert(arcPoint == angDim.ArcPoint);

                angDim.XLine1Point = angXLine1Point;
                Assert(angXLine1Point == angDim.XLine1Point);

                angDim.XLine2Point = angXLine2Point;
                Assert(angXLine2Point == angDim.XLine2Point);

                angDim.CenterPoint = angXLine2Point;
                Assert(angXLine2Point == angDim.CenterPoint);

                // Dimse1 suppresses the first extension line; alignDim3 then sets Dimse2 for the
                // second.
                angDim.Dimse1 = true;
                Assert(angDim.Dimse1);

                ObjectId linetypeId;
                // A new linetype record is added to the table, which is opened for write directly
                // on its id; the pattern and dashes are set after Add while the record is still
                // open inside the using.
                using (LinetypeTableRecord linetype = new LinetypeTableRecord())
                using (LinetypeTable linetypeTable = (LinetypeTable)db.LinetypeTableId.Open(OpenMode.ForWrite))
                {
                  linetype.Name = "TestType";
                  // The id returned by Add is kept after the using block closes and disposes the
                  // record, because both extension-line linetype overrides below refer to it.
                  linetypeId = linetypeTable.Add(linetype);
                  linetype.PatternLength = 0.1;
                  linetype.NumDashes = 9;
                  linetype.SetDashLengthAt(0, 0.2);
                  linetype.SetDashLengthAt(1, -0.2);
                }

                // first extension line linetype
                angDim.Dimltex1 = linetypeId;
                Assert(linetypeId == angDim.Dimltex1);

                // extenstion linetype
                angDim.Dimltex2 = linetypeId;
                Assert(linetypeId == angDim.Dimltex2);
                // Dimlwe is the extension-line weight, 0.50 mm, mirroring Dimlwd on the diametric
                // dimension.
                angDim.Dimlwe = LineWeight.LineWeight050;
                Assert(LineWeight.LineWeight050 == angDim.Dimlwe);

                Color dimLineColor = Color.FromColorIndex(ColorMethod.ByAci, 1);
                // Dimclre colours the extension lines; ACI 1 is red.
                angDim.Dimclre = dimLineColor;

                WriteLine("dimDim2.Dimclrd = {0}", angDim.Dimclre);

                Assert(dimLineColor == angDim.Dimclre);

                using (Point3AngularDimension alignDim3 = new Point3AngularDimension(angXLine2Point, angXLine1Point, angXLine2Point, arcPoint, "Point3AngularDimension", dimStyleId))
                {
                  alignDim3.SetDatabaseDefaults(db);
                  space.AppendEntity(alignDim3);
                  trans.AddNewlyCreatedDBObject(alignDim3, true);
                  alignDim3.TransformBy(Matrix3d.Displacement(new Vector3d(70.0, 10, 0)));

                  alignDim3.Dimse2 = true;
                  Assert(alignDim3.Dimse2);

                  // Dimexe sets how far the extension lines run past the dimension line, and
                  // Dimexo their offset from the origin points.
                  alignDim3.Dimexe = 1;
                  Assert(1 == alignDim3.Dimexe);

                  alignDim3.Dimexo = 1;
                  Assert(1 == alignDim3.Dimexo);

                  alignDim3.Dimltex1 = linetypeId;
                  Assert(linetypeId == alignDim3.Dimltex1);

                  // extension linetype
                  alignDim3.Dimltex2 = linetypeId;
                  Assert(linetypeId == alignDim3.Dimltex2);
                }

                // Dimfxlen is written once with the fixed-length flag off and once with it on;
                // each write must read back as written.
                angDim.DimfxlenOn = false;
                Assert(!angDim.DimfxlenOn);
                angDim.Dimfxlen = 1;
                Assert(1 == angDim.Dimfxlen);

                angDim.DimfxlenOn = true;
                Assert(angDim.DimfxlenOn);

                angDim.Dimfxlen = -1;
                Assert(-1 == angDim.Dimfxlen);

                using (Point3AngularDimension angDim2 = new Point3AngularDimension(angXLine2Point, angXLine1Point, angXLine2Point, arcPoint, "<>", dimStyleId))
                {
                  angDim2.SetDatabaseDefaults(db);
                  space.AppendEntity(angDim2);
                  trans.AddNewlyCreatedDBObject(angDim2, true);
                  angDim2.TransformBy(Matrix3d.Displacement(new Vector3d(80.0, 10, 0)));

                  // Dimlfac multiplies linear measurements before display, so a length of 2 would
                  // show as 3 with this factor of 1.5.
                  angDim2.Dimlfac = 1.5;
                  Assert(1.5 == angDim2.Dimlfac);

                  // Dimlunit 3 selects engineering units.
                  angDim2.Dimlunit = 3;
                  Assert(3 == angDim2.Dimlunit);

                  // Dimdsep sets the decimal separator character, here a comma.
                  char dimDec = ',';
                  angDim2.Dimdsep = dimDec;
                  Assert(dimDec == angDim2.Dimdsep);
                }

                using (Point3AngularDimension angDim3 = new Point3AngularDimension(angXLine2Point, angXLine1Point, angXLine2Point, arcPoint, "<>", dimStyleId))
                {
                  angDim3.SetDatabaseDefaults(db);
                  space.AppendEntity(angDim3);
                  trans.AddNewlyCreatedDBObject(angDim3, true);
                  angDim3.TransformBy(Matrix3d.Displacement(new Vector3d(90.0, 10, 0)));

                  // Dimlunit 5 is fractional units, which is why Dimfrac (1, diagonal stacking) is
                  // set next.
                  angDim3.Dimlunit = 5;
                  Assert(5 == angDim3.Dimlunit);

                  angDim3.Dimfrac = 1;
                  Assert(1 == angDim3.Dimfrac);

                  // Dimaunit 3 formats angles in radians.
                  angDim3.Dimaunit = 3;
                  Assert(3 == angDim3.Dimaunit);

                  // In Dimpost the measured value replaces "<>", so a measurement of 1 would
                  // display as "mm1mm".
                  angDim3.Dimpost = "mm<>mm";

                  // Dimlim turns on limits display; Dimtfac 0.5 scales tolerance text to half the
                  // main text height.
                  angDim3.Dimlim = true;
                  Assert(angDim3.Dimlim);

                  angDim3.Dimtfac = 0.5;
                  Assert(0.5 == angDim3.Dimtfac);

                  // The formatted string can contain braces, which are replaced with spaces here
                  // and on the next line before the string is printed.
                  string measure =  angDim3.FormatMeasurement(angDim3.Measurement, "Length <> " ).Replace("{"," ");
                  measure = measure.Replace("}", " ");
                  WriteLine("FormatMeasurement = " + measure);
                }

                using (AlignedDimension alDim14 = new AlignedDimension())
                {
                  space.AppendEntity(alDim14);
                  trans.AddNewlyCreatedDBObject(alDim14, true);
                  alDim14.SetDatabaseDefaults(db);
                  // Unlike the earlier aligned dimensions, this one uses the database's current
                  // dimension style instead of dimStyleId.
                  alDim14.DimensionStyle = db.Dimstyle;

                  // The extension points are 6 units apart, so the measured length is 6; the
                  // tolerance set below would then display as 6 with +0.1 and -0.1.
                  alDim14.XLine1Point = new Point3d(0, 2, 0);
                  alDim14.XLine2Point = new Point3d(6, 2, 0);
                  alDim14.DimLinePoint = new Point3d(3, 3, 0);

                  // Turn on tolerance values and set them at 0.1 for the upper
                  // and lower limits
                  alDim14.Dimtol = true;
                  Assert(alDim14.Dimtol );
                  alDim14.Dimtp = 0.1;
                  Assert(0.1 == alDim14.Dimtp );
                  alDim14.Dimtm = 0.1;
                  Assert(0.1 == alDim14.Dimtm);

                  // Turn on alternate unit display
                  alDim14.Dimalt = true;
                  Assert(alDim14.Dimalt);
                  alDim14.Dimpost = "<> meters";

                  // Transform the dimension
                  alDim14.TransformBy(Matrix3d.Displacement(new Vector3d(0, 30, 0)));

                  #region for testing Measurement and FormatMeasurement,DimBlockId DimBlockPosition RecomputeDimensionBlock
                  // so the dimension will recompute the text
                  alDim14.RecomputeDimensionBlock(true);
                  ObjectId dimBlock = alDim14.DimBlockId;
                  // FormatMeasurement takes the numeric Measurement (6 here) and produces display
                  // text from the "Lenght <> " template.
                  string measurement = alDim14.FormatMeasurement(alDim14.Measurement, "Lenght <> ");
                  WriteLine("FormatMeasurement = " + measurement);
                  alDim14.RecomputeDimensionBlock(true);
                  #endregion

                  #region for testing Dimstyle, DimStyleTableRecord, SetDimstyleData, GetDimstyleData(), PointTip, ArrowSize
                  Color dimDimclrd = Color.FromColorIndex(ColorMethod.ByAci, 1);
                  // The style data read from alDim14 is placed in a using block so that the
                  // returned record is disposed when the block ends.
                  using (DimStyleTableRecord dimStCopy = alDim14.GetDimstyleData())
                  {
                    // for DimStyleTableRecord and GetDimstyleData loading from alDim14
                    dimStCopy.Dimclrd = dimDimclrd; //Get another color

                    WriteLine("dimStCopy.Name " + dimStCopy.Name);
                    WriteLine("dimStCopy.Dimclrd " + dimStCopy.Dimclrd);
                    WriteLine("dimStCopy.Dimclrt " + dimStCopy.Dimclrt);

                    // for SetDimstyleData(DimStyleTableRecord sourceDimstyleData) loading to alDim15
                    using (AlignedDimension alDim15 = new AlignedDimension())
                    {
                      space.AppendEntity(alDim15);
                      alDim15.SetDatabaseDefaults(db);
                      trans.AddNewlyCreatedDBObject(alDim15, true);
                      // SetDimstyleData applies the edited record to alDim15; the assert checks
                      // that the red Dimclrd, set only on that record, now appears on alDim15.
                      alDim15.SetDimstyleData(dimStCopy);
                      Assert(dimDimclrd == alDim15.Dimclrd);

                      WriteLine("alDim3.Dimclrd " + alDim15.Dimclrd);
                      WriteLine("alDim3.Dimclrt " + alDim15.Dimclrt);
                    }
                  }
                  #endregion
                }

                // alDim20 has no explicit style and is used for rounding, precision, zero
                // suppression and alternate-unit settings.
                using (AlignedDimension alDim20 = new AlignedDimension())
                {
                  space.AppendEntity(alDim20);
                  trans.AddNewlyCreatedDBObject(alDim20, true);
                  alDim20.SetDatabaseDefaults(db);
                  alDim20.XLine1Point = new Point3d(0, 2, 0);
                  alDim20.XLine2Point = new Point3d(6, 2, 0);
                  alDim20.DimLinePoint = new Point3d(3, 3, 0);

                  // Turn on tolerance values and set them at 0.1 for the upper
                  // and lower limits
                  alDim20.Dimtol = true;
                  alDim20.Dimtp = 0.1;
                  alDim20.Dimtm = 0.1;

                  alDim20.Dimtolj = 2;
                  Assert(2 == alDim20.Dimtolj);

                  // Dimrnd 0.05 rounds the primary value to the nearest 0.05, so a length of 6
                  // stays 6.
                  alDim20.Dimrnd = 0.05;
                  Assert(0.05 == alDim20.Dimrnd);

                  alDim20.Dimaltrnd = 0.05;
                  Assert(0.05 == alDim20.Dimaltrnd);

                  // Dimadec, Dimdec, Dimaltd, Dimtdec and Dimalttd set the decimal places for
                  // angular, primary, alternate, tolerance and alternate-tolerance values; each is
                  // set to 3.
                  alDim20.Dimadec = 3;
                  Assert(3 == alDim20.Dimadec);

                  alDim20.Dimdec = 3;
                  Assert(3 == alDim20.Dimdec);

                  alDim20.Dimaltd = 3;
                  Assert(3 == alDim20.Dimaltd);

                  alDim20.Dimtdec = 3;
                  Assert(3 == alDim20.Dimtdec);

                  alDim20.Dimalttd = 3;
                  Assert(3 == alDim20.Dimalttd);

                  // Value 12 combines bit 4 (suppress leading zeros) and bit 8 (suppress trailing
                  // zeros) for decimal units; the alternate and tolerance variants below use the
                  // same value.
                  alDim20.Dimzin = 12;
                  Assert(12 == alDim20.Dimzin);

                  alDim20.Dimaltz = 12;
                  Assert(12 == alDim20.Dimaltz);

                  alDim20.Dimtzin = 12;
                  Assert(12 == alDim20.Dimtzin);

                  alDim20.Dimalttz = 12;
                  Assert(12 == alDim20.Dimalttz);

                  alDim20.Dimalt = true;
                  Assert(alDim20.Dimalt);

                  // Dimaltf is the alternate-unit factor, so the length of 6 gives an alternate
                  // value of 6 × 5.0 = 30 before formatting.
                  alDim20.Dimaltf = 5.0;
                  Assert(5.0 == alDim20.Dimaltf);

                  alDim20.Dimaltu = 1;
                  Assert(1 == alDim20.Dimaltu);

                  // Dimapost "<>mm" places "mm" after the alternate value.
                  alDim20.Dimapost = "<>mm";

                  // Transform the dimension
                  alDim20.TransformBy(Matrix3d.Displacement(new Vector3d(0, 40, 0)));

                  #region for testing Measurement, FormatMeasurement, TextLineSpacingFactor, TextLineSpacingStyle + Prefix/Alt+Suffix;
                  string measurement1 = alDim20.FormatMeasurement(alDim20.Measurement, "Lenght <> ");
                  WriteLine("FormatMeasurement = " + measurement1);
                  // DimBlockPosition is printed only for inspection; nothing is asserted about it.
                  WriteLine("DimBlockPosition = " + alDim20.DimBlockPosition.ToString());
                  // for testing dim TextLineSpacingFactor
                  alDim20.TextLineSpacingFactor = 2;
                  Assert(2 == alDim20.TextLineSpacingFactor);

                  alDim20.TextLineSpacingStyle = LineSpacingStyle.AtLeast;
                  Assert(LineSpacingStyle.AtLeast == alDim20.TextLineSpacingStyle);

                  // The five leading-zero flags are set one after another and then read back
                  // together.
                  alDim20.SuppressLeadingZeros = true;
                  alDim20.AltSuppressLeadingZeros = true;
                  alDim20.ToleranceSuppressLeadingZeros = true;
                  alDim20.AltToleranceSuppressLeadingZeros = true;
                  alDim20.SuppressAngularLeadingZeros = true;
                  Assert(alDim20.SuppressLeadingZeros);
                  Assert(alDim20.AltSuppressLeadingZeros);
                  Assert(alDim20.ToleranceSuppressLeadingZeros);
                  Assert(alDim20.AltToleranceSuppressLeadingZeros);
                  Assert(alDim20.SuppressAngularLeadingZeros);

                  // The trailing-zero flags follow the same pattern as the leading-zero flags
                  // above.
                  alDim20.SuppressTrailingZeros = true;
                  alDim20.AltSuppressTrailingZeros = true;
                  alDim20.ToleranceSuppressTrailingZeros = true;
                  alDim20.AltToleranceSuppressTrailingZeros = true;
                  alDim20.SuppressAngularTrailingZeros = true;
                  Assert(alDim20.SuppressTrailingZeros);
                  Assert(alDim20.AltSuppressTrailingZeros);
                  Assert(alDim20.ToleranceSuppressTrailingZeros);
                  Assert(alDim20.AltToleranceSuppressTrailingZeros);
                  Assert(alDim20.SuppressAngularTrailingZeros);

                  // Dimzin is read after the Suppress setters above, so the local holds whatever
                  // value those setters left.
                  short Dimzin = alDim20.Dimzin;// for testing RotatedDimension Dimzin
                  alDim20.SuppressZeroFeet = true;
                  alDim20.AltSuppressZeroFeet = true;
                  alDim20.ToleranceSuppressZeroFeet = true;
                  alDim20.AltToleranceSuppressZeroFeet = true;
                  Assert(alDim20.SuppressZeroFeet);
                  Assert(alDim20.AltSuppressZeroFeet);
                  Assert(alDim20.ToleranceSuppressZeroFeet);
                  Assert(alDim20.AltToleranceSuppressZeroFeet);

                  alDim20.SuppressZeroInches = true;
                  alDim20.AltSuppressZeroInches = true;
                  alDim20.ToleranceSuppressZeroInches = true;
                  alDim20.AltToleranceSuppressZeroInches = true;
                  Assert(alDim20.SuppressZeroInches);
                  Assert(alDim20.AltSuppressZeroInches);
                  Assert(alDim20.ToleranceSuppressZeroInches);
                  Assert(alDim20.AltToleranceSuppressZeroInches);
                  // Dimazin is read after all Suppress setters for the same reason as Dimzin
                  // above.
                  short Dimazin = alDim20.Dimazin;// for testing RotatedDimension Dimazin
                  string value1 = "mm";
                  // The same "mm" string is used for the alternate suffix and prefix and then for
                  // the primary prefix and suffix; only the alternate pair is asserted.
                  alDim20.AlternateSuffix = value1;
                  alDim20.AlternatePrefix = value1;
                  Assert(value1 == alDim20.AlternatePrefix);
                  Assert(value1 == alDim20.AlternateSuffix);
                  alDim20.Prefix = value1;
                  alDim20.Suffix = value1;
                  #endregion

                }
                // alDim31 sits at x 30–36, away from the other default-style dimensions, and tests
                // dynamic, elevation and text placement properties.
                using (AlignedDimension alDim31 = new AlignedDimension())
                {
                  space.AppendEntity(alDim31);
                  trans.AddNewlyCreatedDBObject(alDim31, true);

                  alDim31.SetDatabaseDefaults(db);

                  alDim31.XLine1Point = new Point3d(30, 2, 0);
                  alDim31.XLine2Point = new Point3d(36, 2, 0);
                  alDim31.DimLinePoint = new Point3d(33, 3, 0);

                  // DynamicDimension, Elevation and TextAttachment are per-dimension settings;
                  // each is checked on read-back.
                  alDim31.DynamicDimension = true;
                  Assert(alDim31.DynamicDimension);

                  alDim31.Elevation = 2;
                  Assert(2 == alDim31.Elevation);

                  alDim31.TextAttachment = AttachmentPoint.TopCenter;
                  Assert(AttachmentPoint.TopCenter == alDim31.TextAttachment);
                  #region for DIMUPT variables
                  // Dimupt lets the user position the text, and Dimtvp sets the text's vertical
                  // offset relative to the dimension line.
                  alDim31.Dimupt = true;
                  Assert(alDim31.Dimupt);

                  alDim31.Dimtvp = 1.22;
                  Assert(1.22 == alDim31.Dimtvp);

                  // A nonzero Dimtsz draws tick marks of size 0.5 in place of arrowheads.
                  alDim31.Dimtsz = 0.5;
                  Assert(0.5 == alDim31.Dimtsz);

                  // Dimjogang is an angle in radians (0.5 is about 28.6°), and Dimdli is the
                  // spacing between baseline dimension lines.
                  alDim31.Dimjogang = 0.5;
                  Assert(0.5 == alDim31.Dimjogang);

                  alDim31.Dimdli = 0.5;
                  Assert(0.5 == alDim31.Dimdli);
                  #endregion
                }
              }
              #endregion
            }
          // Commit runs only after every using block has finished, so all entities, styles and
          // linetypes created above are written to the database together.
          trans.Commit();
        }

        // The database is saved after the transaction has committed, so the saved file contains
        // everything created above.
        SaveAs(db, string.Format("DimensionTest_"));
      }
    }
    #endregion
  }
}
