/*
 * Builds a multiline style and four multiline entities in a new database, checks them with asserts
 * and printed output, then commits and saves the drawing. Everything runs in one transaction. The
 * style is put into the style dictionary and registered with the transaction before its properties
 * and elements are set, and the first Mline takes its style by Id. Three further Mlines are
 * appended to the current space, copied from the first, then closed, shortened or re-justified,
 * and shifted along Y by 20, 50 and 80. SaveAs runs only after Commit.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;
using System;
using System.Collections.Generic;

namespace TD_MgdTest
{
    partial class Test : TestCore
    {
        void MlineTest()
        {
            // The database lives until the end of this using block, so SaveAs below still has it
            // after the transaction has been committed.
            using (var db = CreateDatabase(true, true))
            {
                var tm = db.TransactionManager;
                // Objects opened, created or changed below are made persistent by the Commit at
                // the end of this block.
                using (var trans = tm.StartTransaction())
                {
                    // Both containers are opened ForWrite because entities are appended to the
                    // current space and a new style entry goes into the style dictionary.
                    using (var currentSpace = (BlockTableRecord)tm.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
                    using (var mlStyleDict = (DBDictionary)tm.GetObject(db.MLStyleDictionaryId, OpenMode.ForWrite))
                    using (var tempMlStyle = new MlineStyle())
                    {
                        // The style is stored under its key and registered with the transaction
                        // before any property is set; the Name set next matches the key string.
                        mlStyleDict["QUALENIX"] = tempMlStyle;
                        tm.AddNewlyCreatedDBObject(tempMlStyle, true);
                        tempMlStyle.Name = "QUALENIX";
                        tempMlStyle.Description = "123";
                        // Both end angles get the same value, just under π/2.
                        tempMlStyle.StartAngle = 1.57;
                        tempMlStyle.EndAngle = 1.57;
                        tempMlStyle.ShowMiters = true;
                        // Of the cap options, only square caps are switched on at both ends; inner
                        // arcs and round caps are off.
                        tempMlStyle.StartSquareCap = true;
                        tempMlStyle.EndSquareCap = true;
                        tempMlStyle.EndInnerArcs = false;
                        tempMlStyle.EndRoundCap = false;
                        tempMlStyle.StartInnerArcs = false;
                        tempMlStyle.StartRoundCap = false;
                        // Filling is off, so the green fill colour is stored on the style without
                        // being shown.
                        tempMlStyle.Filled = false;
                        tempMlStyle.FillColor = Color.FromRgb(0, 255, 0);
                        // Printed before the element list is touched below.
                        PrintMlineStyle(tempMlStyle);

                        var color = Color.FromRgb(255, 0, 0);
                        // All elements share one red colour and the ByLayer linetype and differ
                        // only in offset.
                        tempMlStyle.Elements.Add(new MlineStyleElement(3.0, color, db.ByLayerLinetype), true);
                        tempMlStyle.Elements.Add(new MlineStyleElement(0.7, color, db.ByLayerLinetype), true);
                        tempMlStyle.Elements.Add(new MlineStyleElement(0.1, color, db.ByLayerLinetype), true);
                        // Three adds, then one removal; the assert expects 2, which holds only if
                        // the new style began with no elements.
                        tempMlStyle.Elements.RemoveAt(2);
                        Assert(2 == tempMlStyle.Elements.Count);
                        // Five more adds bring the count to 7.
                        tempMlStyle.Elements.Add(new MlineStyleElement(0, color, db.ByLayerLinetype), true);
                        tempMlStyle.Elements.Add(new MlineStyleElement(1.1, color, db.ByLayerLinetype), true);
                        tempMlStyle.Elements.Add(new MlineStyleElement(1.3, color, db.ByLayerLinetype), true);
                        tempMlStyle.Elements.Add(new MlineStyleElement(1.5, color, db.ByLayerLinetype), true);
                        tempMlStyle.Elements.Add(new MlineStyleElement(1.7, color, db.ByLayerLinetype), true);
                        // The array has 8 slots, one more than the 7 elements copied into it from
                        // index 0.
                        var elements = new MlineStyleElement[8];
                        // The indexer replaces the element at position 3 rather than inserting
                        // one, so the count stays 7 for the copy below.
                        tempMlStyle.Elements[3] = new MlineStyleElement(7.0, color, db.ByLayerLinetype);
                        tempMlStyle.Elements.CopyTo(elements, 0);
                        MlineStyleElementTest(tempMlStyle);

                        // A second style copies the first through Set and is then Reset before
                        // printing; it is never added to the database and is disposed when this
                        // block ends.
                        using (var mlStyle = new MlineStyle())
                        {
                            mlStyle.Set(tempMlStyle, false);
                            mlStyle.Reset();
                            PrintMlineStyle(mlStyle);
                        }

                        using (var mline = new Mline())
                        {
                            // The style is given by the Id that tempMlStyle received when it was
                            // stored in the dictionary above.
                            mline.Style = tempMlStyle.Id;
                            Assert(mline.Style == tempMlStyle.Id);
                            mline.Scale = 2.0;
                            mline.Normal = Vector3d.ZAxis;
                            Assert(mline.Normal == Vector3d.ZAxis);
                            Point3d v = new Point3d(15, 5, 0);
                            // Five vertices are appended in order, so v, appended third, sits at
                            // index 2 for the VertexAt check below.
                            mline.AppendSegment(new Point3d(0, 0, 0));
                            mline.AppendSegment(new Point3d(10, 10, 0));
                            mline.AppendSegment(v);
                            mline.AppendSegment(new Point3d(20, 8, 0));
                            mline.AppendSegment(new Point3d(30, 0, 0));
                            // The entity is appended and registered before the queries below and
                            // before the copies that take their data from it.
                            currentSpace.AppendEntity(mline);
                            tm.AddNewlyCreatedDBObject(mline, true);

                            // The query uses the vertex appended second and expects 6.
                            Assert(6 == mline.Element(new Point3d(10, 10, 0)));
                            int index = 2;
                            Point3d vertex = mline.VertexAt(index);
                            Assert(vertex == v);
                            WriteLine("Mline.VertexAt({0}) = {1}", index, vertex);
                            Assert(mline.NumberOfVertices == 5);

                            // Both cap flags are cleared; the Scale assert confirms that the
                            // earlier value of 2.0 was kept.
                            mline.SupressEndCaps = false;
                            mline.SupressStartCaps = false;
                            Assert(mline.Scale == 2.0);
                            Assert(!mline.SupressEndCaps);
                            Assert(!mline.SupressStartCaps);

                            // The returned points are not used; these three calls try the flag
                            // pairs (false,false), (true,false) and (true,true).
                            mline.GetClosestPointTo(new Point3d(1, 1, 0), false, false);
                            mline.GetClosestPointTo(new Point3d(1, 1, 0), true, false);
                            mline.GetClosestPointTo(new Point3d(1, 1, 0), true, true);

                            var vect = new Vector3d(0, 0, 1);

                            // The same three flag pairs again, now with a direction along Z,
                            // matching the Normal set above.
                            mline.GetClosestPointTo(new Point3d(1, 1, 0), vect, false, false);
                            mline.GetClosestPointTo(new Point3d(1, 1, 0), vect, true, false);
                            mline.GetClosestPointTo(new Point3d(1, 1, 0), vect, true, true);

                            using (var mlineClopsed = new Mline())
                            {
                                // Appended and registered first, then filled by CopyFrom from the
                                // first Mline, closed, and moved 20 units along Y.
                                currentSpace.AppendEntity(mlineClopsed);
                                tm.AddNewlyCreatedDBObject(mlineClopsed, true);

                                mlineClopsed.CopyFrom(mline);
                                mlineClopsed.IsClosed = true;
                                Assert(mlineClopsed.IsClosed);

                                mlineClopsed.TransformBy(Matrix3d.Displacement(new Vector3d(0, 20, 0)));
                            }

                            using (var mlineOpsed = new Mline())
                            {
                                currentSpace.AppendEntity(mlineOpsed);
                                tm.AddNewlyCreatedDBObject(mlineOpsed, true);
                                mlineOpsed.CopyFrom(mline);

                                var pointkR = new Point3d(0, 2, 2);
                                // The out argument overwrites the initial value of pointkR;
                                // removing the last segment takes the copy from 5 to 4 vertices
                                // before it is moved 50 units along Y.
                                mlineOpsed.RemoveLastSegment(out pointkR);
                                mlineOpsed.TransformBy(Matrix3d.Displacement(new Vector3d(0, 50, 0)));
                                Assert(mlineOpsed.NumberOfVertices == 4);

                                // The last index of the shortened copy is 4 − 1 = 3.
                                index = mlineOpsed.NumberOfVertices - 1;
                                WriteLine("Mline.VertexAt({0}) = {1}", index, mline.VertexAt(index));

                                pointkR = new Point3d(0, 2, 2);
                                // Vertex 1 of the copy is moved to (0,2,2), off the Z = 0 plane
                                // that the other vertices lie in.
                                mlineOpsed.MoveVertexAt(1, pointkR);
                                index = 1;
                                vertex = mline.VertexAt(index);
                                WriteLine("Mline.VertexAt({0}) = {1}", index, vertex);
                            }

                            using (var mlineClopsed3 = new Mline())
                            {
                                currentSpace.AppendEntity(mlineClopsed3);
                                tm.AddNewlyCreatedDBObject(mlineClopsed3, true);
                                // Scale is set to −2.0 before CopyFrom; the justification is then
                                // set to Bottom, asserted, and the copy is moved 80 units along Y.
                                mlineClopsed3.Scale = -2.0;
                                mlineClopsed3.CopyFrom(mline);

                                mlineClopsed3.Justification = MlineJustification.Bottom;
                                Assert(MlineJustification.Bottom == mlineClopsed3.Justification);

                                mlineClopsed3.TransformBy(Matrix3d.Displacement(new Vector3d(0, 80, 0)));
                            }
                        }
                    }

                    // Commit makes the style and the four Mlines appended to the current space
                    // persistent; mlStyle was never added to the database.
                    trans.Commit();
                }

                // Runs after the transaction has been committed and disposed.
                SaveAs(db, "MlineFileTest_");
            }

        }
    }
}
