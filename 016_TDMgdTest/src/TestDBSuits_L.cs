/*
 * Builds test drawings that exercise helix, raster image and 3D face entities through the Teigha
 * .NET database API. Each test method calls CreateDatabase(true, true), opens the current space
 * block record for write inside a transaction, appends new entities, registers them with the
 * transaction, sets properties and checks many of them with Assert, then commits and writes the
 * drawing through SaveAs under a name prefix. HelixTest runs HelixTestDevEx first, so one call
 * produces two drawings. In RasterImageTest a single image definition, stored in the image
 * dictionary, is shared by five raster entities through its object id.
 */
namespace TD_MgdTest
{
  using System;
  using Teigha.Runtime;
  using Teigha.Geometry;
  using Teigha.Colors;
  using Teigha.DatabaseServices;

  partial class Test : TestCore
  {
    /// <summary>
    /// Lays out thirteen helices, all with their axis along Y, in three rows at Y = 0, 10 and 20.
    /// Each one is appended and registered before its inputs are set, and CreateHelix is called
    /// last. Later helices start from an earlier one with CopyFrom and change one or two inputs, so
    /// neighbours in a row differ in a single setting such as Constrain, Turns, TurnHeight, Twist
    /// or a radius.
    /// </summary>
    private void HelixTestDevEx()
    {
      // The using block disposes the database only after SaveAs has written it.
      using (Database database = CreateDatabase(true, true))
      {
        using (Transaction tr = database.TransactionManager.StartTransaction())
        {
          // The block record is disposed when this block ends, before tr.Commit runs further down.
          using (BlockTableRecord btr = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            Helix hel1 = new Helix();
            // The helix is owned by the current space before any geometry is assigned, so every
            // later property change is made on a database-resident object.
            btr.AppendEntity(hel1);
            tr.AddNewlyCreatedDBObject(hel1, true);
            hel1.AxisVector = Vector3d.YAxis;
            // The start point is 0.5 units along X from the axis point set on the next line. Later
            // helices mostly use an offset of 2.
            hel1.StartPoint = new Point3d(0.5, 0.0, 0.0);
            hel1.SetAxisPoint(new Point3d(), false);
            // Constrain is set to Height before Height and Turns are given. Other helices feed the
            // same kind of inputs under TurnHeight or Turns so the results can be compared.
            hel1.Constrain = ConstrainType.Height;
            hel1.TopRadius = 2.0;
            hel1.Height = 7;
            hel1.Turns = 4;
            // CreateHelix comes after every input is in place. All thirteen helices follow this
            // order.
            hel1.CreateHelix();

            Helix hel2 = new Helix();
            btr.AppendEntity(hel2);
            tr.AddNewlyCreatedDBObject(hel2, true);
            hel2.AxisVector = new Vector3d(0.0, 1.0, 0.0);
            hel2.StartPoint = new Point3d(-8.0, 0.0, 0.0);
            hel2.SetAxisPoint(new Point3d(-10.0, 0.0, 0.0), false);
            // A top radius of zero is an edge case, placed next to hel1 for comparison.
            hel2.TopRadius = 0.0;
            hel2.Constrain = ConstrainType.Height;
            hel2.Height = 7;
            hel2.Turns = 4;
            hel2.CreateHelix();

            Helix hel3 = new Helix();
            btr.AppendEntity(hel3);
            tr.AddNewlyCreatedDBObject(hel3, true);
            // CopyFrom takes over hel2's settings. Only the position, the axis point and a top
            // radius of 0.5 are changed, so hel3 differs from hel2 only in the top radius.
            hel3.CopyFrom(hel2);
            hel3.StartPoint = new Point3d(-18.0, 0.0, 0.0);
            hel3.SetAxisPoint(new Point3d(-20.0, 0.0, 0.0), false);
            hel3.TopRadius = 0.5;
            hel3.CreateHelix();

            Helix hel4 = new Helix();
            btr.AppendEntity(hel4);
            tr.AddNewlyCreatedDBObject(hel4, true);
            // This copies hel1, but the start point sits 2 units from the axis point at (10,0,0)
            // instead of hel1's 0.5.
            hel4.CopyFrom(hel1);
            hel4.StartPoint = new Point3d(12.0, 0.0, 0.0);
            hel4.SetAxisPoint(new Point3d(10.0, 0.0, 0.0), false);
            hel4.TopRadius = 2.0;
            hel4.CreateHelix();

            Helix hel5 = new Helix();
            btr.AppendEntity(hel5);
            tr.AddNewlyCreatedDBObject(hel5, true);
            // No StartPoint is set here, so any start point carried over by CopyFrom from hel1 is
            // kept while the axis point moves to (20,0,0). BaseRadius is then forced to zero as an
            // edge case.
            hel5.CopyFrom(hel1);
            hel5.SetAxisPoint(new Point3d(20.0, 0.0, 0.0), false);
            hel5.BaseRadius = 0.0;
            hel5.TopRadius = 2.0;
            hel5.CreateHelix();

            Helix hel6 = new Helix();
            btr.AppendEntity(hel6);
            tr.AddNewlyCreatedDBObject(hel6, true);
            // This is the template for the Y = 10 and Y = 20 rows: 3 turns, height 4, top radius
            // 2, start point 2 units from the axis point. Here Constrain is assigned after Turns,
            // not before.
            hel6.AxisVector = Vector3d.YAxis;
            hel6.TopRadius = 2.0;
            hel6.StartPoint = new Point3d(-18.0, 10.0, 0.0);
            hel6.SetAxisPoint(new Point3d(-20.0, 10.0, 0.0), false);
            hel6.Turns = 3.0;
            hel6.Constrain = ConstrainType.Height;
            hel6.Height = 4;
            hel6.CreateHelix();

            Helix hel7 = new Helix();
            btr.AppendEntity(hel7);
            tr.AddNewlyCreatedDBObject(hel7, true);
            // This has the same 3 turns as hel6, but Constrain is TurnHeight and Height is 7
            // instead of 4.
            hel7.CopyFrom(hel6);
            hel7.StartPoint = new Point3d(-12.0, 10.0, 0.0);
            hel7.SetAxisPoint(new Point3d(-14.0, 10.0, 0.0), false);
            hel7.Turns = 3.0;
            hel7.Constrain = ConstrainType.TurnHeight;
            hel7.Height = 7;
            hel7.CreateHelix();

            Helix hel8 = new Helix();
            btr.AppendEntity(hel8);
            tr.AddNewlyCreatedDBObject(hel8, true);
            // This takes hel7's inputs but switches Constrain to Turns, keeping Height 7 and Turns
            // 3. Only the constraint differs from hel7.
            hel8.CopyFrom(hel7);
            hel8.StartPoint = new Point3d(-6.0, 10.0, 0.0);
            hel8.SetAxisPoint(new Point3d(-8.0, 10.0, 0.0), false);
            hel8.Turns = 3.0;
            hel8.Constrain = ConstrainType.Turns;
            hel8.Height = 7;
            hel8.CreateHelix();

            Helix hel9 = new Helix();
            btr.AppendEntity(hel9);
            tr.AddNewlyCreatedDBObject(hel9, true);
            // Built from hel6 with Constrain Turns and a TurnHeight of 2 instead of a Height. It
            // pairs with hel10, which uses TurnHeight as the constraint.
            hel9.CopyFrom(hel6);
            hel9.StartPoint = new Point3d(-0.0, 10.0, 0.0);
            hel9.SetAxisPoint(new Point3d(-2.0, 10.0, 0.0), false);
            hel9.Constrain = ConstrainType.Turns;
            hel9.TurnHeight = 2;
            hel9.CreateHelix();

            Helix hel10 = new Helix();
            btr.AppendEntity(hel10);
            tr.AddNewlyCreatedDBObject(hel10, true);
            // This is the TurnHeight counterpart of hel9, with the same TurnHeight of 2.
            hel10.CopyFrom(hel6);
            hel10.StartPoint = new Point3d(6.0, 10.0, 0.0);
            hel10.SetAxisPoint(new Point3d(4.0, 10.0, 0.0), false);
            hel10.Constrain = ConstrainType.TurnHeight;
            hel10.TurnHeight = 2;
            hel10.CreateHelix();

            Helix hel11 = new Helix();
            btr.AppendEntity(hel11);
            tr.AddNewlyCreatedDBObject(hel11, true);
            hel11.CopyFrom(hel6);
            hel11.StartPoint = new Point3d(-18.0, 20.0, 0.0);
            hel11.SetAxisPoint(new Point3d(-20.0, 20.0, 0.0), false);
            // Apart from its position, the only change from hel6 is Twist = false. hel12 and hel13
            // inherit this setting through CopyFrom.
            hel11.Twist = false;
            hel11.CreateHelix();

            Helix hel12 = new Helix();
            btr.AppendEntity(hel12);
            tr.AddNewlyCreatedDBObject(hel12, true);
            // hel12 and hel13 both set Turns to 5 on the untwisted template. They differ only in
            // Constrain (TurnHeight here, Height in hel13).
            hel12.CopyFrom(hel11);
            hel12.StartPoint = new Point3d(-12.0, 20.0, 0.0);
            hel12.SetAxisPoint(new Point3d(-14.0, 20.0, 0.0), false);
            hel12.Constrain = ConstrainType.TurnHeight;
            hel12.Turns = 5;
            hel12.CreateHelix();

            Helix hel13 = new Helix();
            btr.AppendEntity(hel13);
            tr.AddNewlyCreatedDBObject(hel13, true);
            hel13.CopyFrom(hel11);
            hel13.StartPoint = new Point3d(-6.0, 20.0, 0.0);
            hel13.SetAxisPoint(new Point3d(-8.0, 20.0, 0.0), false);
            hel13.Constrain = ConstrainType.Height;
            hel13.Turns = 5;
            hel13.CreateHelix();
          }
          // Committing keeps the appended helices. A transaction disposed without Commit is rolled
          // back.
          tr.Commit();
        }
        // String.Format with no arguments returns the text unchanged, so the prefix is passed as
        // written.
        SaveAs(database, String.Format("HelixTestDevEx_"));
      }
    }
    /// <summary>
    /// Test Helix
    /// </summary>
    private void HelixTest()
    {
      // HelixTestDevEx runs first and saves its own drawing, before this method's separate
      // database is created.
      HelixTestDevEx();
      using (Database database = CreateDatabase(true, true))
      {
        // The transaction manager is kept in a local because the first helix is registered through
        // tmpTM.AddNewlyCreatedDBObject. That call targets the top transaction, which is tr.
        TransactionManager tmpTM = database.TransactionManager;
        using (Transaction tr = tmpTM.StartTransaction())
        {
          using (BlockTableRecord btr = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            Helix hel = new Helix();
            btr.AppendEntity(hel);
            tmpTM.AddNewlyCreatedDBObject(hel, true);
            // Each setter is followed by an Assert that reads the value back, checking a plain
            // set/get round trip on one helix.
            hel.Height = 2.0;
            Assert(2.0 == hel.Height);
            hel.Turns = 20.0;
            Assert(20.0 == hel.Turns);
            hel.AxisVector = Vector3d.ZAxis;
            Assert(Vector3d.ZAxis == hel.AxisVector);
            Point3d ptTest = new Point3d(10.0, 3.0, 10.5);
            // SetAxisPoint is called with true here, while HelixTestDevEx always passes false. The
            // Assert only checks that the point reads back unchanged.
            hel.SetAxisPoint(ptTest, true);
            Assert(ptTest == hel.GetAxisPoint());
            // The start point differs from the axis point only in X, by 1 unit, with the same Y
            // and Z.
            ptTest = new Point3d(11.0, 3.0, 10.5);
            hel.StartPoint = ptTest;
            Assert(ptTest == hel.StartPoint);
            hel.BaseRadius = 0.8;
            hel.TopRadius = 0.4;
            Assert(0.4 == hel.TopRadius);
            double dBaseRadius = hel.BaseRadius;
            // CreateHelix runs before Color, Constrain, Twist and TurnHeight are changed. Those
            // later values are asserted on their own and are not followed by another CreateHelix.
            hel.CreateHelix();
            hel.Color = Color.FromRgb(208, 83, 204);
            hel.Constrain = ConstrainType.Height;
            Assert(ConstrainType.Height == hel.Constrain);
            hel.Twist = true;
            Assert(hel.Twist == true);
            hel.TurnHeight = 2.0;
            Assert(2.0 == hel.TurnHeight);
            double dTotalLength = hel.TotalLength;
            // Test Set/get properties
            {
                // The second helix checks how the start point relates to the axis. Its axis is
                // along Y through (-20,10,0), and it is given a start point of (-18,20,0). The
                // Assert below requires the stored Y to be 10, not 20, so the start point must end
                // up in the plane through the axis point.
                Helix helix = new Helix();
                btr.AppendEntity(helix);
                tr.AddNewlyCreatedDBObject(helix, true);
                helix.AxisVector = Vector3d.YAxis;
                helix.TopRadius = 2.0;
                helix.SetAxisPoint(new Point3d(-20.0, 10.0, 0.0), false);
                helix.Turns = 3.0;
                helix.Constrain = ConstrainType.Height;
                helix.Height = 4;
                helix.StartPoint = new Point3d(-18.0, 20.0, 0.0);
                Point3d ptLoc = helix.StartPoint;
                // If the start point were kept exactly as passed, Y would read 20 and this Assert
                // would fail.
                Assert(10.0 == ptLoc.Y);
                helix.Twist = false;
                helix.CreateHelix();
            }
          }
          // This commit makes both helices part of the saved drawing.
          tr.Commit();
        }
        SaveAs(database, String.Format("HelixTest_"));
      }
    }
    /// <summary>
    /// Loads testImage.jpg into one image definition, then attaches it to five raster images that
    /// test orientation, clipping, fade and rotation. Afterwards it stores a RasterVariables object
    /// in the named objects dictionary and checks a standalone one.
    /// </summary>
    private void RasterImageTest()
    {
        using (Database database = CreateDatabase(true, true))
        {
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                // Unlike the helix tests, the current space is opened through tr.GetObject.
                using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                {
                    // With scale 30 the image's U and V vectors are 30 long, which the Width and
                    // Height checks later expect (above 29.999999). The angle is in radians: 1.0
                    // is expected back as Rotation between 0.9999999 and 1.00000001.
                    double scale = 30.0;
                    double angle = 1.0;
                    string file = GetFileForRead("testImage.jpg", "*.jpg");
                    // CreateImageDictionary returns the id of the dictionary that holds image
                    // definitions. New definitions are added to it under a key.
                    ObjectId idDictImageDef = RasterImageDef.CreateImageDictionary(database);
                    {
                        using (DBDictionary dictImageDef = (DBDictionary)idDictImageDef.GetObject(OpenMode.ForWrite))
                        {
                            ObjectId imageDefId;
                            {
                                using (RasterImage pdbRaster = new RasterImage())
                                {
                                    btr.AppendEntity(pdbRaster);
                                    tr.AddNewlyCreatedDBObject(pdbRaster, true);
                                    // For a path ending in testImage.jpg the key becomes
                                    // "testImage".
                                    string imageDefKey = System.IO.Path.GetFileNameWithoutExtension(file);
                                    using (RasterImageDef pdbRasterImageDef = new RasterImageDef())
                                    {
                                        // The definition is added to the dictionary before its
                                        // source file is set and loaded. The returned id is what
                                        // all five raster images later share.
                                        imageDefId = dictImageDef.SetAt(imageDefKey, pdbRasterImageDef);
                                        pdbRasterImageDef.SourceFileName = file;
                                        // Load reads the image file. The pixel-size checks later
                                        // (445 high, 692 wide) depend on this exact test image.
                                        pdbRasterImageDef.Load();
                                        pdbRaster.AssociateRasterDef(pdbRasterImageDef);
                                        bool quickTransparency = false;
                                        pdbRasterImageDef.GetEntityCount(out quickTransparency);
                                    }
                                    // The definition wrapper has been disposed by now, so the
                                    // entity is bound again through the saved id, and the Assert
                                    // confirms the id reads back.
                                    pdbRaster.ImageDefId = imageDefId;
                                    Assert(imageDefId == pdbRaster.ImageDefId, "imageDefId == pdbRaster.ImageDefId");
                                    Vector3d v1 = Vector3d.XAxis * scale;
                                    Vector3d v2 = Vector3d.YAxis * scale;
                                    Point3d p0 = new Point3d(10, 10, 0);
                                    Point3d ptTest = new Point3d(40, 40, 0);
                                    // The Assert that follows requires Position to read (40,40,0):
                                    // p0 (10,10,0) plus v1 (30,0,0) plus v2 (0,30,0), not p0
                                    // itself.
                                    pdbRaster.Orientation = new CoordinateSystem3d(p0, v1.RotateBy(0, Vector3d.ZAxis), v2.RotateBy(0, Vector3d.ZAxis));
                                    Assert(pdbRaster.Position == ptTest, String.Format("{0} == ptTest", pdbRaster.Position));

                                    Vector2d v = pdbRaster.Scale;

                                    pdbRaster.ImageTransparency = false;
                                    Assert(!pdbRaster.ImageTransparency, "!pdbRaster.ImageTransparency");
                                    // The orientation is set again with both vectors rotated 1
                                    // radian about Z. This rotation is what the Rotation check
                                    // near 1.0 relies on.
                                    pdbRaster.Orientation = new CoordinateSystem3d(p0, v1.RotateBy(angle, Vector3d.ZAxis), v2.RotateBy(angle, Vector3d.ZAxis));
                                    CoordinateSystem3d coords = pdbRaster.Orientation;
                                    Assert(coords == pdbRaster.Orientation, String.Format("CoordSys3d == {0}", pdbRaster.Orientation));
                                    pdbRaster.ShowImage = true;
                                    Assert(pdbRaster.ShowImage, "pdbRaster.ShowImage");
                                    pdbRaster.Brightness = 50;
                                    Assert(50 == pdbRaster.Brightness, String.Format("50 == {0}", pdbRaster.Brightness));
                                    pdbRaster.Contrast = 50;
                                    Assert(50 == pdbRaster.Contrast, String.Format("50 == {0}", pdbRaster.Contrast));
                                    // Width and Height come from the 30-unit vectors. The checks
                                    // use a strict lower bound instead of an exact equality.
                                    Assert(29.999999 < pdbRaster.Height, String.Format("29.999999 < {0}", pdbRaster.Height));
                                    Assert(29.999999 < pdbRaster.Width, String.Format("29.999999 < {0}", pdbRaster.Width));
                                    Assert(445 == pdbRaster.ImageHeight, String.Format("445 == {0}", pdbRaster.ImageHeight));
                                    Assert(692 == pdbRaster.ImageWidth, String.Format("692 == {0}", pdbRaster.ImageWidth));
                                    Assert(0.9999999 < pdbRaster.Rotation && pdbRaster.Rotation < 1.00000001, String.Format("Rotation {0}", pdbRaster.Rotation));
                                    Assert(pdbRaster.Path == file, String.Format("ImageName {0}", pdbRaster.Path));
                                    string testImageName = "testImageName";
                                    pdbRaster.Name = testImageName;
                                    Assert(pdbRaster.Name == testImageName, String.Format("Name {0}", pdbRaster.Name));
                                    var t = pdbRaster.PixelToModelTransform;
                                    // ImageSize is asked for with true and with false, and the two
                                    // results must match in both X and Y.
                                    Vector2d ImageSize = pdbRaster.ImageSize(true);
                                    Vector2d ImageSizeCached = pdbRaster.ImageSize(false);
                                    Assert(ImageSize.X == ImageSizeCached.X, String.Format("ImageSize.X {0}, ImageSizeCached.X {1}", ImageSize.X, ImageSizeCached.X));
                                    Assert(ImageSize.Y == ImageSizeCached.Y, String.Format("ImageSize.Y {0}, ImageSizeCached.Y {1}", ImageSize.Y, ImageSizeCached.Y));
                                    pdbRaster.DisplayOptions = ImageDisplayOptions.Show;
                                    using (Wipeout pWipeOut = new Wipeout())
                                    {
                                        // The wipeout boundary is a 20 by 20 square with corners
                                        // (0,0) and (20,20), set with Z as its normal.
                                        Point2dCollection v2dPointColSet = new Point2dCollection(new Point2d[]{new Point2d(0, 0), new Point2d(20, 0), new Point2d(20, 20), new Point2d(0, 20) });
                                        pWipeOut.SetFrom(v2dPointColSet, Vector3d.ZAxis);
                                        btr.AppendEntity(pWipeOut);
                                    }
                                }
                            }
                            {
                                // The second image shares the same definition at 10 units per side
                                // from (50,50,0). It checks DisplayOptions and Fade, then resets
                                // clipping to the whole image.
                                using (RasterImage pdbRaster = new RasterImage())
                                {
                                    btr.AppendEntity(pdbRaster);
                                    tr.AddNewlyCreatedDBObject(pdbRaster, true);
                                    pdbRaster.ImageDefId = imageDefId;
                                    Point3d p0 = new Point3d(50, 50, 0);
                                    pdbRaster.Orientation = new CoordinateSystem3d(p0, Vector3d.XAxis * 10, Vector3d.YAxis * 10);
                                    pdbRaster.DisplayOptions = ImageDisplayOptions.Show;
                                    Assert(ImageDisplayOptions.Show == pdbRaster.DisplayOptions, String.Format("DisplayOptions {0}", pdbRaster.DisplayOptions));
                                    pdbRaster.Fade = 20;
                                    Assert(20 == pdbRaster.Fade, String.Format("Fade {0}", pdbRaster.Fade));
                                    pdbRaster.GetVertices();
                                    ClipBoundaryType type = pdbRaster.ClipBoundaryType;
                                    pdbRaster.SetClipBoundaryToWholeImage();
                                }
                            }
                            {
                                // The third image at (50,0,0) is clipped through the Vector2d
                                // overload. Each resulting boundary point is printed.
                                using (RasterImage pdbRaster = new RasterImage())
                                {
                                    btr.AppendEntity(pdbRaster);
                                    tr.AddNewlyCreatedDBObject(pdbRaster, true);
                                    pdbRaster.ImageDefId = imageDefId;
                                    Point3d p0 = new Point3d(50, 0, 0);
                                    pdbRaster.Orientation = new CoordinateSystem3d(p0, Vector3d.XAxis * 10, Vector3d.YAxis * 10);
                                    pdbRaster.SetClipBoundary(new Vector2d(10, 11));
                                    foreach (Point2d point2d in pdbRaster.GetClipBoundary())
                                    {
                                        WriteLine("{0}", point2d.ToString());
                                    }
                                    pdbRaster.DisplayOptions = ImageDisplayOptions.Show;
                                }
                            }
                            {
                                using (RasterImage pdbRaster = new RasterImage())
                                {
                                    btr.AppendEntity(pdbRaster);
                                    tr.AddNewlyCreatedDBObject(pdbRaster, true);
                                    pdbRaster.ImageDefId = imageDefId;
                                    Point3d p0 = new Point3d(70, 70, 0);
                                    pdbRaster.Orientation = new CoordinateSystem3d(p0, Vector3d.XAxis * 10, Vector3d.YAxis * 10);
                                    // The first point (70,80) is repeated as the last, so the four
                                    // entries describe a closed three-corner outline through
                                    // (80,80) and (70,70).
                                    Point2dCollection point2dCollection = new Point2dCollection();
                                    point2dCollection.Add(new Point2d(70, 80));
                                    point2dCollection.Add(new Point2d(80, 80));
                                    point2dCollection.Add(new Point2d(70, 70));
                                    point2dCollection.Add(new Point2d(70, 80));
                                    pdbRaster.DisplayOptions = ImageDisplayOptions.Show;
                                    pdbRaster.SetClipBoundary(ClipBoundaryType.Poly, point2dCollection);
                                }
                            }
                            {
                                // The fifth image is 5 units per side at (50,70,0) and is used to
                                // test accumulated rotation.
                                using (RasterImage pdbRaster = new RasterImage())
                                {
                                    btr.AppendEntity(pdbRaster);
                                    tr.AddNewlyCreatedDBObject(pdbRaster, true);
                                    pdbRaster.ImageDefId = imageDefId;
                                    Point3d p0 = new Point3d(50, 70, 0);
                                    pdbRaster.Orientation = new CoordinateSystem3d(p0, Vector3d.XAxis * 5, Vector3d.YAxis * 5);
                                    pdbRaster.DisplayOptions = ImageDisplayOptions.Show;
                                    {
                                        double a = 0.0;
                                        pdbRaster.Rotation = a;
                                        WriteLine("rastImg.Rotation - " + pdbRaster.Rotation.ToString());
                                        // Rotation starts at 0 and grows by π/4 seven times. After
                                        // five steps it should be 5π/4 ≈ 3.926991, after six 3π/2
                                        // ≈ 4.712389, and after seven 7π/4 ≈ 5.497787. The Asserts
                                        // check these values in narrow bands.
                                        pdbRaster.Rotation += Math.PI / 4;
                                        a += Math.PI / 4;
                                        WriteLine("rastImg.Rotation - " + pdbRaster.Rotation.ToString());
                                        pdbRaster.Rotation += Math.PI / 4;
                                        a += Math.PI / 4;
                                        WriteLine("rastImg.Rotation - " + pdbRaster.Rotation.ToString());
                                        pdbRaster.Rotation += Math.PI / 4;
                                        a += Math.PI / 4;
                                        WriteLine("rastImg.Rotation - " + pdbRaster.Rotation.ToString());
                                        pdbRaster.Rotation += Math.PI / 4;
                                        a += Math.PI / 4;
                                        WriteLine("rastImg.Rotation - " + pdbRaster.Rotation.ToString());
                                        pdbRaster.Rotation += Math.PI / 4;
                                        a += Math.PI / 4;
                                        Assert(3.92699d < pdbRaster.Rotation && pdbRaster.Rotation < 3.927d, String.Format("Rotation {0}", pdbRaster.Rotation));
                                        WriteLine("rastImg.Rotation - " + pdbRaster.Rotation.ToString());
                                        pdbRaster.Rotation += Math.PI / 4;
                                        a += Math.PI / 4;
                                        Assert(4.712388d < pdbRaster.Rotation && pdbRaster.Rotation < 4.712389d, String.Format("Rotation {0}", pdbRaster.Rotation));
                                        WriteLine("rastImg.Rotation - " + pdbRaster.Rotation.ToString());
                                        pdbRaster.Rotation += Math.PI / 4;
                                        a += Math.PI / 4;
                                        Assert(5.497787d < pdbRaster.Rotation && pdbRaster.Rotation < 5.497788d, String.Format("Rotation {0}", pdbRaster.Rotation));
                                        WriteLine("rastImg.Rotation - " + pdbRaster.Rotation.ToString());
                                    }
                                    {
                                        // A RasterVariables object is stored in the named objects
                                        // dictionary under "ACAD_IMAGE_VARS". It is then fetched
                                        // again by that key and opened for write to turn the image
                                        // frame off.
                                        using (DBDictionary dictImageVars = (DBDictionary)tr.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForWrite))
                                        {
                                            { // for create entry
                                                using (RasterVariables pdbImageVars = new RasterVariables())
                                                {
                                                    dictImageVars.SetAt("ACAD_IMAGE_VARS", pdbImageVars);
                                                }
                                            }
                                            // change value
                                            ObjectId imageVarsId = dictImageVars.GetAt("ACAD_IMAGE_VARS");
                                            ((RasterVariables)tr.GetObject(imageVarsId, OpenMode.ForWrite)).ImageFrame = FrameSetting.ImageFrameOff;
                                        }
                                    }
                                    // This RasterVariables object is never added to the database.
                                    // Its settings are changed and asserted only when UserScale
                                    // starts as Unit.None; otherwise nothing is checked.
                                    using (RasterVariables pRVars = new RasterVariables())
                                    {
                                        if (pRVars.UserScale == Unit.None)
                                        {
                                            pRVars.UserScale = Unit.Millimeter;
                                            pRVars.ImageFrame = FrameSetting.ImageFrameOff;
                                            pRVars.ImageQuality = ImageQuality.High;
                                            Assert(pRVars.ImageFrame == FrameSetting.ImageFrameOff,
                                                    String.Format("pRVars.ImageFrame {0}", pRVars.ImageFrame));
                                            Assert(ImageQuality.High == pRVars.ImageQuality,
                                                    String.Format("pRVars.ImageQuality {0}", pRVars.ImageQuality));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // This commit keeps the images, the image definition and the stored image
                // variables.
                tr.Commit();
            }
            SaveAs(database, String.Format("RasterImageTest_"));
        }
    }
    /// <summary>
    /// Test Face
    /// </summary>
    private void FaceTest()
    {
      // The database here is a plain local and is not wrapped in a using block like in the other
      // tests.
      Database database = CreateDatabase(true, true);
      // Test Constructions & AppendEntity
      TransactionManager tmpTM = database.TransactionManager;
      using (Transaction tr = tmpTM.StartTransaction())
      {
        using (BlockTableRecord btr = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
        {
          // The four corners of a 10 by 10 square at the origin. They are moved after each face is
          // built.
          Point3d [] ptBase = new Point3d[]
          {
            new Point3d(0, 0, 0),
            new Point3d(10, 0, 0),
            new Point3d(10, 10, 0),
            new Point3d(0, 10, 0)
          };
          // The eight faces alternate between four-point faces at even indices and three-point
          // faces at odd ones. After each face every corner moves by (15,15,0), so face i starts
          // at (15i,15i,0). For example, face 3 is a triangle at (45,45), (55,45), (55,55).
          Face [] faces = new Face[8];
          for (int i = 0; i < faces.Length; i++)
          {
            // Integer division makes this an even test: for i = 3, (3/2)*2 = 2, which is not 3, so
            // face 3 gets the three-point constructor.
            if ((int)(i/2) * 2 == i)
              faces[i] = new Face(ptBase[0], ptBase[1], ptBase[2], ptBase[3], true, true, true, true);
            else
              faces[i] = new Face(ptBase[0], ptBase[1], ptBase[2], true, true, true, true);
            for (int j = 0; j < 4; j++)
              ptBase[j] += new Vector3d(15, 15, 0);
          }
          foreach (Face face in faces)
          {
            // Vertex indices 0 to 3 are printed for every face, including the three-point ones.
            for (short j = 0; j < 4; j++)
            {
              WriteLine("Face.GetVertexAt = {0}", face.GetVertexAt(j).ToString());
            }
            
            btr.AppendEntity(face);
            tmpTM.AddNewlyCreatedDBObject(face, true);
            // Dispose runs only after the face has been appended and registered with the
            // transaction.
            face.Dispose();
          }
          // Check Set/get properties
          {
            // This face is built with the default constructor and its corners are set one by one,
            // forming a 10 by 10 square from (20,20). Edge 0 is hidden and edge 1 is shown, and
            // both states are printed.
            Face face = new Face();
            face.SetVertexAt(0, new Point3d(20, 20, 0));
            face.SetVertexAt(1, new Point3d(30, 20, 0));
            face.SetVertexAt(2, new Point3d(30, 30, 0));
            face.SetVertexAt(3, new Point3d(20, 30, 0));
            face.MakeEdgeInvisibleAt(0);
            face.MakeEdgeVisibleAt(1);
            // The color uses ColorMethod.ByBlock with index 1.
            face.Color = Color.FromColorIndex(ColorMethod.ByBlock, 1);
              
            WriteLine("Face.IsEdgeVisibleAt(0) = {0}", face.IsEdgeVisibleAt(0));
            WriteLine("Face.IsEdgeVisibleAt(1) = {0}", face.IsEdgeVisibleAt(1));
                          
            btr.AppendEntity(face);
            tmpTM.AddNewlyCreatedDBObject(face, true);
            face.Dispose();
          }
        }
        // After the commit the eight faces and the property-test face are written by SaveAs.
        tr.Commit();
      }
      SaveAs(database, String.Format("FaceTest_"));
    }
  }
}
