using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using System.Reflection;
using Teigha.GraphicsInterface;
using Exception = System.Exception;

namespace TD_MgdTest
{
	public abstract class TestCore
	{
        protected TestSetting[] ownTestCollection;
        /// <summary>
        /// Builds this subclass's share of the catalogue. An entry belongs to a class when its
        /// testClass equals "TD_MgdTest." plus the class's simple name. Entries with an empty
        /// testClass go to the class named "Test".
        /// </summary>
        public TestSetting[] TestsCollection()
        {
            string thisClassName = this.GetType().Name;
            // TestCore is abstract, so GetType never returns it for a live instance. This branch
            // only applies to a concrete subclass that is itself named TestCore.
            if (thisClassName == "TestCore")
            {
                return testsStgCollection;
            }
            else
            {
                // The filtered list is computed once per instance and then cached. The static
                // catalogue is never changed at run time, so the cache cannot go stale.
                if(ownTestCollection == null)
                {
                    List<TestSetting> testsCollection = new List<TestSetting>();
                    foreach (TestSetting setting in testsStgCollection)
                    {
                        // The comparison uses the simple type name, so two test classes with the
                        // same name in different namespaces would claim the same entries.
                        if (setting.testClass == "TD_MgdTest." + thisClassName || setting.testClass == "" && thisClassName == "Test")
                        {
                            testsCollection.Add(setting);
                        }
                    }
                    ownTestCollection = testsCollection.ToArray();
                }
                return ownTestCollection;
            }
        }
        public static TestSetting[] AllTestsCollection()
        {
            return testsStgCollection;
        }
        /// <summary>
        /// Runs every entry in this class's list in catalogue order, passing an empty argument. A
        /// failing test is counted and logged, and the loop then continues with the next entry.
        /// </summary>
        public void DoIt()
        {
            foreach (TestSetting setting in TestsCollection())
            {
                string argTest = "";
                DoIt(setting.testName, argTest);
            }
        }
        /// <summary>
        /// The catalogue of tests. Each entry gives a method name, the number of its data folder, a
        /// tag string, and the name of the class that owns the test. The blank first entry keeps
        /// position numbering starting at 1. Entries built with three arguments get the class
        /// "TD_MgdTest.Test". For entries built with four arguments, the third value is stored as
        /// tags and the fourth as the class. Test numbers do not have to be unique or in order.
        /// </summary>
        private static TestSetting[] testsStgCollection = {
            new TestSetting("", 0, "", ""),
            new TestSetting("MarshalerTest", 1, "Marshaler"),
            new TestSetting("DatabaseFunctionsTest", 2, ""),
            new TestSetting("Transaction_Test", 3, "Transaction, TransactionManager"),
            new TestSetting("WorldDrawTest", 4, "WorldDrawTest"),
            new TestSetting("ViewportDrawTest", 5, "ViewportDraw"),
            new TestSetting("GeoTest", 6, "Tolerance, Line2d, LinearEntity2d, Entity2d, Curve2d"),
            new TestSetting("LineSegmentTest", 7, "LineSegment3d, LineSegment2d"),
            new TestSetting("CircularArc_Line3d_Ray3d_Test", 8, ""),
            new TestSetting("SectionTest", 9, "Section"),
            new TestSetting("XrecordTest", 10, "Xrecord"),
            new TestSetting("GroupTest", 11, "Group"),
            new TestSetting("BackGroundTest", 12, "GroundPlaneBackground, SolidBackground,ImageBackground, Background"),
            new TestSetting("MInsertBlockTest", 13, "BlockTable, MInsertBlock, BlockTableRecord"),
            new TestSetting("FaceTest", 14, "Face"),
            new TestSetting("LeaderTest", 16, "Leader"),
            new TestSetting("XlineTest", 18, "Xline"),
            new TestSetting("RasterImageTest", 19, "Wipeout, RasterImage, RasterVariables"),
            new TestSetting("ViewportTest", 20, ""),
            new TestSetting("DBObjectTest", 21, ""),
            new TestSetting("HandleTest", 22, "Handle"),
            new TestSetting("DatabasePropertiesTest", 23, ""),
            new TestSetting("AnnotationTest", 24, "Annotation, ObjectContext"),
            new TestSetting("RXClassTest", 25, "RXClass"),
            new TestSetting("DatabaseReadTest", 26, ""),
            new TestSetting("RayTest", 28, "Ray"),
            new TestSetting("Spline_Test", 29, "TD_MgdTest.TestSpline", "Spline NurbsData FitData"),
            new TestSetting("MlineTest", 30, "Mline, MlineStyle, MlineStyleElement, MlineStyleElementCollection, MlineStyleElementCollectionEnumerator"),
            new TestSetting("MTextTest", 31, "MText, MTextFragment"),
            new TestSetting("DynamicBlockReferenceTest", 32, "AttributeDefinition, AttributeReference"),
            new TestSetting("PointTest", 33, "Point2d, Point3d"),
            new TestSetting("VectorTest", 34, "Vector2d, Vector3d"),
            new TestSetting("DBDictionaryTest", 35, "DBDictionary"),
            new TestSetting("DWGFilerTest", 36, "DatabaseEvents, DWGFiler"),
            new TestSetting("PlaneTest", 37, "Plane"),
            new TestSetting("CircleTest", 38, "Circle"),
            new TestSetting("ArcTest", 39, "Arc"),
            new TestSetting("EllipseTest", 40, "Ellipse"),
            new TestSetting("LineTest", 41, "Line"),
            new TestSetting("ShapeTest", 42, "Shape"),
            new TestSetting("PolylineTest", 43, ""),
            new TestSetting("HatchTest", 44, ""),
            new TestSetting("MaterialTest", 45, "Material, MaterialColor, MaterialMap, MaterialTexture, MaterialDiffuseComponent, MaterialNormalMapComponent, MaterialOpacityComponent, MaterialRefractionComponent, MaterialSpecularComponent"),
            new TestSetting("CustomScale_PlotSettingsTest", 46, ""),
            new TestSetting("PlotTransparency_Test", 152, ""),
            new TestSetting("LayoutTest", 47, "Layout, LayoutManager"),
            new TestSetting("Polyline3dTest", 48, "Polyline3d, PolylineVertex3d"),
            new TestSetting("Polyline2dTest", 49, "Polyline2d, Vertex2d"),
            new TestSetting("PolygonMeshTest", 50, "PolygonMeshVertex, PolygonMesh"),
            new TestSetting("PolyFaceMeshTest", 51, "PolyFaceMesh, PolyFaceMeshVertex, FaceRecord"),
            new TestSetting("DatabaseSummaryInfoTest", 53, "DatabaseSummaryInfo"),
            new TestSetting("TraceTest", 54, "PlaceHolder, Trace"),
            new TestSetting("SolidTest", 55, "Solid"),
            new TestSetting("LayerTableTest", 56, "LayerTable, LayerTableRecord, TextStyleTableRecord"),
            new TestSetting("BlockTableRecordEnumerator", 57, "BlockTableRecordEnumerator"),
            new TestSetting("DBPointTest", 59, "DBPoint"),
            new TestSetting("SubentityPathTest", 60, "SubentityPath"),
            new TestSetting("ExtrudedSurfaceTest", 62, "TD_MgdTest.TestModelers", "ExtrudedSurface"),
            new TestSetting("SweepSurfaceTest", 63, "TD_MgdTest.TestModelers", "SweepOptionsCheckSweepCurveOut, SweepOptions, SweepOptionsBuilder, SweepSurface"),
            new TestSetting("LoftSurfaceTest", 64, "TD_MgdTest.TestModelers", "LoftOptionsBuilder, LoftOptions, LoftOptionsCheckCurvesOut, LoftSurface"),
            new TestSetting("RevolvedSurfaceTest", 65, "TD_MgdTest.TestModelers", "RevolveOptionsBuilder, RevolveOptions, RevolvedSurface, RevolveOptionsCheckRevolveCurveOut"),
            new TestSetting("PlaneSurfaceTest", 66, "TD_MgdTest.TestModelers", "DBObjectCollection, PlaneSurface"),
            new TestSetting("Solid3dTest", 67, "TD_MgdTest.TestModelers", "Solid3d"),
            new TestSetting("HelixTest", 68, "Helix"),
            new TestSetting("AddMaterialTest", 69, "Mapper"),
            new TestSetting("Ole2FrameTest", 52, "Ole2Frame, Rectangle3d"),
            new TestSetting("BmpExportTest", 70, "TD_MgdTest.TestExports", ""),
            new TestSetting("DWFExportTest", 71, "TD_MgdTest.TestExports", "mDwfExportParams DWFPageData DWFImageResource DWFFontResource DwfFontResourceCollection DwfPageDataCollection"),
            new TestSetting("PDFExportTest", 72, "TD_MgdTest.TestExports", "mPDFExportParams"),
            new TestSetting("DWF3dExportTest", 73, "TD_MgdTest.TestExports", "mDwf3dExportParams"),
            new TestSetting("DWFImportTest", 123, "TD_MgdTest.TestExports", ""),
            new TestSetting("Solid3d_ShellBody_test", 75, "TD_MgdTest.TestModelers", ""),
            new TestSetting("Solid3d_Extrude_nonPlanar", 76, "TD_MgdTest.TestModelers", ""),
            new TestSetting("DBTextTest", 77, ""),
            new TestSetting("FiltersTest", 78, "SpatialFilterDefinition, SpatialFilter, SpatialFilterVolume, Filter, LayerFilter"),
            new TestSetting("Region_test", 79, "TD_MgdTest.TestModelers", ""),
            new TestSetting("Solid3dIntersect_test", 80, "TD_MgdTest.TestModelers", ""),
            new TestSetting("DynBlockPropChangeTest", 82, ""),
            new TestSetting("Table_Test", 83, "Table RowsCollection RowsEnumerator ColumnsCollection ColumnsEnumerator CellRange"),
            new TestSetting("BlockReferenceColorTest", 84, ""),
            new TestSetting("LightTest", 85, "Light ShadowParameters LightAttenuation"),
            new TestSetting("GIPolyline", 86, ""),
            new TestSetting("ObjectIteratorTest", 87, "ObjectIterator"),
            new TestSetting("ExplodeSphereTest", 88, ""),
            new TestSetting("BlockExplodeTest", 90, ""),
            new TestSetting("BrepTest", 91, "TD_MgdTest.TestBrep", ""),
            new TestSetting("ResultBufferTest", 92, "ResultBuffer ResultBufferEnumerator TypedValue"),
            new TestSetting("DimAssocTest", 93, "OsnapPointRef, PointRef, DimAssoc, XrefFullSubentityPath"),
            new TestSetting("DimensionTest", 94, "RadialDimension, AlignedDimension, DiametricDimension, Point3AngularDimension"),
            new TestSetting("InsertBlockReferenceTest", 95, ""),
            new TestSetting("MatrixTest", 96, "Matrix2d"),
            new TestSetting("ExtTest", 97, "TD_MgdTest.TestBrep", ""),
            new TestSetting("GraphTest", 98, "Graph, XrefGraph, XrefGraphNode"),
            new TestSetting("ExtCurvesTest", 99, "TD_MgdTest.TestBrep", ""),
            new TestSetting("InsertBlockTest", 100, ""),
            new TestSetting("WblockCloneObjectsTest", 101, ""),
            new TestSetting("PurgeFunctionTest", 102, ""),
            new TestSetting("LineAngularDimension2Test", 103, "LineAngularDimension2"),
            new TestSetting("ArcDimensionTest", 104, "ArcDimension"),
            new TestSetting("OrdinateDimensionTest", 105, "OrdinateDimension"),
            new TestSetting("RadialDimensionLargeTest", 106, "RadialDimensionLarge"),
            new TestSetting("RotatedDimensionTest", 107, "RotatedDimension"),
            new TestSetting("STLExportTest", 108, "TD_MgdTest.TestExports", ""),
            new TestSetting("RxVariantTest", 110, "RxVariant, DictionaryIterator, Dictionary"),
            new TestSetting("Coedge_methods_12439_Test", 12439, "TD_MgdTest.TestBrep", ""),
            new TestSetting("GeLinear3dIntersectTest", 109, ""),
            new TestSetting("IntersectWith_Test2", 1141, ""),
            new TestSetting("IntersectWith_Test3", 253, ""),
            new TestSetting("IntersectWith_Test4", 251, ""),
            new TestSetting("DXFFilerTest", 111, "DXFFiler"),
            new TestSetting("ExternalBlockTest", 112, ""),
            new TestSetting("StdScaleTest", 113, ""),
            new TestSetting("TEXTFILLTest", 114, ""),
            new TestSetting("PolylineCurve2d_Test", 115, "TD_MgdTest.TestGeometry", ""),
            new TestSetting("LayerFilter_Test", 116, "AndExpression, RelationalExpression, LayerFilterCollection, LayerFilter, LayerFilterTree, LayerGroup, LayerCollection"),
            new TestSetting("SubDMesh_Material_Test", 117, "TD_MgdTest.TestModelers", ""),
            new TestSetting("MoveGripPoints_PlineArc_Test", 118, ""),
            new TestSetting("MoveOneGripPoint_Test", 246, ""),
            new TestSetting("DBVisualStyle_Test", 119, ""),
            new TestSetting("SliceByPlane_Test", 120, "TD_MgdTest.TestModelers", ""),
            new TestSetting("Solid3d_GetSection_test", 121, "TD_MgdTest.TestModelers", ""),
            new TestSetting("Section_Elevation_Test", 122, ""),
            new TestSetting("AcisOut_mesDepend_Test", 123, "TD_MgdTest.TestModelers", ""),
            new TestSetting("Interval_Periodical_Test", 124, "TD_MgdTest.TestGeometry", ""),
            new TestSetting("CheckEntity_Test", 125, "TD_MgdTest.TestBrep", ""),
            new TestSetting("SweepOptionsDefaultTest", 127, "TD_MgdTest.TestModelers", "SweepOptions"),
            new TestSetting("HatchTest_Curves2d", 128, ""),
            new TestSetting("IdPair_12402_Test", 129, ""),
            new TestSetting("ImageFileTexture_13102_Test", 1, ""),
            new TestSetting("Surface_BooleanIntersect_Test", 130, "TD_MgdTest.TestModelers", ""),
            new TestSetting("NurbSurfaceValidate_Test", 132, "TD_MgdTest.TestModelers", ""),
            new TestSetting("NurbSurface_class_9779_Test", 9779, "TD_MgdTest.TestModelers", ""),
            new TestSetting("BrepByPath_9922_Test", 9922, "TD_MgdTest.TestBrep", ""),
            new TestSetting("TransientManager_10302_Test", 10302, "TransientManager"),
            new TestSetting("SysVars_11152_Test", 11152, ""),
            new TestSetting("OpenCloseTransaction_10863_Test", 10863, "OpenCloseTransaction"),
            new TestSetting("View_GetSnapShot_11285_Test", 11285, ""),
            new TestSetting("Brep_HasTransformation_11634_Test", 11634, "TD_MgdTest.TestBrep", ""),
            new TestSetting("EntityEcs_10584_Test", 10584, ""),
            new TestSetting("Section_generateSectionGeometry_10998_Test", 10998, ""),
            new TestSetting("ThumbnailDb7092Test", 7092, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Events7008Test", 7008),
            new TestSetting("DatabaseSummaryInfoCustomerTest", 7172, "TD_MgdTest.TestRegression", ""),
            new TestSetting("SurfaceDoubleSidedParametrTest_7209", 7209, "TD_MgdTest.TestRegression", ""),
            new TestSetting("CreateFromCurvesTest_7260", 7260, "TD_MgdTest.TestRegression", ""),
            new TestSetting("HelixNegativeHeightTest_7416", 7416, "TD_MgdTest.TestRegression", ""),
            new TestSetting("CreateWedgeTest_7550", 7550, "TD_MgdTest.TestRegression", ""),
            new TestSetting("DimensionTest_7595", 7595, "TD_MgdTest.TestRegression", ""),
            new TestSetting("DeepCloneObjects_7694", 7694, "TD_MgdTest.TestRegression", ""),
            new TestSetting("SplineRational_7767", 7767, "TD_MgdTest.TestRegression", ""),
            new TestSetting("GetXDataForApplication_8066", 8066, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Extrude_for_Curve_8138", 8138, "TD_MgdTest.TestRegression", ""),
            new TestSetting("DimensionMeasurementTest_8408", 8408, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Extrude_2CircleRegion_8432", 8432, "TD_MgdTest.TestRegression", ""),
            new TestSetting("ResultBuffer_8763_Test", 8763, "TD_MgdTest.TestRegression", ""),
            new TestSetting("ExtrudeAlongPath_9054_Test", 9054, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Splice_9082_Test", 9082, "TD_MgdTest.TestRegression", ""),
            new TestSetting("PlotStyle_9413_Test", 9413, "TD_MgdTest.TestRegression", ""),
            new TestSetting("AcisIn_9453_Test", 9453, "TD_MgdTest.TestRegression", ""),
            new TestSetting("TransactionResidentObjectsNotClosed_9671", 9671, "TD_MgdTest.TestRegression", ""),
            new TestSetting("DatabaseToBeDestroyed_9672_Test", 9672, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Solid3d_getSliceGePlane_9855", 9855, "TD_MgdTest.TestModelers", ""),
            new TestSetting("Wblock_9918_test", 9918, "TD_MgdTest.TestRegression", ""),
            new TestSetting("ObjectIdCollection_9936_Test", 9936, "TD_MgdTest.TestRegression", ""),
            new TestSetting("SurfaceCreateFrom_10003_Test", 10003, "TD_MgdTest.TestModelers", ""),
            new TestSetting("ImageActName_10122_Test", 10122, "TD_MgdTest.TestRegression", ""),
            new TestSetting("BrHit_10126_Test", 10126, "TD_MgdTest.TestBrep", ""),
            new TestSetting("Polyline_ReverseCurve_10227_Test", 10227, "TD_MgdTest.TestRegression", ""),
            new TestSetting("PolyFaceMesh_10248_Test", 10248, "TD_MgdTest.TestRegression", ""),
            new TestSetting("MText_SetContentsRtf_10280_Test", 10280, "TD_MgdTest.TestRegression", ""),
            new TestSetting("ElipConeCylinder_10340_Test", 10340, "TD_MgdTest.TestBrep", ""),
            new TestSetting("GripDataCollection_10341_Test", 10341, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Extents3d_10405_Test", 10405, "TD_MgdTest.TestRegression", ""),
            new TestSetting("MlineStyleElement_LinetypeId_10406_Test", 10406, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Hatch_Area_10640_Test", 10640, "TD_MgdTest.TestRegression", ""),
            new TestSetting("BooleanOperation_10647_Test", 10647, "TD_MgdTest.TestRegression", ""),
            new TestSetting("SetDatabaseDefaults_10648_Test", 10648, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Line_Angle_10649_Test", 10649, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Line_getParamAtPoint_10692_Test", 10692, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Marshaler_ViewportDraw_WorldDraw_10701_Test", 5, ""),
            new TestSetting("Test_Vector2d_Angle_10703_Test", 10703, "TD_MgdTest.TestRegression", ""),
            new TestSetting("ExternalBoundedSurface_isOn_10733_Test", 10733, "TD_MgdTest.TestBrep", ""),
            new TestSetting("BooleanOperationColor_10746_Test", 10746, "TD_MgdTest.TestModelers", ""),
            new TestSetting("HelixTest_BaseRadius_10769_Test", 10769, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Surface_CreateSectionObjects_10780_Test", 10780, "TD_MgdTest.TestModelers", ""),
            new TestSetting("DbPolyLineTemplates_10787_Test", 10787, "TD_MgdTest.TestRegression", ""),
            new TestSetting("PolylineStraighten_10820_Test", 10787, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Polyline3D_GetFirstDerivative_10833_Test", 10833, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Polylines_GetParameterAtPoint_10842_Test", 10842, "TD_MgdTest.TestRegression", ""),
            new TestSetting("GetSubentity_10879_Test", 10879, "TD_MgdTest.TestModelers", ""),
            new TestSetting("Polyline2d_GetPointAtParameter_Test", 10842, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Transaction_10899_Test", 10899, "TD_MgdTest.TestRegression", ""),
            new TestSetting("SectionVisualStyle_10954_Test", 10954, "TD_MgdTest.TestRegression", ""),
            new TestSetting("SectionSettings_10997_Test", 10997, "TD_MgdTest.TestRegression", ""),
            new TestSetting("GripOverrule_11158_Test", 11158, "TD_MgdTest.TestRegression", ""),
            new TestSetting("DynamicBlock_ConvertToStaticBlock_11306_Test", 11306, "TD_MgdTest.TestRegression", ""),
            new TestSetting("EllipticalArc_Draw_11333_Test", 11333, "TD_MgdTest.TestRegression", ""),
            new TestSetting("NurbSurface_SaveAs_11426_Test", 11426, "TD_MgdTest.TestRegression", ""),
            new TestSetting("BitmapDevice_HostAppServices_11922_Test", 11922, "TD_MgdTest.TestRegression", ""),
            new TestSetting("ProjectOnTo_11967_Test", 11967, "TD_MgdTest.TestModelers", ""),
            new TestSetting("GetSubentity_11990_Test", 11990, "TD_MgdTest.TestBrep", ""),
            new TestSetting("CreateLoftedSolid_11994_Test", 11994, "TD_MgdTest.TestModelers", ""),
            new TestSetting("SweepAlongPath_12054_Test", 12054, "TD_MgdTest.TestModelers", ""),
            new TestSetting("SweepAlongPath_Bank_12054_Test", 12054, "TD_MgdTest.TestModelers", ""),
            new TestSetting("CheckSweepCurveOptions_12054_Test", 12054, "TD_MgdTest.TestModelers", ""),
            new TestSetting("Entity_Material_12055_Test", 1, ""),
            new TestSetting("CurveConversion_12088_Test", 12088, "TD_MgdTest.TestRegression", ""),
            new TestSetting("RetainOriginalThumbnailBitmap_12137_Test", 12137, "TD_MgdTest.TestRegression", ""),
            new TestSetting("SurfacePerimeter_12147_Test", 12147, "TD_MgdTest.TestModelers", ""),
            new TestSetting("Surface_CreateOffsetSurface_12168_Test", 12168, "TD_MgdTest.TestModelers", ""),
            new TestSetting("Surface_CreateOffsetSurface_Associate_12168_Test", 12168, "TD_MgdTest.TestModelers", ""),
            new TestSetting("Solid3d_recordHistory_showHistory_12345_Test", 12345, "TD_MgdTest.TestHistory", ""),
            new TestSetting("Solid3d_HistoryElementaryObject_12346_Test", 12346, "TD_MgdTest.TestHistory", ""),
            new TestSetting("Solid3d_NDBRO_HistoryElementaryObject_12346_Test", 12346, "TD_MgdTest.TestHistory", ""),
            new TestSetting("GripOverrule_12403_Test", 12403, "TD_MgdTest.TestRegression", ""),
            new TestSetting("MText_TextHeight_12423_Test", 12423, "TD_MgdTest.TestRegression", ""),
            new TestSetting("SurfaceCurve2dTo3d_12562_Test", 12562, "TD_MgdTest.TestBrep", ""),
            new TestSetting("GetLineContainment_12551_Test", 12551, "TD_MgdTest.TestBrep", ""),
            new TestSetting("Solid3d_wrong_History_12751_Test", 12751, "TD_MgdTest.TestHistory", ""),
            new TestSetting("ExternalBoundedSurface_isOn_12886_Test", 12886, "TD_MgdTest.TestBrep", ""),
            new TestSetting("Surface_BooleanSubtract_12893_Test", 12893, "TD_MgdTest.TestModelers", ""),
            new TestSetting("Solid3d_ExtrudeFacesAlongPath_12972_Test", 12972, "TD_MgdTest.TestModelers", ""),
            new TestSetting("Solid3d_ExtrudeFacesAlongPath_13044_Test", 12972, "TD_MgdTest.TestModelers", ""),
            new TestSetting("SectionAndSolid3dNotIntersected_13240_Test", 13240, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Solid3d_ShSubentColor_12347_Test", 12347, "TD_MgdTest.TestHistory", ""),
            new TestSetting("Solid3d_ShBoolean_12347_Test", 12347, "TD_MgdTest.TestHistory", ""),
            new TestSetting("Solid3d_ShBooleanOperation_13417__Test_YP", 13417, "TD_MgdTest.TestHistory", ""),
            new TestSetting("Solid3d_ShSubentMaterial_12347_Test", 12347, "TD_MgdTest.TestHistory", ""),
            new TestSetting("Solid3d_ShRevolved_12348_Test", 12348, "TD_MgdTest.TestHistory", ""),
            new TestSetting("Solid3d_ShSweep_12348_Test", 12348, "TD_MgdTest.TestHistory", ""),
            new TestSetting("Solid3d_ShLoft_12348_Test", 12348, "TD_MgdTest.TestHistory", ""),
            new TestSetting("SubDMesh_GetObjectMesh_13989_Test", 13989, "TD_MgdTest.TestModelers", ""),
            new TestSetting("BCADproblem_13598_Test", 13598, "TD_MgdTest.TestBrep", ""),
            new TestSetting("DrawableOverrule_hilight_13667_Test", 13667, ""),
            new TestSetting("SweepAlign_13680_Test", 13680, "TD_MgdTest.TestModelers", ""),
            new TestSetting("CellRange_TextHeight_IsMerged_13840_Test", 13840, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Hatch_BackgroundColor_13988_Test", 13988, "TD_MgdTest.TestRegression", ""),
            new TestSetting("AddMleaderStyle_14227_IS", 7595, "TD_MgdTest.TestRegression", ""),
            new TestSetting("FontDescriptor_14260_IS", 14260, "TD_MgdTest.TestRegression", ""),
            new TestSetting("SweepBasePoint_14299_Test", 14299, "TD_MgdTest.TestModelers", ""),
            new TestSetting("Hatch_AppendLoop_Bulges_14310_Test", 14310, "TD_MgdTest.TestRegression", ""),
            new TestSetting("SliceBy_14348_Test", 14348, "TD_MgdTest.TestModelers", ""),
            new TestSetting("DynamicBlockReferenceProperty_14519_Test", 14519, "TD_MgdTest.TestRegression", ""),
            new TestSetting("BlockTableRecord_AnnotativeProperty_14592_Test", 14592, "TD_MgdTest.TestRegression", ""),
            new TestSetting("WorkingDatabase_14645_Test", 14645, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Database_AnnotativeDwg_14755_Test", 14755, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Material_DiffuseProperty_14757_Test", 14757, "TD_MgdTest.TestRegression", ""),
            new TestSetting("ProjectOnTo_14533_Test", 14533, "TD_MgdTest.TestModelers", ""),
            new TestSetting("Surface_CreateSectionObjects_14756_Test", 14756, "TD_MgdTest.TestModelers", ""),
            new TestSetting("RXObjectException_14777_Test", 14777, "TD_MgdTest.TestRegression", ""),
            new TestSetting("DeepCloneObjects_14832_Test", 14832, "TD_MgdTest.TestRegression", ""),
            new TestSetting("CreateLoftedSolid_15044_Test", 15044, "TD_MgdTest.TestModelers", ""),
            new TestSetting("ValidationLevelTest_15094_test", 91, "TD_MgdTest.TestBrep", ""),
            new TestSetting("GetSnapShot_OpenGL_DirectX_15139_Test", 15139, "TD_MgdTest.TestRegression", ""),
            new TestSetting("SubSelection_HitTest_15200_Test", 15200, "TD_MgdTest.TestRegression", ""),
            new TestSetting("Polyline_ReverseCurve_15720_Test", 15720, "TD_MgdTest.TestRegression", ""),
            new TestSetting("LayerStateManager_15746_Test", 15746, ""),
            new TestSetting("ClientViewInfo_15784_Test", 15784, ""),
            new TestSetting("ProxyExplode_15879_Test", 15879, "TD_MgdTest.TestRegression", ""),
            new TestSetting("TopTransaction_15880_Test", 15880, ""),
            
            new TestSetting("NurbSpline_17098_Test", 17098, "TD_MgdTest.TestSpline", ""),
            new TestSetting("HermiteSpline_17099_Test", 17099, "TD_MgdTest.TestSpline", ""),
                        
            new TestSetting("GetBlockNameFromInsertPathName_12533_ET", 12533, ""),
            new TestSetting("IntersectWith_Test", 131, ""),
            new TestSetting("Hatch_Explode_145_Test", 145, "TD_MgdTest.TestRegression", ""),
            new TestSetting("DimensionTextPosition_160", 160, "TD_MgdTest.TestRegression", ""),
            new TestSetting("NewFormat_180_Test", 180, "TD_MgdTest.TestRegression", ""),
            new TestSetting("lineGetClosestPointTo", 195, "TD_MgdTest.Test", ""),
            new TestSetting("Ent_GetGripPoints_200_Test", 200, "TD_MgdTest.Test", ""),
            new TestSetting("DB_WblockIngoreBasepoint_166", 166, "TD_MgdTest.Test", ""),

            new TestSetting("SymbolUtilityServices_185_ValidateSymbolName", 185, "TD_MgdTest.Test", ""),
            new TestSetting("SymbolUtilityServices_185_ValidatePreExtendedSymbolName", 185, "TD_MgdTest.Test", ""),
            new TestSetting("SymbolUtilityServices_185_RepairSymbolName", 185, "TD_MgdTest.Test", ""),
            new TestSetting("SymbolUtilityServices_185_RepairPreExtendedSymbolName", 185, "TD_MgdTest.Test", ""),
            new TestSetting("SymbolUtilityServices_185_GetMaxSymbolNameLength", 185, "TD_MgdTest.Test", ""),
            new TestSetting("SymbolUtilityServices_185_GetPathNameFromSymbolName", 185, "TD_MgdTest.Test", ""),
            new TestSetting("SymbolUtilityServices_185_GetInsertPathNameFromBlockName", 185, "TD_MgdTest.Test", ""),
            new TestSetting("SymbolUtilityServices_185_IsCompatibilityMode", 185, "TD_MgdTest.Test", ""),
            new TestSetting("SymbolUtilityServices_185_MakeDependentName", 185, "TD_MgdTest.Test", ""),
            new TestSetting("SymbolUtilityServices_185_ValidateCompatibleSymbolName", 185, "TD_MgdTest.Test", ""),
            new TestSetting("SymbolUtilityServices_185_PreValidateSymbolName", 185, "TD_MgdTest.Test", ""),


            new TestSetting("GetListPrinters_SUP_1874", 1874, "TD_MgdTest.Test", ""),
            new TestSetting("SetWorldUcsBaseOrigin_Core_12705", 12705, "TD_MgdTest.Test", ""),
            new TestSetting("SubDMesh_Test", 231, "TD_MgdTest.Test", ""),
            new TestSetting("Curve_Spline_test", 240, "TD_MgdTest.TestGeometry", ""),
            new TestSetting("TextStyle_Test", 224, "TD_MgdTest.Test", ""),
            new TestSetting("MLeaderTest", 236, "TD_MgdTest.Test", ""),
            new TestSetting("Database_Test", 223, "TD_MgdTest.Test", ""),
            new TestSetting("MText_Test", 230, "TD_MgdTest.Test", ""),
            new TestSetting("ToggleOverrule_Test", 227, "TD_MgdTest.Test", ""),
            new TestSetting("TransformBy_Test", 187, "TD_MgdTest.Test", ""),
            new TestSetting("Color_Test", 188, "TD_MgdTest.Test", ""),          
            new TestSetting("NestedOpenCloseTransaction_Method", 1152, "TD_MgdTest.Test", ""),
            new TestSetting("LockedLayer_Test", 156, "TD_MgdTest.Test", ""),
            new TestSetting("BlockTableRecord_Test", 1199, "TD_MgdTest.Test", ""),
            new TestSetting("CurveToPolyline_Test", 242, "TD_MgdTest.Test", ""),      
            new TestSetting("BlockCopyPaste_Test", 255, "TD_MgdTest.Test", ""),
            new TestSetting("Mesh2dFilter_Test", 1104, "TD_MgdTest.TestBrep", ""),
            new TestSetting("ViewStyleDictionaryId_Test", 189, "TD_MgdTest.Test", ""),
            new TestSetting("MPolygon_Test", 189, "TD_MgdTest.Test", ""),

            new TestSetting("TransactionObjectDifferentFunctionality_Test", 150, "TD_MgdTest.Test", ""),
            new TestSetting("GeoLocationData_Test", 176, "TD_MgdTest.Test", ""),
            new TestSetting("RecoverFile_Test", 259, "TD_MgdTest.Test", ""),
            new TestSetting("Element2d_Mesh2d_Node_Test", 261, "TD_MgdTest.TestBrep", ""),
            new TestSetting("LinearEntity2d_Test", 262, "TD_MgdTest.Test", ""),
            new TestSetting("SolidGeometricExtents_Test", 263, "TD_MgdTest.Test", ""),
            new TestSetting("XDataSet_Test", 267, "TD_MgdTest.Test", ""),
            new TestSetting("AssocArray_Test", 172, "TD_MgdTest.Test", ""),
            new TestSetting("ModelerModule_Test", 270, "TD_MgdTest.Test", ""),
            new TestSetting("UserColor_Test", 271, "TD_MgdTest.Test", ""),           
            new TestSetting("Transaction_GetAllObjects_Test", 273, "TD_MgdTest.Test", ""),
            new TestSetting("ResultBuffer_Test", 274, "TD_MgdTest.Test", ""),
            new TestSetting("SubentityId_Test", 276, "TD_MgdTest.Test", ""),
            new TestSetting("PDF_Import_Test", 269, "TD_MgdTest.Test", ""),
            new TestSetting("DGN_Import_Test", 268, "TD_MgdTest.Test", ""),
            new TestSetting("DisposableWrapperEqualsOperator_Test", 282, "TD_MgdTest.TestBrep", ""),
            new TestSetting("BrepEntity_Test", 281, "TD_MgdTest.TestBrep", ""),
            new TestSetting("ScaleAndExtents_Test", 284, "TD_MgdTest.Test", ""),
            new TestSetting("DeviceSnapshot_Test", 290, "TD_MgdTest.Test", ""),
            new TestSetting("GeCurvesLifetime_Test", 292, "TD_MgdTest.TestGeometry", ""),
            new TestSetting("CanonicalName_Test", 301, "TD_MgdTest.Test", ""),
            new TestSetting("XRef_Events_Test", 191, "TD_MgdTest.Test", ""),
            new TestSetting("AssocNetwork_Test", 304, "TD_MgdTest.Test", ""),
            new TestSetting("XData_Test", 320, "TD_MgdTest.Test", ""),
            new TestSetting("DeepCloneTranslation_Test", 313, "TD_MgdTest.Test", ""),
            new TestSetting("HyperlinkCollection_Test", 334, "TD_MgdTest.Test", ""),
            new TestSetting("LoadModuleIssues_Test", 343, "TD_MgdTest.Test", ""),
            new TestSetting("UnderlayReference_Test", 344, "TD_MgdTest.Test", ""),
            new TestSetting("DynamicBlockReferencePropertyCollection_Test", 345, "TD_MgdTest.Test", ""),
            new TestSetting("DXF_Test", 351, "TD_MgdTest.Test", ""),
            new TestSetting("WorldDraw_Color_Transparency_SybEntityTraits_Test", 353, "TD_MgdTest.Test", ""),
            new TestSetting("Converter_Test", 354, "TD_MgdTest.Test", ""),

            new TestSetting("Transaction_Test_1", 36001, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_2", 36002, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_3", 36003, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_4", 36004, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_6", 36006, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_7", 36007, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_8", 36008, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_9", 36009, "Transaction, TransactionManager"),

            new TestSetting("Transaction_Test_10", 36010, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_11", 36011, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_12", 36012, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_13", 36013, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_14", 36014, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_15", 36015, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_16", 36016, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_17", 36017, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_18", 36018, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_19", 36019, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_20", 36020, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_22",  461, "Transaction, TransactionManager"),
            new TestSetting("Transaction_Test_23",  493, "Transaction, TransactionManager"),
  
            new TestSetting("BlockReference_Test", 365, "TD_MgdTest.Test", ""),
            new TestSetting("Tolerance_Test", 366, "TD_MgdTest.Test", ""),
            new TestSetting("CameraView_Test", 368, "TD_MgdTest.Test", ""),
            new TestSetting("PaperToModelspace_Test", 369, "TD_MgdTest.Test", ""),

            new TestSetting("DwgFromMemory_Test", 373, "TD_MgdTest.Test", ""),
            new TestSetting("PolylineIntersection_Test", 385, "TD_MgdTest.Test", ""),
            new TestSetting("DataLinkManager_Test", 387, "TD_MgdTest.Test", ""),
            new TestSetting("DataLink_Test", 611, "TD_MgdTest.Test", ""),
            new TestSetting("ViewRepBlockReference_Test", 391, "TD_MgdTest.Test", ""),

            new TestSetting("Question_Export_Import_ExportPDF_Test", 407, "TD_MgdTest.Test", ""),
            new TestSetting("PointCloud_Test", 390, "TD_MgdTest.Test", ""),
            new TestSetting("Multithreading_Test", 411, "TD_MgdTest.Test", ""),
            new TestSetting("GripDataCollectionTest", 333, "TD_MgdTest.TestRegression", ""),
            new TestSetting("BlockPropertiesTable_Test", 173, "TD_MgdTest.Test", ""),
            new TestSetting("GetObject_Test", 433, "TD_MgdTest.Test", ""),
            new TestSetting("CellSetTextStyleId_Test", 445, "TD_MgdTest.Test", ""),
            new TestSetting("ExportLayerState_Test", 447, "TD_MgdTest.Test", ""),
            new TestSetting("AnnotativeBlock_448_test", 448, "TD_MgdTest.Test", ""),
            new TestSetting("AreaProperties_Test", 307, "TD_MgdTest.Test", ""),
            new TestSetting("PolyPolygon_Test", 341, "TD_MgdTest.Test", ""),
            new TestSetting("TransactionsNotDeterministicDispose", 451, "TD_MgdTest.Test", ""),
            new TestSetting("Collections_ObjectId_Layer_Test", 454, "TD_MgdTest.Test", ""),
            new TestSetting("SunDateTime_Test", 490, "TD_MgdTest.Test", ""),
            new TestSetting("ArchitectureModule_Test", 494, "TD_MgdTest.TestArchitecture", ""),
            new TestSetting("MTextFields_Test", 502, "TD_MgdTest.Test", ""),
            new TestSetting("UnderlayHostGetFile_Test", 479, "TD_MgdTest.Test", ""),
            new TestSetting("GeoPositionMarker_Test", 543, "TD_MgdTest.Test", ""),
            new TestSetting("Field_Test", 541, "TD_MgdTest.Test", ""),
            new TestSetting("Module_Test", 417, "TD_MgdTest.Test", ""),
            new TestSetting("GenericTexture_Test", 572, "TD_MgdTest.Test", ""),
            new TestSetting("DynamicPropertiesCollection_Test", 610, "TD_MgdTest.Test", ""),
            new TestSetting("DynBlockIssue_612", 612, "TD_MgdTest.Test", ""),
            new TestSetting("CreateSpline_Test", 621, "TD_MgdTest.TestSpline", ""),
            new TestSetting("AppendEntityCrashOnNDBR_Test", 618, "TD_MgdTest.Test", ""),
            new TestSetting("Color_BookName_ColorName_Test", 614, "TD_MgdTest.Test", ""),
            new TestSetting("CreateLoftedSolid_Test_NetClassic_647", 647, "TD_MgdTest.TestModelers", ""),
            new TestSetting("RuntimeDictionary_Test", 654, "TD_MgdTest.Test", ""),
            new TestSetting("DatabaseLineWeight_Test", 645, "TD_MgdTest.Test", ""),
            new TestSetting("Cannoscale_Test", 662, "TD_MgdTest.Test", ""),
            new TestSetting("AssocDimension_Test", 663, "TD_MgdTest.Test", ""),
            new TestSetting("BlockParameter_Test", 661, "TD_MgdTest.Test", ""),
            new TestSetting("GetObjectFromXrefId", 670, "TD_MgdTest.Test", ""),
            new TestSetting("Mesh2d_create_error", 671, "TD_MgdTest.TestBrep", ""),
            new TestSetting("Mesh2d_brepError", 672, "TD_MgdTest.TestBrep", ""),
            new TestSetting("CoordinateSystem_Test", 685, "TD_MgdTest.Test", ""),
            new TestSetting("AssocPersSubentityIdPE_Test", 708, "TD_MgdTest.Test", ""),
            new TestSetting("AddGeometricalConstraint_Test", 677, "TD_MgdTest.Test", ""),
            new TestSetting("BlockPropertiesTableColumn_NetClassic_715_Test", 715, "TD_MgdTest.Test", ""),
            new TestSetting("LineSegment3dOverlapCheck_Test", 756, "TD_MgdTest.TestGeometry", ""),
            new TestSetting("FullSubentityPathCtor_Test", 757, "TD_MgdTest.TestBrep", ""),
            new TestSetting("IsNestedXRef_Test", 686, "TD_MgdTest.Test", ""),
        };

        /// <summary>
        /// These counters are static, so they add up across every test class instance in the
        /// process.
        /// </summary>
        public static int testsExecuted = 0;
		public static int testsPassed = 0;
		public static int testsFailed = 0;
        public static bool singleTestFound = false;

		/// <summary>
		/// Makes the new database the working database, so SDK calls that use the working database
		/// act on it. Each call replaces the previous working database.
		/// </summary>
		internal Database CreateDatabase()
		{
			return CreateDatabase(true, true);
		}

		internal static Database CreateDatabase(bool buildDefaultDrawing)
		{
			return CreateDatabase(buildDefaultDrawing, true);
		}

		internal static Database CreateDatabase (bool buildDefaultDrawing = true, bool noDocument = true, bool addDefaultDimStyleName = false)
		{
#pragma warning disable 219
			Database database = new Database (buildDefaultDrawing, noDocument);
#pragma warning restore 219
			HostApplicationServices.WorkingDatabase = database;
			if (addDefaultDimStyleName)
				using (DimStyleTable table = (DimStyleTable)database.DimStyleTableId.Open(OpenMode.ForWrite))
					database.Dimstyle = table.Has("Standard") ? table["Standard"] : table.Add(new DimStyleTableRecord { Name = "Standard" });

			return database;
		}

		/// <summary>
		/// The same, under the parameter names some tests give: forExcel for buildDefaultDrawing,
		/// readOnly for noDocument.
		/// </summary>
		internal static Database CreateDatabase(bool? forExcel, bool? readOnly)
		{
			return CreateDatabase(forExcel == true, readOnly == true);
		}

		/// <summary>
		/// Requires a non-empty name and an existing file in the current test folder. There is no
		/// fallback search. Paths are joined with a backslash.
		/// </summary>
		internal string GetFileForRead (string fileForRead)
		{
			string strPathName = TestAux.GetCurrentTestDir() + "\\" + fileForRead;
			if (fileForRead.Length < 1 || !File.Exists (strPathName))
			{
				throw new System.Exception (String.Format ("File {0} not found", fileForRead));
			}
			return strPathName;
		}
		/// <summary>
		/// Looks up an input file in three places in order: the exact name in the test folder, then
		/// the first file in that folder matching searchPattern, then the first matching file in
		/// OutputDirectory. The fallback lets a test consume output written by an earlier test.
		/// Directory.GetFiles does not guarantee any ordering, so "first" is only well defined when
		/// a single file matches.
		/// </summary>
		internal string GetFileForRead(string fileForRead, string searchPattern)
		{
            string testDir = TestAux.GetCurrentTestDir();
            string strPathName = TestAux.GetCurrentTestDir() + "\\" + fileForRead;

            // A missing test folder fails at once, before any pattern search runs.
            if (!Directory.Exists(testDir))
            {
                throw new System.Exception(String.Format("Test directory is not found during searching file \"{0}\" in directory \"{1}\"", fileForRead, testDir));
            }
            //check for the exact file first
            if (fileForRead.Length < 1 || !File.Exists(strPathName))
            {
                //then check in the dir
                string[] files = Directory.GetFiles(testDir, searchPattern);
                if (files.Length > 0 && File.Exists(files[0]))
                {
                    WriteToLog("File name is not exactly matching found file. Used " + files[0]);
                    strPathName = files[0];
                }
                else
                {
                    //lastly check in the OutputDirectory
                    files = Directory.GetFiles(TestAux.OutputDirectory, searchPattern);
                    // If OutputDirectory has a matching name that File.Exists no longer sees, no
                    // exception is thrown, and the unmatched exact path is returned.
                    if (files.Length > 0)
                    {
                        string outFile = files[0];
                        if (File.Exists(outFile))
                        {
                            WriteToLog("File name is not exactly matching found file. Used " + outFile);
                            strPathName = outFile;
                        }
                    }
                    else
                    {
                        throw new System.Exception(String.Format("Could not find file {0} or any {1} files in {2} and {3}", fileForRead, searchPattern, testDir, TestAux.OutputDirectory));
                    }
                }
            }

            return strPathName;
		}

		/// <summary>
		/// This uses the composite format, so braces in a literal message would need escaping.
		/// </summary>
		internal static void WriteLine(string format, params object[] o)
		{
			Console.WriteLine (format, o);
		}

		internal static void WriteLine(object o)
		{
			Console.WriteLine(o.ToString());
		}


		internal static void Assert(bool b)
		{
			Assert(b, "");
		}
		internal static void Assert(bool b, string str1)
		{
			Assert(b, str1, "");
		}
		/// <summary>
		/// Throws a plain Exception, which DoIt catches and counts as a test failure.
		/// </summary>
		internal static void Assert(bool b, string str1, string str2)
		{
			if (!b)
			{
				throw new Exception (String.Format("Assert - false {0}   {1}",str1,str2));
			}
		}

		internal static void WriteToLog(string str)
		{
			WriteLine(str);
		}

		/// <summary>
		/// Logs every readable property without an index between start and end markers. A getter
		/// that throws is logged with its message and does not stop the dump. A null object logs
		/// nothing, not even the markers.
		/// </summary>
		internal void PrintAllProps(object o)
		{
			PrintAllProps(o, true);
		}

		internal void PrintAllProps(object o, bool bPublicOnly)
		{
			if (o == null)
				return ;
			Type t = o.GetType();
			// With bPublicOnly false, BindingFlags.Default names neither Instance nor Static, so
			// GetProperties returns no properties and only the markers are printed.
			PropertyInfo[] pis = t.GetProperties (bPublicOnly ? (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static) : BindingFlags.Default);
			WriteToLog("------------------PrintAllProps start-------------------");
			foreach (PropertyInfo pi in pis)
			{
				MethodInfo mi = pi.GetGetMethod();
				if (null != mi && 0 == pi.GetIndexParameters().Length) // ignore property getters with parameters for now. I don't know how to pass parameters to them.
				{
					try
					{
						object objProp = mi.Invoke(o,null);
						WriteLine(t.Name + "::" + pi.Name + " = " + ((objProp != null) ? objProp.ToString() : null));
					}
					catch (Exception e)
					{
						if (e.InnerException != null)
							WriteToLog(t.Name + "::" + pi.Name + " = " + e.InnerException.Message);
						WriteToLog(t.Name + "::" + pi.Name + " = " + e.Message);
					}
				}
			}
			WriteToLog("------------------PrintAllProps end-------------------");
		}

		/// <summary>
		/// Reads each property and writes the same value back to exercise the setters. Setter
		/// failures are logged. Getter failures are swallowed silently. A null object throws at
		/// GetType.
		/// </summary>
		internal void PulseAllGetSet(object o, bool bPublicOnly)
		{
			// GetProperties with no arguments already returns only public properties, so the
			// public check below never excludes anything.
			PropertyInfo[] pis = o.GetType().GetProperties();
			foreach (PropertyInfo pi in pis)
			{
				MethodInfo mi = pi.GetGetMethod();
				if (null != mi && (!bPublicOnly || ((mi.Attributes & MethodAttributes.Public) != 0)))
				{
					try
					{
						object objProp = mi.Invoke(o, null);
						mi = pi.GetSetMethod();
						if (null != mi)
						{
							try
							{
								object[] args = new object[1];
								args[0] = objProp;
								mi.Invoke(o, args);
							}
							catch (Exception e)
							{
								if (e.InnerException != null)
									WriteToLog(mi.Name + " method fails: " + e.InnerException.Message);
								WriteToLog(mi.Name + " method fails: " + e.Message);
							}
						}
					}
					catch {}
				}
			}
		}

		/// <summary>
		/// Saves without the "TEIGHA" suffix, unlike SaveAs. OutputDirectory is joined directly to
		/// fileName, so it must end with a separator. When isDeleteSaveFiles is set, the file is
		/// written and then removed, so only the saving itself is tested.
		/// </summary>
		internal void SaveAsCl(Database db, string fileName)
		{
			db.SaveAs(TestAux.OutputDirectory + fileName + ".dwg", DwgVersion.AC1032);
			if (TestAux.isDeleteSaveFiles)
				File.Delete(TestAux.OutputDirectory + fileName + ".dwg");
		}
		internal static void SaveAs(Database db, string fileName)
		{
			SaveAs(db, fileName, DwgVersion.AC1032);
		}
		/// <summary>
		/// Output names end in "TEIGHA.dwg". For example, fileName "Line" becomes OutputDirectory +
		/// "LineTEIGHA.dwg".
		/// </summary>
		internal static void SaveAs(Database db, string fileName, DwgVersion version)
        {         
            string strName = TestAux.OutputDirectory + fileName + "TEIGHA.dwg";
			WriteLine("SaveAs - {0}", strName);
			db.SaveAs(strName, version,true);

            if (TestAux.isDeleteSaveFiles)
				File.Delete(TestAux.OutputDirectory + fileName + "TEIGHA.dwg");
		}

		internal void DxfOut(Database db,string fileName)
		{
			DxfOut(db, fileName, DwgVersion.AC1032);
		}
		/// <summary>
		/// The value 7 is the DXF precision, the number of decimal places written. The file is
		/// deleted after writing when isDeleteSaveFiles is set.
		/// </summary>
		internal void DxfOut(Database db, string fileName, DwgVersion version)
		{
            db.DxfOut(TestAux.OutputDirectory + fileName + "TEIGHA.dxf", 7, version);
			if (TestAux.isDeleteSaveFiles)
				File.Delete(TestAux.OutputDirectory + fileName + "TEIGHA.dxf");
		}


		/// <summary>
		/// Runs a test by its position in this class's own catalogue, not by its testIndex. For
		/// TestCore the list starts with a blank entry, so position 1 is the first real test. For
		/// other classes that blank entry is only present when the class is named "Test". Positions
		/// past the end log END_OF_TESTS_REACHED and return true, which a driver loop can treat as
		/// its stop signal.
		/// </summary>
		public bool DoIt(int iTest, string argTest)
		{
			int numberOfTests = TestsCollection().Length;
			// Zero and negative numbers are rejected here, so position 0 can never be run.
			if (iTest > 0)
			{
				if (iTest >= numberOfTests)
				{
					WriteToLog("END_OF_TESTS_REACHED");
					return true;
				}
                // The position only picks a name; the name lookup below still has to match this
                // instance's class.
                return DoIt(TestsCollection()[iTest].testName, argTest);
            }
			else
			{
				WriteToLog("First parameter should be test number (starting with 1) or test name");
				return true;
			}
		}

		/// <summary>
		/// Returns true whenever a matching entry was found, whether the test passed or failed. It
		/// returns false only when no entry matched both the name and this instance's class.
		/// </summary>
		public bool DoIt (string mtd, string argTest)
		{
			string message = String.Format ("{0} test ", mtd);
#pragma warning disable 168
			try
			{
				foreach (TestSetting _tset in TestsCollection())
				{
					string this_ToString = this.ToString();
					// This relies on ToString returning the namespace-qualified type name, for
					// example "TD_MgdTest.Test". A subclass that overrides ToString would match no
					// entries here.
					if (_tset.testName == mtd && _tset.testClass == this_ToString)
                    {
						// This flag is static and is only ever set, never reset, so it stays true
						// for the rest of the process once any test has run.
						singleTestFound = true;
						WriteToLog("TESTNAME:" + message);
						testsExecuted++;
                        // testIndex selects the test's data folder. Several entries share one
                        // number, such as 1, 123, 185 and 12054, and so read from the same folder.
                        TestAux.SetCurrentTestDir(_tset.testIndex);
                        // NonPublic lets test methods be private. Only instance methods are
                        // searched, so a static test method is reported as not found.
                        MethodInfo mi = this.GetType().GetMethod(mtd, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance);
						if (mi == null)
						{
							WriteToLog("Could not find MethodInfo for " + mtd + ". Check that function with exact name exists among test functions.");
							throw new System.Exception("Method not found.");
						}
						int numOfArgs = mi.GetParameters().Length;
						// Only the first parameter receives argTest. Any further parameters are
						// passed as null, so a test method with more than one parameter must
						// tolerate nulls.
						if (numOfArgs > 0)
						{
							object[] myArg = new object[numOfArgs];
							myArg[0] = argTest;
							this.GetType().InvokeMember(mtd, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance, null, this, myArg);
						}
						else
							this.GetType().InvokeMember(mtd, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance, null, this, null);
						WriteToLog(message);
						WriteToLog("SUCCESS");
						WriteToLog("result = 0");
						testsPassed++;
                        TestAux.ClearCurrentTestDir();
                        // The exit code is reassigned after every test, so after a batch it
                        // reflects the last test run rather than the whole batch.
                        System.Environment.ExitCode = 0;
						return (true);
					}
				}
			}
			catch (Exception e)
			{
				if (e.InnerException != null)
					WriteToLog(mtd + " " + e.InnerException.Message);
				WriteToLog(mtd + " " + e.Message);
				WriteToLog(message);
				// The FAILED and "result = 1" lines, and the SUCCESS and "result = 0" lines above,
				// use a fixed wording that log readers can key on.
				WriteToLog("FAILED");
				WriteToLog("result = 1");
				testsFailed++;
				System.Environment.ExitCode = 1;
                return (true);
			}
#pragma warning restore 168
			return false;
		}
    }

}
