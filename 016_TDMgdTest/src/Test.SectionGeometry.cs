/*
 * Test routines for a CAD drawing library: each opens or builds a database, drives one API area
 * (draw-context marshaling, visual styles, entity coordinate systems, section geometry, system
 * variables, transient graphics, view snapshots) and checks results with Assert or writes them to
 * the log. The section-geometry routines form a chain: the test entry reads each drawing, the
 * handle-based helper finds the section and runs the per-type helper three times, and the append
 * helper places each result set into current space. A single iTest counter, passed by ref through
 * that chain, indexes testsStgCollection across every drawing in turn. The snapshot helpers render
 * through a graphics module and bitmap device and save the image.
 */
using System;
using System.IO;
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.GraphicsSystem;
using Teigha.Colors;
using Teigha.GraphicsInterface;
using Teigha.Geometry;
using System.Drawing;
namespace TD_MgdTest
{
	internal partial class Test : TestCore
	{
		/// <summary>
		/// Checks that Marshaler.ViewportDraw wraps a native pointer only when it belongs to a
		/// viewport-draw object: a TestViewportDraw pointer gives a wrapper, while a Line's pointer
		/// and a TestWorldDraw's pointer both give null. The world-draw pointer is still accepted
		/// by Marshaler.WorldDraw, and a circle is drawn through its geometry to exercise that
		/// path.
		/// </summary>
		private void Marshaler_ViewportDraw_WorldDraw_10701_Test(string fileForRead)
		{
			Teigha.DatabaseServices.Line line = new Teigha.DatabaseServices.Line(new Point3d(1.0, 1.0, 0.0), new Point3d(10.0, 10.0, 0.0));
			string fileForRead2 = GetFileForRead("Polyline2d_test.dwg", "*.dwg");
			using (Database database = CreateDatabase(false, true))
			{
				database.ReadDwgFile(fileForRead2, FileShare.Read, false, "");
				using (TestViewportDraw testViewportDraw = new TestViewportDraw(database, RegenType.StandardDisplay))
				{
					Teigha.GraphicsInterface.ViewportDraw viewportDraw = Teigha.Runtime.Marshaler.ViewportDraw(testViewportDraw.UnmanagedObject, false);
					Assert(null != viewportDraw);
					Teigha.GraphicsInterface.ViewportDraw viewportDraw2 = Teigha.Runtime.Marshaler.ViewportDraw(line.UnmanagedObject, false);
					Assert(null == viewportDraw2);
					WriteToLog(viewportDraw.Context.GetType().ToString());
					WriteToLog(viewportDraw.RawGeometry.GetType().ToString());
				}
				using (TestWorldDraw testWorldDraw = new TestWorldDraw(database, RegenType.StandardDisplay))
				{
					Teigha.GraphicsInterface.WorldDraw worldDraw = Teigha.Runtime.Marshaler.WorldDraw(testWorldDraw.UnmanagedObject, false);
					Assert(null != worldDraw);
					Teigha.GraphicsInterface.ViewportDraw viewportDraw3 = Teigha.Runtime.Marshaler.ViewportDraw(testWorldDraw.UnmanagedObject, false);
					Assert(null == viewportDraw3);
					Teigha.GraphicsInterface.ViewportDraw viewportDraw4 = Teigha.Runtime.Marshaler.ViewportDraw(line.UnmanagedObject, false);
					Assert(null == viewportDraw4);
					WriteToLog(testWorldDraw.RawGeometry.GetType().ToString());
					testWorldDraw.Geometry.Circle(default(Point3d), 1.0, Vector3d.ZAxis);
				}
			}
		}

		/// <summary>
		/// Writes every typed accessor of the variant between start and end marker lines, so each
		/// getter is read once whatever the variant's stored type is.
		/// </summary>
		private void PrintVariant(Teigha.GraphicsInterface.Variant vrTest)
		{
			WriteLine(" Start print variant");
			WriteLine("   {0}", vrTest);
			WriteLine("   Boolean {0}", vrTest.Boolean);
			WriteLine("   Char {0}", vrTest.Char);
			WriteLine("   Color {0}", vrTest.Color);
			WriteLine("   Double {0}", vrTest.Double);
			WriteLine("   ElemCount {0}", vrTest.ElemCount());
			WriteLine("   Float {0}", vrTest.Float);
			WriteLine("   Int {0}", vrTest.Int);
			WriteLine("   Long {0}", vrTest.Long);
			WriteLine("   Short {0}", vrTest.Short);
			WriteLine("   String {0}", vrTest.String);
			WriteLine("   Type {0}", vrTest.Type);
			WriteLine("   Uchar {0}", vrTest.Uchar);
			WriteLine("   Uint {0}", vrTest.Uint);
			WriteLine("   Ulong {0}", vrTest.Ulong);
			WriteLine("   Ushort {0}", vrTest.Ushort);
			WriteLine(" End print variant");
		}

