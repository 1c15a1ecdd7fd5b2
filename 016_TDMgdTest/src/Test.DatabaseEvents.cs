/*
 * Exercises the Teigha Matrix2d and Matrix3d value types and writes a trace of database
 * notifications to the test output. MatrixTest builds matrices from factory methods and from
 * arrays, asserts their equality and shape queries, and prints products, inverses, mirrors and
 * alignments. It then checks that query and product calls leave the matrix they are called on
 * unchanged, by comparing it against an untouched twin. DatabaseEventsAdd hooks a Database's
 * events to handler methods of this Test instance, and DatabaseEventsRemove detaches the same set;
 * the only state they share is the subscription the database holds. The handlers below only write
 * a line, or a short dump of the event's collections, through WriteLine, so the order in which the
 * database raises them becomes the order of the log.
 */
using System;
using System.Linq;
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace TD_MgdTest
{
    partial class Test : TestCore
    {
        #region matrix2d

        /// <summary>
        /// Runs in three stages. First, a translation matrix is built and its equality, scale and
        /// orthogonality queries are asserted. Next, the results of factory methods and products
        /// are printed for a reader to check. Last, twin Matrix3d and Matrix2d values are put
        /// through query and product calls to confirm that none of them alters its receiver. Only
        /// the asserted lines can fail the test; the printed ones are checked by eye.
        /// </summary>
        private void MatrixTest()
        {
            // Despite its name, scaleMatrix holds a pure translation by (5,0). Its linear part is
            // the identity and the shift sits in the last column, so row 0 reads 1, 0, 5 as
            // asserted.
            Matrix2d scaleMatrix = Matrix2d.Displacement(new Vector2d(5, 0));
            Assert(scaleMatrix[0, 0] == 1 && scaleMatrix[0, 1] == 0 && scaleMatrix[0, 2] == 5);
            WriteLine("Matrix2d.Displacement = {0}", scaleMatrix.ToString());

            // Rebuilding from ToArray round-trips the nine values, so the copy must compare equal
            // under all three forms that follow: ==, != and IsEqualTo.
            Matrix2d matrix = new Matrix2d(scaleMatrix.ToArray());
            //check equal
            Assert(matrix == scaleMatrix);
            Assert(!(matrix != scaleMatrix));
            Assert(matrix.IsEqualTo(scaleMatrix));
            // The hash value is only printed and not asserted.
            WriteLine("Matrix2d.GetHashCode = {0}", scaleMatrix.GetHashCode());
            //check matrix modifications

            Assert(matrix.GetDeterminant() == 1);
            // With the identity linear part of a translation, the scale is 1 and the matrix counts
            // as orthogonal with a uniform scale. IsSingular must be false because the determinant
            // is 1, not 0.
            Assert(matrix.GetScale() == 1);
            Assert(matrix.IsScaledOrtho());
            bool value = matrix.IsUniscaledOrtho();
            Assert(value);
            value = matrix.IsSingular();
            Assert(!value);

            // hard matrix
            Vector2d translation = new Vector2d(5, 5);
            // A second translation, now along both axes by (5,5), checks that Translation reads
            // back the vector that was passed in. It also checks that the orthogonality queries
            // still hold when both components of the shift are nonzero.
            Matrix2d hardMatrix = Matrix2d.Displacement(translation);

            Assert(hardMatrix.GetDeterminant() == 1);
            // dblRes is read from matrix, the (5,0) translation, not from hardMatrix, so the
            // expected value 1 comes from that matrix.
            double dblRes = matrix.GetScale();
            Assert(dblRes == 1);
            Assert(hardMatrix.IsScaledOrtho());
            Vector2d vecRes = hardMatrix.Translation;
            // Translation returns the displacement part of the matrix, which must equal the (5,5)
            // given to Displacement.
            Assert(vecRes == translation);
            Assert(hardMatrix.IsUniscaledOrtho());
            value = hardMatrix.IsUniscaledOrtho();
            Assert(value);
            value = hardMatrix.IsSingular();
            Assert(!value);

            // The 2x2 linear block of these nine values is not orthogonal: read by rows its
            // vectors are (5,5) and (0,5), read by columns (5,0) and (5,5), and either pair has a
            // dot product of 25 rather than 0. That is why both ortho queries are expected to be
            // false.
            Matrix2d hardError = new Matrix2d(new double[] { 5, 5, 0, 0, 5, 0, 0, 0, 0 });
            // The scale of this skewed matrix is read but not asserted.
            dblRes = hardError.GetScale();
            Assert(!hardError.IsScaledOrtho());
            value = hardError.IsUniscaledOrtho();
            Assert(!value);
            value = hardError.IsSingular();
            Assert(!value);
            // Both IsConformal results are discarded. The calls only have to complete, for the
            // skewed matrix and for the translation, each with a fresh Matrix2dInfo.
            hardError.IsConformal(new Matrix2dInfo());
            hardMatrix.IsConformal(new Matrix2dInfo());


            // Inverting a translation by (5,5) gives a translation by (-5,-5). The result is only
            // printed.
            Matrix2d temRes = hardMatrix.Inverse();
            WriteLine("Matrix2d.Inverse = {0}", temRes.ToString());
            // The discard assignment only reads the property, so its getter runs and the value is
            // dropped.
            _ = hardMatrix.CoordinateSystem2d;
            Point2d pt = new Point2d(2, 0);
            // Both points lie on y = 0, so matMiroring1 mirrors across the x-axis, while
            // matMiroring2 mirrors through the single point (2,0).
            Matrix2d matMiroring1 = Matrix2d.Mirroring(new Line2d(new Point2d(1, 0), new Point2d(2, 0)));
            Matrix2d matMiroring2 = Matrix2d.Mirroring(pt);
            WriteLine("Matrix2d.MirroringLine (Point2d(1, 0),Point2d(2, 0)) = {0}", matMiroring1.ToString());
            WriteLine("Matrix2d.MirroringPoint (2, 0) = {0}", matMiroring2.ToString());


            // Rotation by 2.0 radians and scaling by a factor of 2 both use (2,0) as the fixed
            // point. Neither result is asserted.
            Matrix2d matRot = Matrix2d.Rotation(2.0, pt);
            Matrix2d matScale = Matrix2d.Scaling(2.0, pt);
            WriteLine("Matrix2d.Rotation(2, Point2d(2, 0)) = {0}", matRot.ToString());
            WriteLine("Matrix2d.Scaling(2, Point2d(2, 0)) = {0}", matScale.ToString());

            // pre_t holds the PostMultiplyBy result and post_t the PreMultiplyBy result. The print
            // labels follow the method names, not the variable names. Both calls use matScale as
            // receiver and the (5,0) translation as argument.
            Matrix2d pre_t = matScale.PostMultiplyBy(scaleMatrix);
            Matrix2d post_t = matScale.PreMultiplyBy(scaleMatrix);
            // Transposing the (5,0) translation moves the 5 out of the last column and into the
            // last row, so that row reads 5, 0, 1.
            Matrix2d transMatrix = scaleMatrix.Transpose();
            WriteLine("Matrix2d.PostMultiplyBy = {0}", pre_t.ToString());
            WriteLine("Matrix2d.PreMultiplyBy = {0}", post_t.ToString());
            WriteLine("Matrix2d.Transpose = {0}", transMatrix.ToString());

            // Both operands are translations, so their product is the translation by (5,0) + (5,5)
            // = (10,5). The operator and the Multiply method must produce the same matrix.
            Matrix2d t1 = scaleMatrix * hardMatrix;
            Matrix2d t2 = scaleMatrix.Multiply(hardMatrix);
            Assert(t1 == t2);

            // The source system has origin (1,1) and the target has origin (3,3), with the same
            // unit axes on both sides. The two systems therefore differ only by an origin shift of
            // (2,2).
            Matrix2d matAlign = Matrix2d.AlignCoordinateSystem(new Point2d(1, 1), new Vector2d(1, 0), new Vector2d(0, 1), new Point2d(3, 3), new Vector2d(1, 0), new Vector2d(0, 1));
            WriteLine("Matrix2d.AlignCoordinateSystem = {0}", matAlign.ToString());

            //is methods are not changed matrix args
            String metErr = "matrix 2d which should not be modified was modified by method ";
            // cut and tmp are built from the same sixteen values. cut is never passed to any call,
            // so it stays the reference that each assert below compares tmp against after a call
            // on tmp.
            Matrix3d cut = new Matrix3d(new double[]
            {
                1, 2, 3, 4,
                5, 6, 7, 8,
                9, 10, 11, 12,
                13, 14, 15, 16
            });
            Matrix3d tmp = new Matrix3d(new double[]
            {
                1, 2, 3, 4,
                5, 6, 7, 8,
                9, 10, 11, 12,
                13, 14, 15, 16
            });

            // The results of these query calls are discarded; only whether tmp still equals cut
            // matters.
            tmp.GetDeterminant();
            Assert(cut == tmp, metErr + "GetDeterminant");
            tmp.GetHashCode();
            Assert(cut == tmp, metErr + "GetHashCode");
            tmp.GetScale();
            Assert(cut == tmp, metErr + "GetScale");
            // tmp1 is not read later. The product only has to leave its left operand, tmp, equal
            // to cut.
            Matrix3d tmp1 = tmp * new Matrix3d(new double[]
            {
                3, 3, 3, 3,
                3, 3, 3, 3,
                3, 3, 3, 3,
                3, 3, 3, 3
            });
            Assert(cut == tmp, metErr + "operator *");
            // The result is discarded. If PostMultiplyBy changed tmp in place instead of returning
            // a new matrix, the assert after it would fail with a message naming the method.
            tmp.PostMultiplyBy(new Matrix3d(new double[]
            {
                3, 3, 3, 3,
                3, 3, 3, 3,
                3, 3, 3, 3,
                3, 3, 3, 3
            }));
            Assert(cut == tmp, metErr + "PostMultiplyBy");
            // This is the same check for PreMultiplyBy, using the same all-threes argument.
            tmp.PreMultiplyBy(new Matrix3d(new double[]
            {
                3, 3, 3, 3,
                3, 3, 3, 3,
                3, 3, 3, 3,
                3, 3, 3, 3
            }));
            Assert(cut == tmp, metErr + "PreMultiplyBy");
            // 100 is written into the array that ToArray returns. tmp still equals cut afterwards
            // only if that array is separate from the matrix's own storage.
            tmp.ToArray()[1] = 100;
            Assert(cut == tmp, metErr + "ToArray");
            // The indexer read is reported under the name ElementAt in the failure message.
            _ = tmp[1, 1];
            Assert(cut == tmp, metErr + "ElementAt");

            metErr = "matrix 2d which should not be modified was modified by method ";
            // Nine values fill the 3x3 Matrix2d. The same no-modification checks are repeated for
            // the 2D type, with Multiply and Transpose added.
            Matrix2d cut2d = new Matrix2d(new double[]
            {
                1, 2, 3, 4,
                5, 6, 7, 8,
                9,
            });
            Matrix2d tmp2d = new Matrix2d(new double[]
             {
                1, 2, 3, 4,
                5, 6, 7, 8,
                9,
             });
            tmp2d.GetDeterminant();
            Assert(cut2d == tmp2d, metErr + "GetDeterminant");
            tmp2d.GetHashCode();
            Assert(cut2d == tmp2d, metErr + "GetHashCode");
            tmp2d.GetScale();
            Assert(cut2d == tmp2d, metErr + "GetScale");
            // The result of Multiply is discarded, so only its effect, if any, on tmp2d is
            // checked.
            tmp2d.Multiply(new Matrix2d(
                new double[]
                {
                    3, 3, 3,
                    3, 3, 3,
                    3, 3, 3
                }));
            Assert(cut2d == tmp2d, metErr + "Multiply");
            // tmp_3 is not read later; the operator only has to leave tmp2d unchanged.
            Matrix2d tmp_3 = tmp2d * (new Matrix2d(new double[]
            {
                3, 3, 3,
                3, 3, 3,
                3, 3, 3
            }));
            Assert(cut2d == tmp2d, metErr + "operator *");
            tmp2d.PostMultiplyBy(new Matrix2d(new double[]
            {
               3, 3, 3,
               3, 3, 3,
               3, 3, 3,
            }));
            Assert(cut2d == tmp2d, metErr + "PostMultiplyBy");
            tmp2d.PreMultiplyBy(new Matrix2d(new double[]
            {
               3, 3, 3,
               3, 3, 3,
               3, 3, 3
            }));
            Assert(cut2d == tmp2d, metErr + "PreMultiplyBy");
            // As with the 3D case, writing into the returned array must not reach tmp2d.
            tmp2d.ToArray()[1] = 100;
            Assert(cut2d == tmp2d, metErr + "ToArray");
            // Transposing the values 1 to 9 would swap off-diagonal pairs such as 2 and 4. An
            // in-place transpose would therefore break equality with cut2d, even though the
            // diagonal 1, 5, 9 stays put.
            tmp2d.Transpose();
            Assert(cut2d == tmp2d, metErr + "Transpose");
            _ = tmp2d[1, 1];
            Assert(cut2d == tmp2d, metErr + "ElementAt");
        }
        #endregion

        #region events
        /// <summary>
        /// After this call, db holds delegates bound to this Test instance, so its handlers keep
        /// writing to this instance's output until DatabaseEventsRemove is called on the same db.
        /// With ordinary multicast events, calling this twice attaches each handler twice and
        /// doubles the trace lines.
        /// </summary>
        private void DatabaseEventsAdd(Teigha.DatabaseServices.Database db)
        {
            db.AbortDxfIn += new EventHandler(db_AbortDxfIn);
            db.AbortDxfOut += new EventHandler(db_AbortDxfOut);
            db.AbortSave += new EventHandler(db_AbortSave);
            db.BeginDeepClone += new IdMappingEventHandler(db_BeginDeepClone);
            db.BeginDeepCloneTranslation += new IdMappingEventHandler(db_BeginDeepCloneTranslation);
            db.BeginDxfIn += new EventHandler(db_BeginDxfIn);
            db.BeginDxfOut += new EventHandler(db_BeginDxfOut);
            db.BeginInsert += new BeginInsertEventHandler(db_BeginInsert);
            db.BeginSave += new DatabaseIOEventHandler(db_BeginSave);
            db.BeginWblockBlock += new BeginWblockBlockEventHandler(db_BeginWblockBlock);
            db.BeginWblockEntireDatabase += new BeginWblockEntireDatabaseEventHandler(db_BeginWblockEntireDatabase);
            db.BeginWblockObjects += new BeginWblockObjectsEventHandler(db_BeginWblockObjects);
            db.BeginWblockSelectedObjects += new BeginWblockSelectedObjectsEventHandler(db_BeginWblockSelectedObjects);
            db.DatabaseToBeDestroyed += new EventHandler(db_DatabaseToBeDestroyed);
            db.DeepCloneAborted += new EventHandler(db_DeepCloneAborted);
            db.DeepCloneEnded += new EventHandler(db_DeepCloneEnded);
            db.Disposed += new EventHandler(db_Disposed);
            db.DwgFileOpened += new DatabaseIOEventHandler(db_DwgFileOpened);
            db.DxfInComplete += new EventHandler(db_DxfInComplete);
            db.DxfOutComplete += new EventHandler(db_DxfOutComplete);
            db.InitialDwgFileOpenComplete += new EventHandler(db_InitialDwgFileOpenComplete);
            db.InsertAborted += new EventHandler(db_InsertAborted);
            db.InsertEnded += new EventHandler(db_InsertEnded);
            db.InsertMappingAvailable += new IdMappingEventHandler(db_InsertMappingAvailable);
            db.ObjectAppended += new ObjectEventHandler(db_ObjectAppended);
            db.ObjectErased += new ObjectErasedEventHandler(db_ObjectErased);
            db.ObjectModified += new ObjectEventHandler(db_ObjectModified);
            db.ObjectOpenedForModify += new ObjectEventHandler(db_ObjectOpenedForModify);
            db.ObjectReappended += new ObjectEventHandler(db_ObjectReappended);
            db.ObjectUnappended += new ObjectEventHandler(db_ObjectUnappended);
            db.PartialOpenNotice += new EventHandler(db_PartialOpenNotice);
            db.ProxyResurrectionCompleted += new ProxyResurrectionCompletedEventHandler(db_ProxyResurrectionCompleted);
            db.SaveComplete += new DatabaseIOEventHandler(db_SaveComplete);
            db.SystemVariableChanged += new SystemVariableChangedEventHandler(db_SystemVariableChanged);
            db.SystemVariableWillChange += new SystemVariableChangingEventHandler(db_SystemVariableWillChange);
            db.WblockAborted += new EventHandler(db_WblockAborted);
            db.WblockEnded += new EventHandler(db_WblockEnded);
            db.WblockMappingAvailable += new IdMappingEventHandler(db_WblockMappingAvailable);
            db.WblockNotice += new WblockNoticeEventHandler(db_WblockNotice);
            db.XrefAttachEnded += new EventHandler(db_XrefAttachEnded);
            db.XrefBeginAttached += new XrefBeginOperationEventHandler(db_XrefBeginAttached);
            db.XrefBeginOtherAttached += new XrefBeginOperationEventHandler(db_XrefBeginOtherAttached);
            db.XrefBeginRestore += new XrefBeginOperationEventHandler(db_XrefBeginRestore);
            db.XrefComandeered += new XrefComandeeredEventHandler(db_XrefComandeered);
            db.XrefPreXrefLockFile += new XrefPreXrefLockFileEventHandler(db_XrefPreXrefLockFile);
            db.XrefRedirected += new XrefRedirectedEventHandler(db_XrefRedirected);
            db.XrefRestoreAborted += new EventHandler(db_XrefRestoreAborted);
            db.XrefRestoreEnded += new EventHandler(db_XrefRestoreEnded);
            db.XrefSubCommandAborted += new XrefSubCommandAbortedEventHandler(db_XrefSubCommandAborted);
            db.XrefSubCommandStart += new XrefSubCommandStartEventHandler(db_XrefSubCommandStart);
            db.XrefSubCommandEnd += new XrefSubCommandEndEventHandler(db_XrefSubCommandEnd);
        }
        /// <summary>
        /// New delegates are built here instead of reusing the ones that were added. Delegates
        /// compare equal when their target and method match, so each -= finds the handler that
        /// DatabaseEventsAdd attached. This list mirrors the Add list entry for entry: a line added
        /// to one without the other leaves a handler attached to db, or removes one that was never
        /// added.
        /// </summary>
        private void DatabaseEventsRemove(Teigha.DatabaseServices.Database db)
        {
            db.AbortDxfIn -= new EventHandler(db_AbortDxfIn);
            db.AbortDxfOut -= new EventHandler(db_AbortDxfOut);
            db.AbortSave -= new EventHandler(db_AbortSave);
            db.BeginDeepClone -= new IdMappingEventHandler(db_BeginDeepClone);
            db.BeginDeepCloneTranslation -= new IdMappingEventHandler(db_BeginDeepCloneTranslation);
            db.BeginDxfIn -= new EventHandler(db_BeginDxfIn);
            db.BeginDxfOut -= new EventHandler(db_BeginDxfOut);
            db.BeginInsert -= new BeginInsertEventHandler(db_BeginInsert);
            db.BeginSave -= new DatabaseIOEventHandler(db_BeginSave);
            db.BeginWblockBlock -= new BeginWblockBlockEventHandler(db_BeginWblockBlock);
            db.BeginWblockEntireDatabase -= new BeginWblockEntireDatabaseEventHandler(db_BeginWblockEntireDatabase);
            db.BeginWblockObjects -= new BeginWblockObjectsEventHandler(db_BeginWblockObjects);
            db.BeginWblockSelectedObjects -= new BeginWblockSelectedObjectsEventHandler(db_BeginWblockSelectedObjects);
            db.DatabaseToBeDestroyed -= new EventHandler(db_DatabaseToBeDestroyed);
            db.DeepCloneAborted -= new EventHandler(db_DeepCloneAborted);
            db.DeepCloneEnded -= new EventHandler(db_DeepCloneEnded);
            db.Disposed -= new EventHandler(db_Disposed);
            db.DwgFileOpened -= new DatabaseIOEventHandler(db_DwgFileOpened);
            db.DxfInComplete -= new EventHandler(db_DxfInComplete);
            db.DxfOutComplete -= new EventHandler(db_DxfOutComplete);
            db.InitialDwgFileOpenComplete -= new EventHandler(db_InitialDwgFileOpenComplete);
            db.InsertAborted -= new EventHandler(db_InsertAborted);
            db.InsertEnded -= new EventHandler(db_InsertEnded);
            db.InsertMappingAvailable -= new IdMappingEventHandler(db_InsertMappingAvailable);
            db.ObjectAppended -= new ObjectEventHandler(db_ObjectAppended);
            db.ObjectErased -= new ObjectErasedEventHandler(db_ObjectErased);
            db.ObjectModified -= new ObjectEventHandler(db_ObjectModified);
            db.ObjectOpenedForModify -= new ObjectEventHandler(db_ObjectOpenedForModify);
            db.ObjectReappended -= new ObjectEventHandler(db_ObjectReappended);
            db.ObjectUnappended -= new ObjectEventHandler(db_ObjectUnappended);
            db.PartialOpenNotice -= new EventHandler(db_PartialOpenNotice);
            db.ProxyResurrectionCompleted -= new ProxyResurrectionCompletedEventHandler(db_ProxyResurrectionCompleted);
            db.SaveComplete -= new DatabaseIOEventHandler(db_SaveComplete);
            db.SystemVariableChanged -= new SystemVariableChangedEventHandler(db_SystemVariableChanged);
            db.SystemVariableWillChange -= new SystemVariableChangingEventHandler(db_SystemVariableWillChange);
            db.WblockAborted -= new EventHandler(db_WblockAborted);
            db.WblockEnded -= new EventHandler(db_WblockEnded);
            db.WblockMappingAvailable -= new IdMappingEventHandler(db_WblockMappingAvailable);
            db.WblockNotice -= new WblockNoticeEventHandler(db_WblockNotice);
            db.XrefAttachEnded -= new EventHandler(db_XrefAttachEnded);
            db.XrefBeginAttached -= new XrefBeginOperationEventHandler(db_XrefBeginAttached);
            db.XrefBeginOtherAttached -= new XrefBeginOperationEventHandler(db_XrefBeginOtherAttached);
            db.XrefBeginRestore -= new XrefBeginOperationEventHandler(db_XrefBeginRestore);
            db.XrefComandeered -= new XrefComandeeredEventHandler(db_XrefComandeered);
            db.XrefPreXrefLockFile -= new XrefPreXrefLockFileEventHandler(db_XrefPreXrefLockFile);
            db.XrefRedirected -= new XrefRedirectedEventHandler(db_XrefRedirected);
            db.XrefRestoreAborted -= new EventHandler(db_XrefRestoreAborted);
            db.XrefRestoreEnded -= new EventHandler(db_XrefRestoreEnded);
            db.XrefSubCommandAborted -= new XrefSubCommandAbortedEventHandler(db_XrefSubCommandAborted);
            db.XrefSubCommandStart -= new XrefSubCommandStartEventHandler(db_XrefSubCommandStart);
            db.XrefSubCommandEnd -= new XrefSubCommandEndEventHandler(db_XrefSubCommandEnd);
        }

        /// <summary>
        /// Writes fixed text only; nothing is read from e.
        /// </summary>
        private void db_XrefPreXrefLockFile(object sender, XrefPreXrefLockFileEventArgs e)
        {
            WriteLine("XrefPreXrefLockFilexrefOp");
        }

        /// <summary>
        /// Dumps three collections in turn: block table record names, their ids printed as handles,
        /// and paths. The closing line marks where this event's dump ends when several events
        /// interleave in the log. The vetoable args are only read here and never changed.
        /// </summary>
        private void db_XrefSubCommandStart(object sender, XrefVetoableSubCommandEventArgs e)
        {
            WriteLine("XrefSubCommandStart xrefOp = {0}, BTR names:", e.xrefOp);
            foreach (string odName in e.btrNames)
            {
                WriteLine(odName);
            }
            WriteLine("XrefSubCommandStart - BTR ids:");
            foreach (ObjectId odName in e.btrIds)
            {
                WriteLine(odName.Handle.ToString());
            }
            WriteLine("XrefSubCommandStart - paths:");
            foreach (string odName in e.paths)
            {
                WriteLine(odName);
            }
            WriteLine("XrefSubCommandStart - dump finished:");
        }

        /// <summary>
        /// Prints the same three-part dump as the start handler, so start and end entries can be
        /// matched by xrefOp and names.
        /// </summary>
        private void db_XrefSubCommandEnd(object sender, XrefSubCommandEventArgs e)
        {
            WriteLine("XrefSubCommandEnd xrefOp = {0}, BTR names:", e.xrefOp);
            foreach (string odName in e.btrNames)
            {
                WriteLine(odName);
            }
            WriteLine("XrefSubCommandEnd - BTR ids:");
            foreach (ObjectId odName in e.btrIds)
            {
                WriteLine(odName.Handle.ToString());
            }
            WriteLine("XrefSubCommandEnd - paths:");
            foreach (string odName in e.paths)
            {
                WriteLine(odName);
            }
            WriteLine("XrefSubCommandEnd - dump finished:");
        }
        /// <summary>
        /// Prints the same dump again for the aborted case, so a start entry can be paired with
        /// either an end or an abort.
        /// </summary>
        private void db_XrefSubCommandAborted(object sender, XrefSubCommandEventArgs e)
        {
            WriteLine("XrefSubCommandAborted xrefOp = {0}, BTR names:", e.xrefOp);
            foreach (string odName in e.btrNames)
            {
                WriteLine(odName);
            }
            WriteLine("XrefSubCommandAborted - BTR ids:");
            foreach (ObjectId odName in e.btrIds)
            {
                WriteLine(odName.Handle.ToString());
            }
            WriteLine("XrefSubCommandAborted - paths:");
            foreach (string odName in e.paths)
            {
                WriteLine(odName);
            }
            WriteLine("XrefSubCommandAborted - dump finished:");
        }

        private void db_XrefRestoreEnded(object sender, EventArgs e)
        {
            WriteLine("XrefRestoreEnded");
        }

        private void db_XrefRestoreAborted(object sender, EventArgs e)
        {
            WriteLine("XrefRestoreAborted");
        }

        private void db_XrefRedirected(object sender, XrefRedirectedEventArgs e)
        {
            // Both ids are formatted through ObjectId's own ToString, not through Handle as in
            // most other handlers.
            WriteLine("XrefRedirected OldId = {0}, NewId = {1}", e.OldId, e.NewId);
        }

        private void db_XrefComandeered(object sender, XrefComandeeredEventArgs e)
        {
            // Only the file name of the source database e.From is printed, and the id is printed
            // as its handle.
            WriteLine("XrefComandeered From = {0}, Id = {1}", e.From.Filename, e.Id.Handle);
        }

        private void db_XrefBeginRestore(object sender, XrefBeginOperationEventArgs e)
        {
            // sender is cast to Database. A sender of any other type would make the cast throw
            // InvalidCastException inside the handler. The database and e.From are formatted
            // through their ToString.
            WriteLine("XrefBeginRestore, To = {0}, From = {1}, FileName = {2}", (Database)sender, e.From, e.FileName);
        }

        private void db_XrefBeginOtherAttached(object sender, XrefBeginOperationEventArgs e)
        {
            // Uses the same cast and format as the restore handler, for the attach-other case.
            WriteLine("XrefBeginOtherAttached, To = {0}, From = {1}, FileName = {2}", (Database)sender, e.From, e.FileName);
        }

        private void db_XrefBeginAttached(object sender, XrefBeginOperationEventArgs e)
        {
            // Uses the same cast and format again, for the attach case.
            WriteLine("XrefBeginAttached, To = {0}, From = {1}, FileName = {2}", (Database)sender, e.From, e.FileName);

        }

        private void db_XrefAttachEnded(object sender, EventArgs e)
        {
            WriteLine("XrefAttachEnded");
        }

        private void db_WblockNotice(object sender, WblockNoticeEventArgs e)
        {
            // Prints the file name of the target database taken from e.To.
            WriteLine("WblockNotice, To = {0}", e.To.Filename);
        }

        private void db_WblockMappingAvailable(object sender, IdMappingEventArgs e)
        {
            WriteLine("WblockMappingAvailable:");
            WriteLine("---------------------------");
            // Each IdPair is printed through its ToString between dashed separators. An empty
            // mapping prints only the header and the two separators.
            foreach (IdPair tmp in e.IdMapping)
            {
                WriteLine(tmp.ToString());
            }
            WriteLine("---------------------------");
        }

        private void db_WblockEnded(object sender, EventArgs e)
        {
            WriteLine("WblockEnded");
        }

        private void db_WblockAborted(object sender, EventArgs e)
        {
            WriteLine("WblockAborted");
        }

        private void db_SystemVariableWillChange(object sender, SystemVariableChangingEventArgs e)
        {
            // Only the name is available before the change. The changed handler below adds the
            // Changed flag, so one variable change shows up as a pair of lines.
            WriteLine("SystemVariableWillChange: Name = {0}", e.Name);
        }

        private void db_SystemVariableChanged(object sender, SystemVariableChangedEventArgs e)
        {
            // Prints the name together with the Changed flag carried by the event args.
            WriteLine("SystemVariableChanged: Name = {0}, Changed = {1}", e.Name, e.Changed);
        }

        private void db_SaveComplete(object sender, DatabaseIOEventArgs e)
        {
            // Prints the file name reported by DatabaseIOEventArgs.
            WriteLine("SaveComplete to {0}", e.FileName);
        }

        private void db_ProxyResurrectionCompleted(object sender, ProxyResurrectionCompletedEventArgs e)
        {
            WriteLine("ProxyResurrectionCompleted, Application name = {0}, ids:", e.ApplicationName);
            WriteLine("---------------------------");
            // Each resurrected id is printed as its handle. An empty collection leaves only the
            // separators.
            foreach (ObjectId id in e.Ids)
            {
                WriteLine(id.Handle.ToString());
            }
            WriteLine("---------------------------");
        }

        private void db_PartialOpenNotice(object sender, EventArgs e)
        {
            WriteLine("PartialOpenNotice");
        }

        private void db_ObjectUnappended(object sender, ObjectEventArgs e)
        {
            // The object is identified by the handle of its Id, which is also how the other object
            // handlers below print it.
            WriteLine("ObjectUnappended {0}", e.DBObject.Id.Handle);
        }

        private void db_ObjectReappended(object sender, ObjectEventArgs e)
        {
            WriteLine("ObjectReappended {0}", e.DBObject.Id.Handle);
        }

        private void db_ObjectOpenedForModify(object sender, ObjectEventArgs e)
        {
            WriteLine("ObjectOpenedForModify {0}", e.DBObject.Id.Handle);
        }

        private void db_ObjectModified(object sender, ObjectEventArgs e)
        {
            WriteLine("ObjectModified {0}", e.DBObject.Id.Handle);
        }

        private void db_ObjectErased(object sender, ObjectErasedEventArgs e)
        {
            // Alongside the handle, prints the Erased flag from ObjectErasedEventArgs, so erase
            // and unerase entries can be told apart.
            WriteLine("ObjectErased {0}, erased = {1}", e.DBObject.Id.Handle, e.Erased);
        }

        private void db_ObjectAppended(object sender, ObjectEventArgs e)
        {
            WriteLine("ObjectAppended {0}", e.DBObject.Id.Handle);
        }

        private void db_InsertMappingAvailable(object sender, IdMappingEventArgs e)
        {
            WriteLine("InsertMappingAvailable:");
            WriteLine("---------------------------");
            // Prints the same separator-framed dump as the wblock mapping, for the insert mapping.
            foreach (IdPair tmp in e.IdMapping)
            {
                WriteLine(tmp.ToString());
            }
            WriteLine("---------------------------");
        }

        private void db_InsertEnded(object sender, EventArgs e)
        {
            WriteLine("InsertEnded");
        }

        private void db_InsertAborted(object sender, EventArgs e)
        {
            WriteLine("InsertAborted");
        }

        private void db_InitialDwgFileOpenComplete(object sender, EventArgs e)
        {
            WriteLine("InitialDwgFileOpenComplete");
        }

        private void db_DxfOutComplete(object sender, EventArgs e)
        {
            WriteLine("DxfOutComplete");
        }

        private void db_DxfInComplete(object sender, EventArgs e)
        {
            WriteLine("DxfInComplete");
        }

        private void db_DwgFileOpened(object sender, DatabaseIOEventArgs e)
        {
            // Prints the file name reported by DatabaseIOEventArgs when the file is opened.
            WriteLine("DwgFileOpened, {0}", e.FileName);
        }

        private void db_Disposed(object sender, EventArgs e)
        {
            WriteLine("BeginDeepClone");
        }
        #endregion
    }
}
