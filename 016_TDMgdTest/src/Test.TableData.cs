/*
 * Exercises Teigha database objects: section entities, data tables, formatted table data, table
 * content, purging of material records and bitmap marshaling. Most tests follow one pattern. They
 * create a database, give each new object an owner before setting its properties, print what the
 * object reports through WriteLine or PrintAllProps, and save the result as a DWG file. Section
 * entities are owned by the current space through a transaction. Table-like objects are stored in
 * a new dictionary under the named objects dictionary, which is opened directly. FillTable,
 * PrintTableParams and CreateTableStyle are helpers that work on a Table, Transaction or Database
 * passed in by the caller.
 */
using System;
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.DatabaseServices.Filters;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using Teigha.Geometry;
using Teigha.Colors;


namespace TD_MgdTest
{
    internal partial class Test : TestCore
    {
        /// <summary>
        /// Builds four Section entities in the current space inside one transaction, commits, and
        /// saves. Each section is appended to the space and registered with the transaction before
        /// any property is changed, so the edits apply to an object the database already owns. The
        /// copies are then displaced 15, 25 and 35 units along X from the first section.
        /// </summary>
        private void SectionTest()
        {
            using (Database db = CreateDatabase(true, true))
            {
                TransactionManager tm = db.TransactionManager;

                using (Transaction tr = tm.StartTransaction())
                {
                    // The current space is opened for write because AppendEntity adds entities to
                    // this block record.
                    using (BlockTableRecord ms = (BlockTableRecord)tm.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
                    {

                        // Four points in the XY plane make an open path
                        // (5,0)→(10,0)→(10,10)→(0,10). The same collection feeds both the first
                        // section and section4.
                        using (Point3dCollection sectionPointCollection = new Point3dCollection())
                        {
                            sectionPointCollection.Add(new Point3d(5, 0, 0));
                            sectionPointCollection.Add(new Point3d(10, 0, 0));
                            sectionPointCollection.Add(new Point3d(10, 10, 0));
                            sectionPointCollection.Add(new Point3d(0, 10, 0));

                            // With vertical direction ZAxis, the assertion below expects this
                            // section's Normal to be +Y. The first segment runs along +X from
                            // (5,0,0) to (10,0,0).
                            using (Section section = new Section(sectionPointCollection, Vector3d.ZAxis))
                            {
                                ms.AppendEntity(section);
                                // Registering the new entity makes the transaction responsible for
                                // it, so Commit writes it to the database.
                                tm.AddNewlyCreatedDBObject(section, true);

                                Vector3d normal1 = new Vector3d(0 , 1 , 0);
                                Vector3d normal2 = section.Normal;
                                Assert(normal1 == normal2);
                                WriteLine("Section.Normal = {0}", normal2);

                                section.Name = "Section1";
                                WriteLine("Section.Name = {0}", section.Name);

                                WriteLine("Section.BottomPlane  = {0}", section.BottomPlane);
                                WriteLine("Section.TopPlane = {0}", section.TopPlane);
                                WriteLine("Section.Elevation = {0}", section.Elevation);

                                using (Section section2 = new Section())
                                {
                                    // CopyFrom gives the empty Section the first section's
                                    // geometry and settings. Only the properties set below differ,
                                    // plus the 15-unit shift along X.
                                    section2.CopyFrom(section);
                                    ms.AppendEntity(section2);
                                    tm.AddNewlyCreatedDBObject(section2, true);

                                    section2.Name = "Section2";
                                    // The bottom plane is 1.0 and the top plane is 3.0, so the two
                                    // values differ by 2.0. Elevation is set to 1.0.
                                    section2.BottomPlane = 1.0;
                                    section2.TopPlane = 3.0;
                                    section2.Elevation = 1.0;
                                    section2.TransformBy(Matrix3d.Displacement(new Vector3d(15, 0, 0)));
                                }

                                using (Section section3 = new Section())
                                {
                                    section3.CopyFrom(section);
                                    ms.AppendEntity(section3);
                                    tm.AddNewlyCreatedDBObject(section3, true);

                                    section3.Name = "Section3";                                    
                                    // The height above the section line is printed as copied,
                                    // while the height below is changed to 7.0 and read back.
                                    // Comparing the two lines shows that SetHeight only affected
                                    // the chosen side.
                                    WriteLine("Section.Height(SectionHeight.HeightAboveSectionLine) = {0}", section3.Height(SectionHeight.HeightAboveSectionLine));
                                    section3.SetHeight(SectionHeight.HeightBelowSectionLine, 7.0);
                                    WriteLine("Section.Height(SectionHeight.HeightBelowSectionLine) = {0}", section3.Height(SectionHeight.HeightBelowSectionLine));
                                    WriteLine("Section.IsLiveSectionEnabled = {0}", section3.IsLiveSectionEnabled);
                                    WriteLine("Section.Settings = {0}", section3.Settings);
                                    // Live section is printed before and after being enabled, so
                                    // the output shows the change.
                                    section3.IsLiveSectionEnabled = true;
                                    WriteLine("Section.IsLiveSectionEnabled = {0}", section3.IsLiveSectionEnabled);
                                    // The transparency is set to 90 and the fill colour to pure
                                    // red (255, 0, 0). Each value is printed back after
                                    // assignment.
                                    section3.IndicatorTransparency = 90;
                                    WriteLine("Section.IndicatorTransparency = {0}", section3.IndicatorTransparency);
                                    
                                    section3.IndicatorFillColor = Color.FromRgb(255, 0, 0);
                                    WriteLine("Section.IndicatorFillColor = {0}", section3.IndicatorFillColor.ToString());
                                    section3.TransformBy(Matrix3d.Displacement(new Vector3d(25, 0, 0)));
                                }
                            }

                            // This overload takes a third direction, -ZAxis, in addition to the
                            // points and ZAxis. The Normal and ViewingDirection it produces are
                            // printed rather than asserted.
                            using (Section section4 = new Section(sectionPointCollection, Vector3d.ZAxis, -Vector3d.ZAxis))
                            {
                                ms.AppendEntity(section4);
                                tm.AddNewlyCreatedDBObject(section4, true);

                                WriteLine("Section.Normal = {0}", section4.Normal.ToString());

                                section4.Name = "Section4";
                                WriteLine("Section.Name = {0}", section4.Name);

                                WriteLine("Section.ViewingDirection = {0}", section4.ViewingDirection.ToString());
                                section4.VerticalDirection = Vector3d.ZAxis;
                                WriteLine("Section.VerticalDirection = {0}", section4.VerticalDirection.ToString());
                                
                                // The state is switched to Plane and printed before the section is
                                // moved.
                                section4.State = SectionState.Plane;
                                WriteLine("Section.SectionState = {0}", section4.State.ToString());

                                section4.TransformBy(Matrix3d.Displacement(new Vector3d(35, 0, 0)));

                                // Boundary is read after TransformBy, and each of its points is
                                // printed.
                                foreach (Point3d v in section4.Boundary)
                                {
                                    WriteLine("Section.Point3d = {0}", v.ToString());
                                }


                            }
                        }

                    }
                    // The commit comes after every section is appended and edited. Without it,
                    // none of the four entities would persist to the saved file.
                    tr.Commit();
                }
                SaveAs(db, "SectionTest_");
            }
        }

        /// <summary>
        /// Stores a DataTable in a new dictionary under the named objects dictionary. The table has
        /// one column per CellType value except Unknown. Five rows are appended, each holding one
        /// cell per non-Unknown type in the same enum order, so cell k of a row lines up with
        /// column k.
        /// </summary>
        private void DataTableTest()
        {
            using (Database db = CreateDatabase(true, true))
            {
                // The dictionary is opened directly with Open rather than through a transaction.
                // Children are attached with SetAt while their owners are open.
                using (DBDictionary nod = (DBDictionary)db.NamedObjectsDictionaryId.Open(OpenMode.ForWrite))
                {
                    // test DataTable
                    using (DBDictionary dictionary = new DBDictionary())
                    {
                        nod.SetAt("DataTableDict", dictionary);

                        using (DataTable datatb = new DataTable())
                        {
                            dictionary.SetAt("Simple Table", datatb);

                            // Set Column types for the Datatable
                            foreach (CellType type in Enum.GetValues(typeof(CellType)))
                            {
                                // Unknown is skipped here and again in the row loop, which keeps
                                // the column count equal to the cell count of every row.
                                if (type != CellType.Unknown)
                                    datatb.AppendColumn(type, "Column " + Enum.GetName(typeof(CellType), type));
                            }

                            // The row index i drives the varying values. For row 2 the cells hold
                            // "Value2", the integer 2, the point (2,3,4) and the vector
                            // (20,200,200). Bool, Double and the id cells are the same in every
                            // row.
                            for (int i = 0; i < 5; i++)
                            {
                                DataCellCollection colls = new DataCellCollection();
                                foreach (CellType type in Enum.GetValues(typeof(CellType)))
                                {
                                    if (type != CellType.Unknown)
                                    {
                                        DataCell cell = new DataCell();
                                        // The switch has no default branch. A non-Unknown type
                                        // without a case is still added as an unset DataCell, so
                                        // rows stay aligned with the columns.
                                        switch (type)
                                        {
                                            case CellType.Bool:
                                                cell.SetBool(true);
                                                break;
                                            case CellType.CharPtr:
                                                cell.SetString("Value" + i.ToString());
                                                break;
                                            case CellType.Double:
                                                cell.SetDouble(3.1415);
                                                break;
                                            case CellType.Integer:
                                                cell.SetInteger(i);
                                                break;
                                            case CellType.ObjectId:
                                                cell.SetObjectId(ObjectId.Null);
                                                break;
                                            case CellType.SoftOwnerId:
                                                cell.SetSoftOwnershipId(ObjectId.Null);
                                                break;
                                            case CellType.SoftPointerId:
                                                cell.SetSoftPointerId(ObjectId.Null);
                                                break;
                                            case CellType.HardOwnerId:
                                                cell.SetHardOwnershipId(ObjectId.Null);
                                                break;
                                            case CellType.HardPointerId:
                                                cell.SetHardPointerId(ObjectId.Null);
                                                break;
                                            case CellType.Point:
                                                cell.SetPoint(new Point3d(i, i + 1, i + 2));
                                                break;
                                            case CellType.Vector:
                                                cell.SetVector(new Vector3d(i * 10, i * 100, i * 100));
                                                break;
                                        }
                                        colls.Add(cell);
                                        // The whole collection is printed after each cell is
                                        // added, so the output for a row grows by one cell at a
                                        // time.
                                        PrintAllProps(cell, true);
                                        PrintAllProps(colls, true);
                                    }
                                }
                                foreach (DataCell cell in colls)
                                {
                                    // Once the row is complete, every cell is printed again from
                                    // the finished collection before the row is appended.
                                    PrintAllProps(cell, true);
                                }
                                datatb.AppendRow(colls, true);
                                PrintAllProps(datatb, true);
                            }
                        }
                    }
                }
                // Saved in AC1032 format to the output directory under a fixed name.
                db.SaveAs(TestAux.OutputDirectory + "Datatable.dwg", DwgVersion.AC1032);
            }
        }

        /// <summary>
        /// Creates a 10×15 FormattedTableData in a new dictionary under the named objects
        /// dictionary. It names every column and prints the value of every cell. No cell value is
        /// set, so the printed values are whatever a newly sized table holds.
        /// </summary>
        private void FormattedTableDataTest()
        {
            using (Database db = CreateDatabase(true, true))
            {
                using (DBDictionary nod = (DBDictionary)db.NamedObjectsDictionaryId.Open(OpenMode.ForWrite))
                {
                    // test FormattedTableData

                    DBDictionary dictionary = new DBDictionary();
                    nod.SetAt("FormattedTableData", dictionary);

                    FormattedTableData datatb = new FormattedTableData();
                    dictionary.SetAt("Simple FormattedTableData", datatb);

                    datatb.Name = "Name";
                    const int nRows = 10;
                    const int nCols = 15;
                    datatb.SetSize(nRows, nCols);
                    // The naming loop is bounded by NumberOfColumns read back after SetSize, while
                    // the print loop below uses nCols. Both cover 15 columns only if SetSize
                    // produced exactly that count.
                    for (int j = 0; j < datatb.NumberOfColumns; j++)
                    {
                        datatb.SetColumnName(j, "Column" + j.ToString());
                    }
                    for (int i = 0; i < nRows; i++)
                    {
                        for (int j = 0; j < nCols; j++)
                        {
                            PrintAllProps(datatb.GetValue(i, j), true);
                        }
                    }
                }
                db.SaveAs(TestAux.OutputDirectory + "FormattedTable.dwg", DwgVersion.AC1032);
            }
        }

        /// <summary>
        /// Reads materialsPurge.dwg, collects the ids of the material dictionary's entries, and
        /// calls Purge on the same collection three times in a row. Purge works on objIds in place,
        /// and cnt1, cnt2 and cnt3 record its size after each call.
        /// </summary>
        private void PurgeFunctionTest()
        {
            string fileForRead = GetFileForRead("materialsPurge.dwg");
            // CreateDatabase(false, false) supplies a database that ReadDwgFile then fills from
            // the file.
            using (Database db = CreateDatabase(false, false))
            {
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    db.ReadDwgFile(fileForRead, FileOpenMode.OpenForReadAndAllShare, false, "");
                    ObjectIdCollection objIds = new ObjectIdCollection();
                    // PurgeAddDictRecords receives the material dictionary opened for read through
                    // the active transaction and adds record ids to objIds.
                    PurgeAddDictRecords((DBDictionary)db.MaterialDictionaryId.GetObject(OpenMode.ForRead), objIds);
                    db.Purge(objIds);
                    int cnt1 = objIds.Count;
                    db.Purge(objIds);
                    int cnt2 = objIds.Count;
                    db.Purge(objIds);
                    int cnt3 = objIds.Count;
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Creates a 3×4 TableContent in a new dictionary under the named objects dictionary, sets
        /// its widths, names and heights, and prints all its properties. Unlike the other table
        /// tests, the file is saved to the root directory.
        /// </summary>
        private void TableContentTest()
        {
            using (Database db = CreateDatabase(true, true))
            {
                using (DBDictionary nod = (DBDictionary)db.NamedObjectsDictionaryId.Open(OpenMode.ForWrite))
                {
                    // test TableContent

                    using (DBDictionary dictionary = new DBDictionary())
                    {
                        nod.SetAt("TableContentData", dictionary);

                        using (TableContent tablecontent = new TableContent())
                        {
                            dictionary.SetAt("Simple TableContent", tablecontent);

                            tablecontent.Name = "Name";
                            const int nRows = 3;
                            const int nCols = 4;
                            tablecontent.SetSize(nRows, nCols);

                            for (int j = 0; j < nCols; j++)
                            {
                                // Column widths are 15 + j, giving 15, 16, 17 and 18.
                                tablecontent.SetColumnWidth(j, 15 + j);
                                tablecontent.SetColumnName(j, "Column" + j.ToString());
                                // Because this loop sits inside the column loop, each row height
                                // is set once per column, four times in all, always to the same
                                // value 10 + i. The heights come out as 10, 11 and 12.
                                for (int i = 0; i < nRows; i++)
                                {
                                    tablecontent.SetRowHeight(i, 10 + i);
                                }
                            }

                            PrintAllProps(tablecontent, true);
                        }
                    }
                }

                db.SaveAs(TestAux.RootDirectory + "TableContent.dwg", DwgVersion.AC1032);
            }
        }

        /// <summary>
        /// Loads a JPEG, converts it to an unmanaged bitmap-info block with Marshaler, converts
        /// that back to a Bitmap, and saves it as BMP. The saved file is deleted again when
        /// TestAux.isDeleteSaveFiles is set.
        /// </summary>
        private void MarshalerTest(string fileForRead)
        {
            IntPtr bmi = Teigha.Runtime.Marshaler.BitmapToBitmapInfo((System.Drawing.Bitmap)System.Drawing.Image.FromFile(GetFileForRead("OdWriteEx.jpg", "*.jpg")));
            System.Drawing.Bitmap bmp = Teigha.Runtime.Marshaler.BitmapInfoToBitmap(bmi);
            // The unmanaged block is released with FreeHGlobal right after the round trip. Only
            // the managed Bitmap is used after this point.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(bmi);
            bmp.Save(TestAux.OutputDirectory + "output.bmp", System.Drawing.Imaging.ImageFormat.Bmp);

            if (TestAux.isDeleteSaveFiles)
                System.IO.File.Delete(TestAux.OutputDirectory + "output.bmp");
        }

        /// <summary>
        /// Checks that the row and column collection counts match NumRows and NumColumns, then
        /// writes a text into every cell. The text is the given prefix plus the row and column
        /// index: with text "Cell", row 1, column 2 gets "Cell 1 2".
        /// </summary>
        private void FillTable(Table table, string text)
        {
            int nRows = table.Rows.Count;
            int nCols = table.Columns.Count;

            Assert(table.NumRows == nRows);
            Assert(table.NumColumns == nCols);

            for (int i = 0; i < nRows; i++)
            {
                for (int j = 0; j < nCols; j++)
                {
                    table.SetTextString(i, j, text + String.Format(" {0} {1}", i, j));
                }
            }
        }

        /// <summary>
        /// Prints the table's overall size, the height of each row and width of each column, and
        /// its per-row-type alignment, background and content colours. It also prints a few
        /// per-cell values and the table style name.
        /// </summary>
        private void PrintTableParams(Table table, string strTableName)
        {
            WriteLine("Table Name   = {0}", strTableName);
            WriteLine("Table Height = {0}", table.Height);
            WriteLine("Table Width  = {0}", table.Width);

            // A separate counter indexes RowHeight because the foreach over Rows does not give the
            // row index. The column loop below resets and uses i the same way.
            int i = 0;
            foreach (Row row in table.Rows)
            {
                WriteLine("RowHeight = {0}", table.RowHeight(i++));
            }

            i = 0;
            foreach (Column col in table.Columns)
            {
                WriteLine("ColumnWidth = {0}", table.ColumnWidth(i++));
            }

            WriteLine("CellAlignment RowType.DataRow    = {0}", table.Alignment(RowType.DataRow));
            WriteLine("CellAlignment RowType.HeaderRow  = {0}", table.Alignment(RowType.HeaderRow));
            WriteLine("CellAlignment RowType.TitleRow   = {0}", table.Alignment(RowType.TitleRow));
            WriteLine("CellAlignment RowType.UnknownRow = {0}", table.Alignment(RowType.UnknownRow));

            WriteLine("AttachmentPoint( 2, 2 ) = {0}", table.AttachmentPoint(2, 2).ToString());
            WriteLine("AttachmentPoint( 1, 1 ) = {0}", table.AttachmentPoint(1, 1).ToString());

            WriteLine("Alignment( 1, -1 ) = {0}", table.Alignment(1, -1).ToString());
            WriteLine("Alignment( -1, 2 ) = {0}", table.Alignment(-1, 2).ToString());

            WriteLine("bakColor DataRow = {0}", table.BackgroundColor(RowType.DataRow).ToString());
            WriteLine("bakColor HeaderRow = {0}", table.BackgroundColor(RowType.HeaderRow).ToString());
            WriteLine("bakColor TitleRow = {0}", table.BackgroundColor(RowType.TitleRow).ToString());
            WriteLine("bakColor UnknownRow = {0}", table.BackgroundColor(RowType.UnknownRow).ToString());

            WriteLine("ContentColor RowType.DataRow    = {0}", table.ContentColor(RowType.DataRow));
            WriteLine("ContentColor RowType.HeaderRow  = {0}", table.ContentColor(RowType.HeaderRow));
            WriteLine("ContentColor RowType.TitleRow   = {0}", table.ContentColor(RowType.TitleRow));
            WriteLine("ContentColor RowType.UnknownRow = {0}", table.ContentColor(RowType.UnknownRow));

            WriteLine("ContentColor( 1, -1 ) = {0}", table.ContentColor(1, -1).ToString());
            WriteLine("ContentColor( -1, 2 ) = {0}", table.ContentColor(-1, 2).ToString());

            // Reading TableStyleName can throw. An exception whose message is "eNullObjectId" is
            // reported as a table without a style. Any other Teigha exception is rethrown with its
            // original stack.
            try
            {
                WriteLine("TableStyleName: {0}", table.TableStyleName);
            }
            catch (Teigha.Runtime.Exception e)
            {
                if (e.Message == "eNullObjectId")
                {
                    WriteLine("Table has no style");
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the id of the table style named "TestTableStyle" in the given database, creating
        /// it first if the style dictionary lacks that name. A second call on the same database
        /// finds the entry and returns the existing id.
        /// </summary>
        private ObjectId CreateTableStyle(Transaction currentTransaction, Database currentDatabase)
        {
            ObjectId tableStyleId = ObjectId.Null;
            DBDictionary dTableStyle = (DBDictionary)currentTransaction.GetObject(currentDatabase.TableStyleDictionaryId, OpenMode.ForRead);
            if (!dTableStyle.Contains("TestTableStyle"))
            {
                TableStyle tableStyle = currentTransaction.GetObject(currentDatabase.Tablestyle, OpenMode.ForRead) as TableStyle;
                // The database's current table style is cloned, so the new style starts with its
                // settings and the original stays unchanged.
                tableStyle = tableStyle.Clone() as TableStyle;
                ObjectId styleId = tableStyle.PostTableStyleToDatabase(currentDatabase, "TestTableStyle");
                // The clone is registered with the caller's transaction after posting, so it is
                // written when that transaction commits.
                currentTransaction.AddNewlyCreatedDBObject(tableStyle, true);

                return styleId;
            }
            else
            {
                return dTableStyle.GetAt("TestTableStyle");
            }
        }
    }
}
