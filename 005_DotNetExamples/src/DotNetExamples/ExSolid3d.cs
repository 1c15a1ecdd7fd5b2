using System; // IDisposable
using System.Windows.Forms;


using IntelliCAD.ApplicationServices;
using IntelliCAD.Runtime;
using Microsoft.Win32;

using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;
using Teigha.Geometry;
using IntelliCAD.EditorInput;

using Utils = IntelliCAD.Internal.Utils;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace DotNetExamples
{
    class ExSolid3d
    {
		/// <summary>
		/// Modal command in the DOTNET_EXAMPLES group. It adds a box, a cylinder, and a third solid
		/// that marks their overlap.
		/// </summary>
		[CommandMethod("DOTNET_EXAMPLES", "ExFindInterferenceBetweenSolids", "ExFindInterferenceBetweenSolids", CommandFlags.Modal)]
		public static void ExFindInterferenceBetweenSolids()
		{
			Document acDoc = Application.DocumentManager.MdiActiveDocument;
			Database acCurDb = acDoc.Database;

			// Start a transaction
			using(Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
			{
				// Open the Block table for read
				BlockTable acBlkTbl;
                    acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;

				// Open the Block table record Model space for write
				BlockTableRecord acBlkTblRec;
				acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
					OpenMode.ForWrite) as BlockTableRecord;

				// The using blocks dispose the managed wrappers after the solids have been
				// appended and handed to the transaction. The database keeps them after Commit.
				using(Solid3d acSol3DBox = new Solid3d())
				{
					// Create a box that with the dimensions provided
					Double dX = 5, dY = 7, dZ = 10;
					acSol3DBox.CreateBox(dX, dY, dZ);

					// Set properties for the new solid
					acSol3DBox.ColorIndex = 7;

					// Move it to 5,5,0
					acSol3DBox.TransformBy(
						Matrix3d.Displacement(new Point3d(5.0,5.0,0.0) - Point3d.Origin));

					// Add the new object to the block table record and the transactio
					acBlkTblRec.AppendEntity(acSol3DBox);
					acTrans.AddNewlyCreatedDBObject(acSol3DBox, true);

					using(Solid3d acSol3DFrustum = new Solid3d() )
					{
						// Create a frustum that with the dimensions provided
						Double dH = 20, dr1 = 5, dr2 = 5, dr3 = 5;
						acSol3DFrustum.CreateFrustum(dH, dr1, dr2, dr3);

						// Set properties for the new solid
						acSol3DFrustum.ColorIndex = 4;

						acBlkTblRec.AppendEntity(acSol3DFrustum);
						acTrans.AddNewlyCreatedDBObject(acSol3DFrustum, true);

						// The clone is intersected so the cyan original keeps its shape. With no
						// interference, the clone is still appended, as an uncoloured copy of the
						// cylinder.
						Solid3d acSol3DInterfere = acSol3DFrustum.Clone() as Solid3d;

						if (acSol3DInterfere.CheckInterference(acSol3DBox))
						{
							// The intersect uses a clone of the box, so the appended box is not
							// consumed.
							acSol3DInterfere.BooleanOperation(BooleanOperationType.BoolIntersect,
															  acSol3DBox.Clone() as Solid3d);
							acSol3DInterfere.ColorIndex = 1;
						}

						acBlkTblRec.AppendEntity(acSol3DInterfere);
						acTrans.AddNewlyCreatedDBObject(acSol3DInterfere, true);
					}
				}

				// Save the new object to the database
				acTrans.Commit();
			}
		}
    }
}
