/*
 * Builds two drawings that exercise the background API and saves each one. The first database gets
 * an image background through SetImageBackground and is saved at once. The second opens the
 * background dictionary for write inside one transaction, creates a ground-plane, a solid and an
 * image background, and stores each in the dictionary. It then adds one view per background that
 * refers to it by ObjectId. The three backgrounds stay open in nested using blocks until the view
 * loop has read their ids, and the transaction is committed before the database is saved.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;
using System;
using Teigha.Runtime;

namespace TD_MgdTest
{
  partial class Test
  {
    /// <summary>
    /// Each of the two scenarios uses its own database from CreateDatabase(true, true), which is
    /// disposed when its using block ends.
    /// </summary>
    void BackGroundTest(string imgFile)
    {
      using (Database db = CreateDatabase(true, true))
      {
        // The image path comes from GetFileForRead with the same name and *.jpg filter used for
        // the ImageBackground further down.
        SetImageBackground(db, GetFileForRead("OdWriteEx.jpg", "*.jpg"));
        SaveAs(db, "ImageBackgroundsTest_");
      }
      using (Database db = CreateDatabase(true, true))
      {
        // Backgrounds testing
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          // The dictionary is opened for write because the SetAt and SetName calls below add
          // entries and rename them.
          var backgroundsDict = (DBDictionary)Background.GetBackgroundDictionaryId(db, true).GetObject(OpenMode.ForWrite);
          // The finally block disposes the dictionary wrapper even if a background call throws.
          // The transaction is committed only after that block.
          try
          {
            // One GUID string is the temporary key for all three backgrounds. After each SetAt,
            // SetName renames that entry to the object's handle string, which frees the GUID key
            // for the next SetAt.
            Guid backgroundUUID = Guid.NewGuid();
            // GroundPlaneBackground test
            using (GroundPlaneBackground background = new GroundPlaneBackground())
            {
              // EntityColor takes red, green and blue components from 0 to 255. Each of the six
              // properties gets a distinct colour so the WriteLine output below tells them apart.
              background.ColorGroundPlaneFar = new EntityColor(255, 0, 0);
              background.ColorGroundPlaneNear = new EntityColor(255, 150, 0);
              background.ColorSkyHorizon = new EntityColor(0, 255, 0);
              background.ColorSkyZenith = new EntityColor(0, 0, 255);
              background.ColorUndergroundAzimuth = new EntityColor(127, 127, 0);
              background.ColorUndergroundHorizon = new EntityColor(0, 127, 127);

              WriteLine("GroundPlaneBackground.ColorGroundPlaneFar = {0}", background.ColorGroundPlaneFar.ToString());
              WriteLine("GroundPlaneBackground.ColorGroundPlaneNear = {0}", background.ColorGroundPlaneNear.ToString());
              WriteLine("GroundPlaneBackground.ColorSkyHorizon = {0}", background.ColorSkyHorizon.ToString());
              WriteLine("GroundPlaneBackground.ColorSkyZenith = {0}", background.ColorSkyZenith.ToString());
              WriteLine("GroundPlaneBackground.ColorUndergroundAzimuth = {0}", background.ColorUndergroundAzimuth.ToString());
              WriteLine("GroundPlaneBackground.ColorUndergroundHorizon = {0}", background.ColorUndergroundHorizon.ToString());

              // SetAt has to come before SetName on the next line, because SetAt adds the
              // background to the database and SetName reads its Handle.
              backgroundsDict.SetAt(backgroundUUID.ToString(), background);
              backgroundsDict.SetName(backgroundUUID.ToString(), background.Handle.ToString());
              // SolidBackground test
              using (SolidBackground background2 = new SolidBackground())
              {
                background2.Color = new EntityColor(255, 0, 255);

                WriteLine("SolidBackground.Color = {0}", background2.Color.ToString());

                backgroundsDict.SetAt(backgroundUUID.ToString(), background2);
                backgroundsDict.SetName(backgroundUUID.ToString(), background2.Handle.ToString());
                // ImageBackground test
                using (ImageBackground background3 = new ImageBackground())
                {
                  // The file name is resolved the same way as for the first database, through
                  // GetFileForRead with the *.jpg filter.
                  background3.ImageFileName = GetFileForRead("OdWriteEx.jpg", "*.jpg");

                  WriteLine("ImageBackground.ImageFileName = {0}", background3.ImageFileName);

                  backgroundsDict.SetAt(backgroundUUID.ToString(), background3);
                  backgroundsDict.SetName(backgroundUUID.ToString(), background3.Handle.ToString());
                  // The offset is (1, 0) and the scale is a uniform 2, and both are echoed by the
                  // WriteLines below.
                  background3.Offset = new Vector2d(1.0, 0.0);
                  background3.Scale = new Scale2d(2.0);

                  WriteLine("ImageBackground.Offset = {0}", background3.Offset);
                  WriteLine("ImageBackground.Scale = {0}", background3.Scale);

                  background3.FitToScreen = true;
                  background3.MaintainAspectRatio = false;
                  background3.UseTiling = false;

                  WriteLine("ImageBackground.FitToScreen = {0}", background3.FitToScreen);
                  WriteLine("ImageBackground.MaintainAspectRatio = {0}", background3.MaintainAspectRatio);
                  WriteLine("ImageBackground.UseTiling = {0}", background3.UseTiling);

                  // Create view with custom background
                  using (ViewTable viewTable = (ViewTable)tr.GetObject(db.ViewTableId, OpenMode.ForWrite))
                  {
                    // Listing the three backgrounds gives one view per background. Each
                    // back.ObjectId is usable here because SetAt above added that object to the
                    // database.
                    Background[] new_backgrounds = new Background[] { background, background2, background3 };
                    ObjectId visStyleDictId = db.VisualStyleDictionaryId;
                    foreach (var back in new_backgrounds)
                    {
                      // Create new name of the view table record
                      using (var viewTableRecord = new ViewTableRecord())
                      {
                        // The view is named after the runtime type (GroundPlaneBackground,
                        // SolidBackground, ImageBackground), so the three names are distinct.
                        viewTableRecord.Name = back.GetType().Name;
                        viewTableRecord.Background = back.ObjectId;
                        viewTable.Add(viewTableRecord);

                        // Height 200 and width 300 set the view's extent after the record has been
                        // added to the table.
                        viewTableRecord.Height = 200;
                        viewTableRecord.Width = 300;
                        viewTableRecord.IsPaperspaceView = false;

                        WriteLine("ViewTableRecord.IsPaperspaceView = {0}", viewTableRecord.IsPaperspaceView);
                        WriteLine("ViewTableRecord.IsUcsAssociatedToView = {0}", viewTableRecord.IsUcsAssociatedToView);

                        // A view direction of +Z gives a plan view looking down on the XY plane.
                        viewTableRecord.ViewDirection = Vector3d.ZAxis;
                        using (DBDictionary visDict = (DBDictionary)tr.GetObject(visStyleDictId, OpenMode.ForRead))
                        {
                          // Only the first entry is used, because the body assigns it and breaks.
                          // If the dictionary is empty, the view keeps its default visual style.
                          foreach (DBDictionaryEntry entry in visDict)
                          {
                            viewTableRecord.VisualStyleId = entry.m_value;
                            break;
                          }
                        }
                      }
                    }
                  }
                }
              }

            }
          }
          finally
          {
            if (backgroundsDict != null)
              ((IDisposable)backgroundsDict).Dispose();
          }
          // The commit follows the finally block, so SaveAs writes the backgrounds and views
          // created in this transaction.
          tr.Commit();
          SaveAs(db, "BackgroundsTest_");
        }
      }
    }
  }
}
