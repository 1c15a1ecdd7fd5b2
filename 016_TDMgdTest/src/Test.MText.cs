/*
 * Tests multiline text entities inside one transaction. It prints the static formatting-code
 * strings of MText, builds seven MText objects in the current space, changes their contents,
 * background, orientation, line spacing and columns, and prints the results before saving. The
 * first object comes from the AddMText helper and is split with ExplodeFragments, which calls
 * MTextDelegateFunct for each fragment with a shared list as its data; printMTextFragment writes
 * out each fragment. The later objects start as a CopyFrom of an earlier one, so any setting that
 * is not overwritten carries over. The changes are kept only through the Commit that runs before
 * SaveAs.
 */
using System;
using System.Collections.Generic;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
namespace TD_MgdTest
{
    partial class Test
    {
        #region MText test

        /// <summary>
        /// Callback for ExplodeFragments. The data argument must be the List&lt;MTextFragment&gt;
        /// passed as its second argument, or the cast throws. Each fragment is printed and then
        /// kept in that list, and returning Continue asks for the next fragment instead of
        /// stopping.
        /// </summary>
        MTextFragmentCallbackStatus MTextDelegateFunct(MTextFragment frag, Object data)
        {
            printMTextFragment(frag);
            ((List<MTextFragment>)data).Add(frag);
            WriteLine("MTextDelegateFunct finished");
            return MTextFragmentCallbackStatus.Continue;
        }
        /// <summary>
        /// Writes each formatting and layout property of one fragment on its own line.
        /// </summary>
        void printMTextFragment(MTextFragment fr)
        {
            WriteLine(String.Format("MTextFragment.BigFont = {0}", fr.BigFont));
            WriteLine(String.Format("MTextFragment.Bold = {0}", fr.Bold));
            WriteLine(String.Format("MTextFragment.Color = {0}", fr.Color.ToString()));
            WriteLine(String.Format("MTextFragment.Direction = {0}", fr.Direction.ToString()));
            WriteLine(String.Format("MTextFragment.Italic = {0}", fr.Italic));
            WriteLine(String.Format("MTextFragment.Location = {0}", fr.Location.ToString()));
            WriteLine(String.Format("MTextFragment.ObliqueAngle = {0}", fr.ObliqueAngle));
            WriteLine(String.Format("MTextFragment.Normal = {0}", fr.Normal.ToString()));
            WriteLine(String.Format("MTextFragment.Overlined = {0}", fr.Overlined));
            WriteLine(String.Format("MTextFragment.ShxFont = {0}", fr.ShxFont));
            WriteLine(String.Format("MTextFragment.StackBottom = {0}", fr.StackBottom));
            WriteLine(String.Format("MTextFragment.StackTop = {0}", fr.StackTop));
            WriteLine(String.Format("MTextFragment.Text = {0}", fr.Text));
            WriteLine(String.Format("MTextFragment.TrackingFactor = {0}", fr.TrackingFactor));
            WriteLine(String.Format("MTextFragment.TrueTypeFont = {0}", fr.TrueTypeFont));
            WriteLine(String.Format("MTextFragment.Underlined = {0}", fr.Underlined));
            WriteLine(String.Format("MTextFragment.WidthFactor = {0}", fr.WidthFactor));
            WriteLine(String.Format("MTextFragment.LineBreak = {0}", fr.LineBreak));
            WriteLine(String.Format("MTextFragment.NewParagraph = {0}", fr.NewParagraph));
            Point3dCollection pts = fr.Extents;
            var pts_ol = fr.GetOverLinePoints();
            var pts_ul = fr.GetUnderLinePoints();
        }