		/// <summary>
		/// Adds two visual styles to the visual style dictionary, round-trips Description, Type and
		/// InternalUseOnly on the second one, then copies it into an unsaved style and reads one
		/// trait from the copy.
		/// </summary>
		private void DBVisualStyle_Test(string fileForRead)
		{
			using (Database database = CreateDatabase(true, true))
			{
				using (Transaction transaction = database.TransactionManager.StartTransaction())
				{
					using (DBDictionary dBDictionary = (DBDictionary)transaction.GetObject(database.VisualStyleDictionaryId, OpenMode.ForWrite))
					{
						using (DBVisualStyle dBVisualStyle = new DBVisualStyle())
						{
							// The style is stored in the dictionary first and only then registered
							// with the transaction, so it is already owned by the database when
							// the transaction takes it on.
							dBDictionary.SetAt("Start_Style", dBVisualStyle);
							transaction.AddNewlyCreatedDBObject(dBVisualStyle, true);
						}
						using (DBVisualStyle dBVisualStyle2 = new DBVisualStyle())
						{
							dBDictionary.SetAt("Test_Style", dBVisualStyle2);
							transaction.AddNewlyCreatedDBObject(dBVisualStyle2, true);
							string description = "test Description";
							dBVisualStyle2.Description = description;
							Assert(description == dBVisualStyle2.Description);
							dBVisualStyle2.Type = VisualStyleType.Brighten;
							Assert(VisualStyleType.Brighten == dBVisualStyle2.Type);
							dBVisualStyle2.InternalUseOnly = true;
							Assert(true == dBVisualStyle2.InternalUseOnly);
							_ = dBVisualStyle2.Name;
							// The copy is never added to the database; it only shows that CopyFrom
							// and GetTrait work on a style that is not database-resident.
							using (DBVisualStyle intermediary = new DBVisualStyle())
							{
								intermediary.CopyFrom(dBVisualStyle2);
								intermediary.GetTrait(VisualStyleProperty.EdgeModel);
							}
						}
					}
					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Walks current space of Entities.dwg and checks each entity's ECS against an expected
		/// flag: true means the ECS must be the identity matrix, false means it must differ and,
		/// for circles, polylines, lines and arcs, equal PlaneToWorld of the entity's normal.
		/// </summary>
		private void EntityEcs_10584_Test()
		{
			// One flag per entity in iteration order, so this list must match the drawing's entity
			// count and order; entries 5, 8, 9 and 10 are the ones expected to have a non-identity
			// ECS.
			bool[] array = new bool[17]
			{
				true, true, true, true, true, false, true, true, false, false,
				false, true, true, true, true, true, true
			};
			int num = 0;
			string fileForRead = GetFileForRead("Entities.dwg", "*.dwg");
			using (Database database = CreateDatabase(false, false))
			{
				database.ReadDwgFile(fileForRead, FileOpenMode.OpenForReadAndAllShare, false, "");
				using (Transaction transaction = database.TransactionManager.StartTransaction())
				{
					using (BlockTableRecord blockTableRecord = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForRead))
					{
						foreach (ObjectId item in blockTableRecord)
						{
							using (DBObject dBObject = transaction.GetObject(item, OpenMode.ForRead))
							{
								if (!(dBObject is Entity))
								{
									// Non-entities are skipped before num advances, so they use up
									// no flag.
									continue;
								}
								Entity entity = (Entity)dBObject;
								Matrix3d ecs = entity.Ecs;
								WriteLine("{0} - {1}", entity, entity.Ecs);
								Assert((ecs == Matrix3d.Identity) == array[num]);
								if (!array[num])
								{
									if (entity is Teigha.DatabaseServices.Circle)
									{
										Matrix3d matrix3d = Matrix3d.PlaneToWorld((entity as Teigha.DatabaseServices.Circle).Normal);
										Assert(ecs == matrix3d);
									}
									else if (entity is Teigha.DatabaseServices.Polyline)
									{
										Matrix3d matrix3d2 = Matrix3d.PlaneToWorld((entity as Teigha.DatabaseServices.Polyline).Normal);
										Assert(ecs == matrix3d2);
									}
									else if (entity is Teigha.DatabaseServices.Line)
									{
										Matrix3d matrix3d3 = Matrix3d.PlaneToWorld((entity as Teigha.DatabaseServices.Line).Normal);
										Assert(ecs == matrix3d3);
									}
									else if (entity is Teigha.DatabaseServices.Arc)
									{
										Matrix3d matrix3d4 = Matrix3d.PlaneToWorld((entity as Teigha.DatabaseServices.Arc).Normal);
										Assert(ecs == matrix3d4);
									}
								}
								// Advanced for every entity, including those whose type has no
								// normal check, to keep the flags lined up with the drawing.
								num++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets up the section's settings for one section type, then generates section geometry for
		/// each entity in btr and appends all results to entities. Results for each entity go in a
		/// fixed order: intersection fill, foreground, background, curve tangency, surface
		/// tangency.
		/// </summary>
		private void Section_generateSectionGeometry(Section sec, BlockTableRecord btr, SectionType secType, ref Array entities, ref int iTest)
		{
			using (Transaction transaction = sec.Database.TransactionManager.StartTransaction())
			{
				ObjectId settings = sec.Settings;
				using (SectionSettings sectionSettings = (SectionSettings)transaction.GetObject(settings, OpenMode.ForWrite, false))
				{
					// Colours and layers are set before the generation loop below, so every call
					// in that loop runs with this configuration.
					sectionSettings.CurrentSectionType = secType;
					WriteLine("CurrentSectionType - {0}", sectionSettings.CurrentSectionType);
					sectionSettings.SetColor(secType, SectionGeometry.ForegroundGeometry, Teigha.Colors.Color.FromRgb(128, 128, 0));
					// Background colour and all four layer assignments are skipped for live
					// sections; only the foreground, boundary and fill colours are set for them.
					if (SectionType.LiveSection != secType)
					{
						sectionSettings.SetColor(secType, SectionGeometry.BackgroundGeometry, Teigha.Colors.Color.FromRgb(255, 128, 0));
						sectionSettings.SetLayer(secType, SectionGeometry.IntersectionBoundary, "Layer1");
						sectionSettings.SetLayer(secType, SectionGeometry.IntersectionFill, "Layer2");
						sectionSettings.SetLayer(secType, SectionGeometry.BackgroundGeometry, "Layer3");
						sectionSettings.SetLayer(secType, SectionGeometry.ForegroundGeometry, "Layer4");
					}
					sectionSettings.SetColor(secType, SectionGeometry.IntersectionBoundary, Teigha.Colors.Color.FromRgb(128, 255, 0));
					sectionSettings.SetColor(secType, SectionGeometry.IntersectionFill, Teigha.Colors.Color.FromRgb(128, 128, 255));
					// Curve tangency lines get a colour and layer only for 2D sections.
					if (secType == SectionType.Section2d)
					{
						sectionSettings.SetColor(secType, SectionGeometry.CurveTangencyLines, Teigha.Colors.Color.FromRgb(0, 255, 255));
						sectionSettings.SetLayer(secType, SectionGeometry.CurveTangencyLines, "Layer5");
					}
				}
				int num = 0;
				foreach (ObjectId item in btr)
				{
					using DBObject dBObject = transaction.GetObject(item, OpenMode.ForRead);
					if (dBObject is Entity)
					{
						Entity entity = (Entity)dBObject;
						try
						{
							sec.GenerateSectionGeometry(entity, out var intFillEnts, out var backgroundEnts, out var foregroundEnts, out var curveTangencyEnts, out var surfaceTangencyEnts);
							num++;
							// The array is rebuilt for every entity, with length equal to the old
							// contents plus all five outputs. For example, 3 prior entities with
							// outputs 2, 1, 0, 0, 0 give a length of 6: the prior ones at 0–2,
							// fill at 3–4 and foreground at 5.
							int num2 = intFillEnts.Length + foregroundEnts.Length + backgroundEnts.Length + curveTangencyEnts.Length + surfaceTangencyEnts.Length + entities.Length;
							Array array = entities;
							entities = Array.CreateInstance(typeof(Entity), num2);
							int index = 0;
							array.CopyTo(entities, index);
							index += array.Length;
							WriteLine("  IntFillEnts size - {0}", intFillEnts.Length);
							intFillEnts.CopyTo(entities, index);
							index += intFillEnts.Length;
							WriteLine("ForegroundEnts size - {0}", foregroundEnts.Length);
							if (SectionType.Section2d != secType)
							{
								// For live and 3D sections the foreground count must match the
								// expected value at the current iTest; 2D sections skip this check
								// but still advance the counter.
								Assert(testsStgCollection[iTest].m_iForegroundEnts == foregroundEnts.Length);
							}
							foregroundEnts.CopyTo(entities, index);
							index += foregroundEnts.Length;
							WriteLine("BackgroundEnts size - {0}", backgroundEnts.Length);
							// iTest advances once per entity that produced geometry, and is shared
							// across all section types and drawings, so expectations are consumed
							// strictly in call order.
							iTest++;
							backgroundEnts.CopyTo(entities, index);
							index += backgroundEnts.Length;
							WriteLine("FurveTangencyEnts size - {0}", curveTangencyEnts.Length);
							curveTangencyEnts.CopyTo(entities, index);
							index += curveTangencyEnts.Length;
							WriteLine("CurveTangencyEnts size - {0}", surfaceTangencyEnts.Length);
							surfaceTangencyEnts.CopyTo(entities, index);
							index += surfaceTangencyEnts.Length;
						}
						catch (System.Exception ex)
						{
							// An entity the section cannot process is accepted only when the
							// failure message is eInvalidInput; it adds nothing and does not
							// advance iTest.
							Assert(ex.Message == "eInvalidInput");
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends each entity in the array to current space in its own committed transaction, then
		/// moves it by vecMove.
		/// </summary>
		private void Section_AppenEnts(Database database, Array entities, Vector3d vecMove)
		{
			using (Transaction transaction = database.TransactionManager.StartTransaction())
			{
				using (BlockTableRecord blockTableRecord = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite, false))
				{
					foreach (Entity item in entities)
					{
						blockTableRecord.AppendEntity(item);
						transaction.AddNewlyCreatedDBObject(item, true);
						// The move is applied after the entity is appended and registered, so it
						// acts on the database-resident object.
						item.TransformBy(Matrix3d.Displacement(vecMove));
					}
				}
				transaction.Commit();
			}
		}

		/// <summary>
		/// Finds the section by handle and, if found, generates its geometry as live, 2D and 3D
		/// sections into three separate arrays. Each set is then appended with its own downward Y
		/// offset: live at −2000, 2D at −4000, 3D at −6000, keeping the three outputs apart from
		/// each other and from the source model. An unknown handle leaves the drawing unchanged
		/// apart from the commit.
		/// </summary>
		private void Section_generateSectionGeometry(Database database, Handle secHandle, ref int iTest)
		{
			using (Transaction transaction = database.TransactionManager.StartTransaction())
			{
				using (BlockTableRecord blockTableRecord = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite, false))
				{
					if (database.TryGetObjectId(secHandle, out var id))
					{
						Array entities = Array.CreateInstance(typeof(Entity), 0);
						Array entities2 = Array.CreateInstance(typeof(Entity), 0);
						Array entities3 = Array.CreateInstance(typeof(Entity), 0);
						using (Section section = (Section)transaction.GetObject(id, OpenMode.ForWrite))
						{
							// The three calls run in this fixed order and share iTest, so
							// expectations follow live, 2D, 3D for each drawing.
							Section_generateSectionGeometry(section, blockTableRecord, SectionType.LiveSection, ref entities, ref iTest);
							Section_generateSectionGeometry(section, blockTableRecord, SectionType.Section2d, ref entities2, ref iTest);
							Section_generateSectionGeometry(section, blockTableRecord, SectionType.Section3d, ref entities3, ref iTest);
						}
						// Appending happens after the section wrapper's using block ends, each in
						// a new transaction started while this outer one is still open.
						Section_AppenEnts(database, entities, new Vector3d(0.0, -2000.0, 0.0));
						Section_AppenEnts(database, entities2, new Vector3d(0.0, -4000.0, 0.0));
						Section_AppenEnts(database, entities3, new Vector3d(0.0, -6000.0, 0.0));
					}
				}
				transaction.Commit();
			}
		}

		/// <summary>
		/// Returns immediately when the solid modeler is unavailable. Otherwise it processes six
		/// drawings (plane, bounded and volume sections, each without and with jogs), all using
		/// section handle 580, and saves each result with its own prefix. iTest starts at zero here
		/// and is never reset between drawings.
		/// </summary>
		private void Section_generateSectionGeometry_10998_Test()
		{
			if (!TestAux.CheckSpaModeler())
			{
				return;
			}
			int iTest = 0;
			string fileForRead = GetFileForRead("Section12.dwg");
			using (Database database = CreateDatabase(false, false))
			{
				database.ReadDwgFile(fileForRead, FileOpenMode.OpenForReadAndAllShare, false, "");
				WriteLine("{0}", fileForRead);
				Section_generateSectionGeometry(database, new Handle(580L), ref iTest);
				SaveAs(database, "SectionGeometry_plane_");
			}
			fileForRead = GetFileForRead("Section_bound12.dwg");
			using (Database database2 = CreateDatabase(false, false))
			{
				database2.ReadDwgFile(fileForRead, FileOpenMode.OpenForReadAndAllShare, false, "");
				WriteLine("{0}", fileForRead);
				Section_generateSectionGeometry(database2, new Handle(580L), ref iTest);
				SaveAs(database2, "SectionGeometry_bound_");
			}
			fileForRead = GetFileForRead("Section_volume12.dwg");
			using (Database database3 = CreateDatabase(false, false))
			{
				database3.ReadDwgFile(fileForRead, FileOpenMode.OpenForReadAndAllShare, false, "");
				WriteLine("{0}", fileForRead);
				Section_generateSectionGeometry(database3, new Handle(580L), ref iTest);
				SaveAs(database3, "SectionGeometry_volume_");
			}
			fileForRead = GetFileForRead("SectionJog.dwg");
			using (Database database4 = CreateDatabase(false, false))
			{
				database4.ReadDwgFile(fileForRead, FileOpenMode.OpenForReadAndAllShare, false, "");
				WriteLine("{0}", fileForRead);
				Section_generateSectionGeometry(database4, new Handle(580L), ref iTest);
				SaveAs(database4, "SectionGeometryJog_plane_");
			}
			fileForRead = GetFileForRead("Section_boundJog.dwg");
			using (Database database5 = CreateDatabase(false, false))
			{
				database5.ReadDwgFile(fileForRead, FileOpenMode.OpenForReadAndAllShare, false, "");
				WriteLine("{0}", fileForRead);
				Section_generateSectionGeometry(database5, new Handle(580L), ref iTest);
				SaveAs(database5, "SectionGeometryJog_bound_");
			}
			fileForRead = GetFileForRead("Section_volumeJog.dwg");
			using (Database database6 = CreateDatabase(false, false))
			{
				database6.ReadDwgFile(fileForRead, FileOpenMode.OpenForReadAndAllShare, false, "");
				WriteLine("{0}", fileForRead);
				Section_generateSectionGeometry(database6, new Handle(580L), ref iTest);
				SaveAs(database6, "SectionGeometryJog_volume_");
			}
		}

		/// <summary>
		/// Checks that the system variable cannot be read before any database exists, then reads
		/// its single value inside one, sets it to false, and compares the read-back value by its
		/// string form.
		/// </summary>
		private void SysVars_11152_Test()
		{
			ResultBuffer systemVariables = Utilities.GetSystemVariables("RecomputeDimBlocksRequired");
			Assert(null == systemVariables);
			// The database is created only for its effect on the system-variable calls; the
			// returned object is not used.
			using (CreateDatabase(false, false))
			{
				ResultBuffer systemVariables2 = Utilities.GetSystemVariables("RecomputeDimBlocksRequired");
				Assert(null != systemVariables2);
				TypedValue[] array = systemVariables2.AsArray();
				int num = array.Length;
				Assert(1 == num);
				TypedValue typedValue = array[0];
				short typeCode = typedValue.TypeCode;
				object value = typedValue.Value;
				TypedValue typedValue2 = new TypedValue(290, (object)false);
				ResultBuffer rbValue = new ResultBuffer(typedValue2);
				Utilities.SetSystemVariables("RecomputeDimBlocksRequired", rbValue);
				TypedValue typedValue3 = Utilities.GetSystemVariables("RecomputeDimBlocksRequired").AsArray()[0];
				Assert(typedValue3.Value.ToString() == typedValue2.Value.ToString());
			}
		}

		/// <summary>
		/// Builds a section from four points whose Z values are 2, 3, 12 and 0 and checks elevation
		/// handling. The initial elevation, 2, equals the first vertex's Z. Setting it to 10 shifts
		/// every vertex by 8, so the Z values become 10, 11, 20 and 8.
		/// </summary>
		private void Section_Elevation_Test()
		{
			Point3d point3d = new Point3d(5.0, 0.0, 2.0);
			Point3d point3d2 = new Point3d(10.0, 0.0, 3.0);
			Point3d point3d3 = new Point3d(10.0, 10.0, 12.0);
			Point3d point3d4 = new Point3d(0.0, 10.0, 0.0);
			Point3dCollection point3dCollection = new Point3dCollection();
			point3dCollection.Add(point3d);
			point3dCollection.Add(point3d2);
			point3dCollection.Add(point3d3);
			point3dCollection.Add(point3d4);
			using (Database database = CreateDatabase(true, true))
			{
				using (Transaction transaction = database.TransactionManager.StartTransaction())
				{
					using (BlockTableRecord blockTableRecord = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite, false))
					{
						using (Section section = new Section(point3dCollection, Vector3d.ZAxis))
						{
							blockTableRecord.AppendEntity(section);
							transaction.AddNewlyCreatedDBObject(section, true);
							Assert(2.0 == section.Elevation);
							section.Elevation = 10.0;
							Assert(10.0 == section.Elevation);
							Point3dCollection point3dCollection2 = new Point3dCollection();
							section.GetVertices(point3dCollection2);
							Point3d point3d5 = point3dCollection2[0];
							Assert(10.0 == point3d5.Z);
							Point3d point3d6 = point3dCollection2[1];
							Assert(11.0 == point3d6.Z);
							Point3d point3d7 = point3dCollection2[2];
							Assert(20.0 == point3d7.Z);
							Point3d point3d8 = point3dCollection2[3];
							Assert(8.0 == point3d8.Z);
						}
						// A section made with no vertices starts at elevation 0; setting its
						// elevation may throw, and if it does, the message must be eInvalidInput.
						using (Section section2 = new Section())
						{
							Assert(0.0 == section2.Elevation);
							try
							{
								section2.Elevation = 2.0;
							}
							catch (System.Exception ex)
							{
								Assert(ex.Message == "eInvalidInput");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets up a bitmap device and views for primitives.dwg, then adds, updates, queries and
		/// erases a transient copy of the solid with handle 387 through the current transient
		/// manager. The test stops early if that handle is not in the drawing.
		/// </summary>
		private void TransientManager_10302_Test()
		{
			string fileForRead = GetFileForRead("primitives.dwg");
			using (Database database = CreateDatabase(false, false))
			{
				database.ReadDwgFile(fileForRead, FileOpenMode.OpenForReadAndAllShare, false, "");
				using (Transaction transaction = database.TransactionManager.StartTransaction())
				{
					using GsModule gsModule = (GsModule)Teigha.Runtime.SystemObjects.DynamicLinker.LoadModule("WinOpenGL.txv", false, true);
					using Device device = gsModule.CreateBitmapDevice();
					ContextForDbDatabase context = new ContextForDbDatabase(database)
					{
						PaletteBackground = System.Drawing.Color.FromArgb(0, 100, 100, 100)
					};
					using (LayoutHelperDevice.SetupActiveLayoutViews(device, context))
					{
						using TransientManager currentTransientManager = TransientManager.CurrentTransientManager;
						Assert(currentTransientManager != null);
						if (!database.TryGetObjectId(new Handle(387L), out var id))
						{
							return;
						}
						using Solid3d solid3d = (Solid3d)transaction.GetObject(id, OpenMode.ForRead);
						// The transient is a clone, so recolouring it leaves the solid opened
						// read-only untouched.
						Entity entity = solid3d.Clone() as Entity;
						entity.ColorIndex = 1;
						currentTransientManager.AddTransient(entity, TransientDrawingMode.DirectShortTerm, 128, new IntegerCollection());
						currentTransientManager.UpdateTransient(entity, new IntegerCollection());
						int subDrawingMode = 128;
						// After one transient is placed at sub-drawing mode 128, the free-mode
						// query is expected to return 2.
						Assert(2 == currentTransientManager.GetFreeSubDrawingMode(TransientDrawingMode.DirectShortTerm, new IntegerCollection(), ref subDrawingMode));
						currentTransientManager.EraseTransient(entity, new IntegerCollection());
						// The single transient is erased first, then everything left in
						// DirectShortTerm mode 128 is cleared.
						currentTransientManager.EraseTransients(TransientDrawingMode.DirectShortTerm, 128, new IntegerCollection());
					}
				}
			}
		}

		/// <summary>
		/// Same as the four-argument overload, using the WinOpenGL.txv module.
		/// </summary>
		public static void SnapshotToFile(string fname, Database database, VisualStyleType vst)
		{
			SnapshotToFile(fname, database, vst, "WinOpenGL.txv");
		}

		/// <summary>
		/// Renders the database's active layout through the named graphics module onto a 1000×1000
		/// bitmap device and saves a snapshot under TestAux.OutputDirectory with a Teigha_ prefix.
		/// The device is given its palette and size before Update, and the snapshot is taken only
		/// after Update, using the same rectangle.
		/// </summary>
		public static void SnapshotToFile(string fname, Database database, VisualStyleType vst, string strModuleName)
		{
			fname = TestAux.OutputDirectory + "Teigha_" + fname;
			using GsModule gsModule = (GsModule)Teigha.Runtime.SystemObjects.DynamicLinker.LoadModule(strModuleName, false, true);
			using Device device = gsModule.CreateBitmapDevice();
			using ContextForDbDatabase context = new ContextForDbDatabase(database);
			context.PaletteBackground = System.Drawing.Color.FromArgb(0, 100, 100, 100);
			using (LayoutHelperDevice layoutHelperDevice = LayoutHelperDevice.SetupActiveLayoutViews(device, context))
			{
				layoutHelperDevice.SetLogicalPalette(Device.LightPalette);
				System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(0, 0, 1000, 1000);
				layoutHelperDevice.OnSize(rectangle);
				layoutHelperDevice.BackgroundColor = System.Drawing.Color.FromArgb(0, 100, 100, 100);
				layoutHelperDevice.Update();
				using (Teigha.GraphicsSystem.View activeView = layoutHelperDevice.ActiveView)
				{
					using (Bitmap bitmap = activeView.GetSnapshot(rectangle))
					{
						((System.Drawing.Image)bitmap).Save(fname);
						WriteLine("\nSnapshot image saved to: " + fname);
					}
				}
			}
		}

		/// <summary>
		/// Reads TestFile.dwg and saves its snapshot as Teigha_TestFile.bmp in the output
		/// directory.
		/// </summary>
		private void View_GetSnapShot_11285_Test()
		{
			string fileForRead = GetFileForRead("TestFile.dwg");
			using Database database = CreateDatabase(false, false);
			database.ReadDwgFile(fileForRead, FileOpenMode.OpenForReadAndAllShare, false, "");
			SnapshotToFile("TestFile.bmp", database, VisualStyleType.Realistic);
		}

		/// <summary>
		/// Two images are equal only if they have the same width, height and pixel format and every
		/// pixel's colour has the same string form. The scan goes column by column and returns
		/// false at the first mismatch.
		/// </summary>
		public bool ImageEquals(Bitmap img1, Bitmap img2)
		{
			if (((System.Drawing.Image)img1).Width != ((System.Drawing.Image)img2).Width || ((System.Drawing.Image)img1).Height != ((System.Drawing.Image)img2).Height)
			{
				return false;
			}
			if (((System.Drawing.Image)img1).PixelFormat != ((System.Drawing.Image)img2).PixelFormat)
			{
				return false;
			}
			bool result = true;
			for (int i = 0; i < ((System.Drawing.Image)img1).Width; i++)
			{
				for (int j = 0; j < ((System.Drawing.Image)img1).Height; j++)
				{
					string text = img1.GetPixel(i, j).ToString();
					string text2 = img2.GetPixel(i, j).ToString();
					if (text != text2)
					{
						return false;
					}
				}
			}
			return result;
		}
	}
}