        void MTextTest()
        {
            // addDefaultDimStyleName is passed by name, and the other CreateDatabase parameters
            // take their default values.
            using (Database db = CreateDatabase(addDefaultDimStyleName: true))
            {
                TransactionManager tm = db.TransactionManager;
                // Every object below is read or created through this transaction, so the Commit at
                // the end is what keeps them; disposing the transaction without committing would
                // roll all of the changes back.
                using (Transaction topTran = tm.StartTransaction())
                {
                    // GetObject goes through the top transaction started above rather than opening
                    // the block directly.
                    using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                    {
                        // These static members are the formatting-code strings from which the
                        // Contents values below are built.
                        WriteLine("Static properties of MText");
                        WriteLine(String.Format("MText.AlignChange = {0}", MText.AlignChange));
                        WriteLine(String.Format("MText.BlockBegin = {0}", MText.BlockBegin));
                        WriteLine(String.Format("MText.BlockEnd = {0}", MText.BlockEnd));
                        WriteLine(String.Format("MText.ColorChange = {0}", MText.ColorChange));
                        WriteLine(String.Format("MText.FontChange = {0}", MText.FontChange));
                        WriteLine(String.Format("MText.HeightChange = {0}", MText.HeightChange));
                        WriteLine(String.Format("MText.LineBreak = {0}", MText.LineBreak));
                        WriteLine(String.Format("MText.NonBreakSpace = {0}", MText.NonBreakSpace));
                        WriteLine(String.Format("MText.ObliqueChange = {0}", MText.ObliqueChange));
                        WriteLine(String.Format("MText.OverlineOff = {0}", MText.OverlineOff));
                        WriteLine(String.Format("MText.OverlineOn = {0}", MText.OverlineOn));
                        WriteLine(String.Format("MText.TrackChange = {0}", MText.TrackChange));
                        WriteLine(String.Format("MText.UnderlineOff = {0}", MText.UnderlineOff));
                        WriteLine(String.Format("MText.WidthChange = {0}", MText.WidthChange));
                        WriteLine(String.Format("MText.ParagraphBreak = {0}", MText.ParagraphBreak));
                        WriteLine(String.Format("MText.StackStart = {0}", MText.StackStart));

                        // The contents switch the width factor to 1.1, turn underlining on and
                        // then switch to 1.5, so the fragments reported by ExplodeFragments can
                        // differ in WidthFactor and Underlined. AddMText returns an ObjectId,
                        // which is reopened ForWrite in the same transaction.
                        MText mtext0 = (MText)AddMText(tm, btr, MText.WidthChange + "1.1;First part" + MText.UnderlineOn + MText.WidthChange + "1.5;Second part").GetObject(OpenMode.ForWrite);
                        // Takes entity settings such as layer, color and linetype from db before
                        // the explicit Width and Height are set.
                        mtext0.SetDatabaseDefaults(db);
                        mtext0.Width = 10;
                        mtext0.Height = 10;
                        WriteLine(String.Format("MText.Width = {0}", mtext0.Width));
                        WriteLine(String.Format("MText.Height = {0}", mtext0.Height));
                        WriteLine(String.Format("MText.TextStyleId = {0}", mtext0.TextStyleId));
                        WriteLine(String.Format("MText.TextStyleName = {0}", mtext0.TextStyleName));
                        WriteLine(String.Format("MText.ActualHeight = {0}", mtext0.ActualHeight));
                        WriteLine(String.Format("MText.ActualWidth = {0}", mtext0.ActualWidth));
                        // ci numbers the bounding points from 0 in the output and is reset before
                        // each later list is printed.
                        Point3dCollection pts = mtext0.GetBoundingPoints();
                        Int32 ci = 0;
                        foreach (Point3d pt in pts)
                        {
                            WriteLine(String.Format("Point3d pt{0} = {1}", ci++, pt.ToString()));
                        }

                        WriteLine("/******************MText PrintAllProps*******************/");
                        PrintAllProps(mtext0, true);
                        WriteLine("/******************MText PrintAllProps*******************/");

                        List<MTextFragment> mtfList = new List<MTextFragment>();
                        // When this returns, mtfList holds every fragment in the order the
                        // callback received them.
                        mtext0.ExplodeFragments(MTextDelegateFunct, mtfList);
                        WriteLine(String.Format("MText.CorrectSpelling = {0}", mtext0.CorrectSpelling()));

                        // Created with empty contents and then given all of mtext0's properties by
                        // CopyFrom. The Contents assigned next replace the copied text, and
                        // ParagraphBreak splits the new text into two paragraphs.
                        MText mtext1 = (MText)AddMText(tm, btr, "").GetObject(OpenMode.ForWrite);
                        mtext1.CopyFrom(mtext0);
                        mtext1.Contents = MText.WidthChange + "2.00;MText2 First part" + MText.ParagraphBreak + "Second part";
                        WriteLine(String.Format("MText.Contents = {0}", mtext1.Contents));
                        // Text returns the contents without formatting codes, so this line differs
                        // from the Contents line by the width code.
                        WriteLine(String.Format("MText.Text = {0}", mtext1.Text));
                        mtext1.Location = new Point3d(10, 10, 0);

                        // These background settings reach mtext2 and mtext3 through CopyFrom,
                        // while mtext4 to mtext6 copy mtext0 and so start without them.
                        mtext1.BackgroundFillColor = Color.FromRgb(200, 50, 50);
                        mtext1.BackgroundFill = true;
                        mtext1.BackgroundScaleFactor = 2;
                        mtext1.BackgroundTransparency = new Transparency(180);

                        WriteLine(String.Format("MText.Location = {0}", mtext1.Location.ToString()));
                        WriteLine(String.Format("MText.BackgroundFillColor = {0}", mtext1.BackgroundFillColor.ToString()));
                        WriteLine(String.Format("MText.BackgroundFill = {0}", mtext1.BackgroundFill));
                        WriteLine(String.Format("MText.BackgroundScaleFactor = {0}", mtext1.BackgroundScaleFactor));
                        WriteLine(String.Format("MText.Normal = {0}", mtext1.Normal));
                        WriteLine(String.Format("MText.BackgroundTransparency = {0}", mtext1.BackgroundTransparency));

                        WriteLine(String.Format("MText.Width = {0}", mtext1.Width));
                        WriteLine(String.Format("MText.ActualWidth = {0}", mtext1.ActualWidth));

                        // Unlike AddMText, this path appends the new object to the block and then
                        // registers it with AddNewlyCreatedDBObject, so the transaction stores it
                        // on Commit. CopyFrom comes after that and brings over mtext1's settings,
                        // including its background fill.
                        MText mtext2 = new MText();
                        btr.AppendEntity(mtext2);
                        tm.AddNewlyCreatedDBObject(mtext2, true);
                        mtext2.CopyFrom(mtext1);
                        mtext2.Contents = "MText3 First part" + MText.ParagraphBreak + "Second part Normal = (0,1,0)";
                        mtext2.BackgroundScaleFactor = 1;
                        mtext2.Location = new Point3d(10, 25, 0);
                        mtext2.UseBackgroundColor = false;
                        mtext2.LineSpaceDistance = 0.5;
                        // A normal of (0,1,0) puts the text in the XZ plane; the Direction printed
                        // below shows the text direction that results.
                        mtext2.Normal = new Vector3d(0, 1, 0);
                        mtext2.TextHeight = 1.2;
                        // The first read shows the factor inherited through CopyFrom, and the read
                        // after setting 1.7 shows the new value.
                        WriteLine(String.Format("MText.LineSpacingFactor = {0}", mtext2.LineSpacingFactor));
                        mtext2.LineSpacingFactor = 1.7;
                        WriteLine(String.Format("MText.UseBackgroundColor = {0}", mtext2.UseBackgroundColor));
                        WriteLine(String.Format("MText.LineSpaceDistance = {0}", mtext2.LineSpaceDistance));
                        WriteLine(String.Format("MText.Normal = {0}", mtext2.Normal));
                        WriteLine(String.Format("MText.Direction = {0}", mtext2.Direction));
                        WriteLine(String.Format("MText.FlowDirection = {0}", mtext2.FlowDirection));
                        WriteLine(String.Format("MText.TextHeight = {0}", mtext2.TextHeight));
                        WriteLine(String.Format("MText.LineSpacingFactor = {0}", mtext2.LineSpacingFactor));
                        WriteLine(String.Format("MText.ActualHeight = {0}", mtext2.ActualHeight));
                        WriteLine(String.Format("MText.ActualWidth = {0}", mtext2.ActualWidth));
                        Point3dCollection pts1 = mtext2.GetBoundingPoints();
                        ci = 0;
                        foreach (Point3d pt in pts1)
                        {
                            WriteLine(String.Format("Point3d pt{0} = {1}", ci++, pt.ToString()));
                        }
                        MText mtext3 = new MText();
                        btr.AppendEntity(mtext3);
                        tm.AddNewlyCreatedDBObject(mtext3, true);
                        // mtext3 inherits mtext2's height, spacing and background but flips the
                        // normal to (0,-1,0), so its Direction and FlowDirection can be compared
                        // with mtext2's.
                        mtext3.CopyFrom(mtext2);
                        mtext3.Contents = "MText4 First part" + MText.ParagraphBreak + "Second part Normal = (0,-1,0)";
                        mtext3.Normal = new Vector3d(0, -1, 0);
                        mtext3.Location = new Point3d(10, 0, 0);
                        WriteLine(String.Format("MText.Direction = {0}", mtext3.Direction));
                        WriteLine(String.Format("MText.FlowDirection = {0}", mtext3.FlowDirection));
                        MText mtext4 = new MText();
                        btr.AppendEntity(mtext4);
                        tm.AddNewlyCreatedDBObject(mtext4, true);
                        mtext4.CopyFrom(mtext0);
                        mtext4.Contents = "MText5 First part" + MText.ParagraphBreak + "Second part";
                        mtext4.Direction = new Vector3d(1, 0, 0);
                        WriteLine(String.Format("MText.Direction = {0}", mtext4.Direction));
                        mtext4.Location = new Point3d(-10, 0, 0);
                        // Rotation is in radians, so 1 is about 57.3 degrees. It is set after
                        // Direction, so the Direction printed just above no longer describes the
                        // final orientation.
                        mtext4.Rotation = 1;
                        WriteLine(String.Format("MText.Rotation = {0}", mtext4.Rotation));
                        mtext4.FlowDirection = FlowDirection.LeftToRight;
                        mtext4.LineSpacingStyle = LineSpacingStyle.Exactly;
                        WriteLine(String.Format("MText.FlowDirection = {0}", mtext4.FlowDirection));
                        WriteLine(String.Format("MText.LineSpacingStyle = {0}", mtext4.LineSpacingStyle));

                        MText mtext5 = new MText();
                        btr.AppendEntity(mtext5);
                        tm.AddNewlyCreatedDBObject(mtext5, true);
                        mtext5.CopyFrom(mtext0);
                        mtext5.Contents = "MText6 First part" + MText.ParagraphBreak + "Second part" + MText.ParagraphBreak + "Last part";
                        mtext5.Location = new Point3d(-25, 0, 0);
                        mtext5.ColumnType = ColumnType.StaticColumns;
                        mtext5.ColumnCount = 2;
                        mtext5.ColumnWidth = 15;
                        mtext5.ColumnGutterWidth = 0.2;
                        mtext5.ColumnFlowReversed = true;
                        // SetStaticColumns sets width, gutter and count together, so the values
                        // printed below come from 20, 0.3 and 5 rather than from the 15, 0.2 and 2
                        // assigned one at a time above.
                        mtext5.SetStaticColumns(20, 0.3, 5);

                        WriteLine(String.Format("MText.ActualHeight = {0}", mtext5.ActualHeight));
                        WriteLine(String.Format("MText.ActualWidth = {0}", mtext5.ActualWidth));
                        Point3dCollection pts2 = mtext5.GetBoundingPoints();
                        ci = 0;
                        foreach (Point3d pt in pts2)
                        {
                            WriteLine(String.Format("Point3d pt{0} = {1}", ci++, pt.ToString()));
                        }

                        WriteLine(String.Format("MText.ColumnCount = {0}", mtext5.ColumnCount));
                        WriteLine(String.Format("MText.ColumnWidth = {0}", mtext5.ColumnWidth));
                        WriteLine(String.Format("MText.ColumnType = {0}", mtext5.ColumnType));
                        WriteLine(String.Format("MText.ColumnGutterWidth = {0}", mtext5.ColumnGutterWidth));
                        WriteLine(String.Format("MText.ColumnFlowReversed = {0}", mtext5.ColumnFlowReversed));

                        MText mtext6 = new MText();
                        btr.AppendEntity(mtext6);
                        tm.AddNewlyCreatedDBObject(mtext6, true);
                        mtext6.CopyFrom(mtext0);
                        mtext6.Contents = "MText7 First part" + MText.ParagraphBreak + "Second part" + MText.ParagraphBreak + "DynamicColumns";
                        mtext6.Location = new Point3d(-25, 20, 0);
                        mtext6.ColumnType = ColumnType.DynamicColumns;
                        mtext6.ColumnCount = 2;
                        mtext6.ColumnAutoHeight = false;
                        mtext6.ColumnWidth = 15;
                        mtext6.ColumnGutterWidth = 0.2;
                        mtext6.ColumnFlowReversed = true;
                        // Only column 0 gets an explicit height of 30, and ColumnAutoHeight is
                        // already off. SetDynamicColumns then sets the width to 20 and the gutter
                        // to 0.3, again with automatic height off.
                        mtext6.SetColumnHeight(0, 30);
                        mtext6.SetDynamicColumns(20, 0.3, false);
                        mtext6.SetAttachmentMovingLocation(AttachmentPoint.TopLeft);
                        mtext6.Attachment = AttachmentPoint.TopLeft;

                        WriteLine(String.Format("MText.ColumnCount = {0}", mtext6.ColumnCount));
                        WriteLine(String.Format("MText.ColumnAutoHeight = {0}", mtext6.ColumnAutoHeight));
                        WriteLine(String.Format("MText.ColumnWidth = {0}", mtext6.ColumnWidth));
                        WriteLine(String.Format("MText.ColumnType = {0}", mtext6.ColumnType));
                        WriteLine(String.Format("MText.ColumnGutterWidth = {0}", mtext6.ColumnGutterWidth));
                        WriteLine(String.Format("MText.ColumnFlowReversed = {0}", mtext6.ColumnFlowReversed));
                        WriteLine(String.Format("MText.Attachment = {0}", mtext6.Attachment));
                        WriteLine(String.Format("MText.GetColumnHeight(0) = {0}", mtext6.GetColumnHeight(0)));
                        WriteLine(String.Format("MText.Ascent = {0}", mtext6.Ascent));
                        WriteLine(String.Format("MText.Descent = {0}", mtext6.Descent));

                        // Each MText reference is disposed after its last use and before the
                        // Commit.
                        mtext0.Dispose(); mtext1.Dispose(); mtext2.Dispose(); mtext3.Dispose(); mtext4.Dispose(); mtext5.Dispose(); mtext6.Dispose();
                    }
                    topTran.Commit();
                }//end Transaction
                // SaveAs runs after the transaction has been committed and closed, so the saved
                // file contains the seven MText objects.
                SaveAs(db, "MText_test_");
            }
        }
        #endregion MText test
    }
}
