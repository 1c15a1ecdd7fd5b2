/*
 * Exercises the plot-settings, layout, material and transaction wrappers of the Teigha .NET
 * database API on drawings that are either read from disk or created new. Each test gets a
 * database from CreateDatabase and reaches objects through ObjectId.Open, ObjectId.GetObject or a
 * transaction. It reads properties, flips or replaces them, and checks each round trip with
 * Assert. Values are written out through WriteLine, PrintAllProps and WriteToLog, and most tests
 * end by saving with SaveAs. New entities are appended to a block table record before
 * AddNewlyCreatedDBObject registers them, and database-resident wrappers sit in using blocks so
 * they are released before their transaction ends.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Interop;

using Teigha.DatabaseServices;

using Teigha.Runtime;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.Colors;
using System.Linq.Expressions;

namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    /// <summary>
    /// Runs CustomScale value checks, then four drawings in turn. The first is a loaded box.dwg
    /// with a standalone PlotSettings object driven through the validator. The second is a new
    /// drawing of five boxes whose layout is pointed at a network printer. The last two are new
    /// drawings in which a copy of the layout's settings gets a paper size or style sheet only when
    /// the validator lists that name.
    /// </summary>
    private void CustomScale_PlotSettingsTest()
    {
      CustomScale customScale1 = new CustomScale(2.0, 2.0);
      CustomScale customScale2 = new CustomScale(1.0, 2.0);
      // The hash is discarded; the call only exercises GetHashCode.
      customScale1.GetHashCode();
      bool bTmp = customScale1.Equals((object)customScale2);
      double Denominator = customScale1.Denominator;
      double Numerator = customScale1.Numerator;
      using (PlotSettings plotSettings = new PlotSettings(true))
      {
        string fileForRead = GetFileForRead("box.dwg");
        Database database = CreateDatabase(false, true);
        // The file is opened with FileShare.Read, code-page conversion off and an empty password.
        database.ReadDwgFile(fileForRead, FileShare.Read, false, string.Empty);
        plotSettings.PlotSettingsName = "PlotSettingsName";
        string settingsName = plotSettings.PlotSettingsName;
        plotSettings.AddToPlotSettingsDictionary(database);
        // The record is opened for write without a transaction; disposing it at the end of the
        // using block closes it again.
        using (BlockTableRecord btr = database.CurrentSpaceId.Open(OpenMode.ForWrite) as BlockTableRecord)
        {
          // The shade plot type is set together with an object id, here the current space record's
          // own id.
          plotSettings.SetShadePlot(PlotSettingsShadePlotType.RenderPreset, btr.ObjectId);
          var pCustomScale = plotSettings.CustomPrintScale;
          var rotation = plotSettings.PlotRotation;
          PlotPaperUnit units = plotSettings.PlotPaperUnits;
          var stdScale = plotSettings.StdScale;
          Point2d origin = plotSettings.PlotOrigin;
          var plotPaperSize = plotSettings.PlotPaperSize;
          Extents2d window = plotSettings.PlotWindowArea;
          // The same Extents2d variable is reused for the paper margins on the next line.
          PrintAllProps(window);
          window = plotSettings.PlotPaperMargins;
          PlotType plotType = plotSettings.PlotType;
          var stdScaleType = plotSettings.StdScaleType;
          ShadePlotResLevel plotResLevel = plotSettings.ShadePlotResLevel;
          plotSettings.ShadePlotResLevel = ShadePlotResLevel.Custom;
          PlotSettingsShadePlotType shadePlot = plotSettings.ShadePlot;
          plotSettings.ShadePlot = PlotSettingsShadePlotType.Rendered;
          ObjectId shadePlotId = plotSettings.ShadePlotId;
          WriteLine(string.Format("PlotConfigurationName = {0}", (object)plotSettings.PlotConfigurationName.ToString()));
          WriteLine(string.Format("PlotViewName = {0}", (object)plotSettings.PlotViewName.ToString()));
          WriteLine(string.Format("CanonicalMediaName = {0}", (object)plotSettings.CanonicalMediaName.ToString()));
          WriteLine(string.Format("CurrentStyleSheet = {0}", (object)plotSettings.CurrentStyleSheet.ToString()));
          WriteLine(string.Format("ModelType = {0}", (object)plotSettings.ModelType.ToString()));
          WriteLine(string.Format("PlotAsRaster = {0}", (object)plotSettings.PlotAsRaster.ToString()));
          WriteLine(string.Format("PlotCentered = {0}", (object)plotSettings.PlotCentered.ToString()));
          WriteLine(string.Format("UseStandardScale = {0}", (object)plotSettings.UseStandardScale.ToString()));
          WriteLine(string.Format("PlotWireframe = {0}", (object)plotSettings.PlotWireframe.ToString()));
          // The next seven blocks share one pattern: read a flag, write its inverse, then print
          // the old value beside the new one. Each printed pair should therefore differ. Every
          // block uses the same ShowPlotStyles label, but the second value printed is always the
          // property that was just toggled.
          bTmp = plotSettings.DrawViewportsFirst;
          plotSettings.DrawViewportsFirst = !bTmp;
          WriteLine(string.Format("bTmp = {0} ShowPlotStyles = {1}", (object)bTmp.ToString(), (object)plotSettings.DrawViewportsFirst.ToString()));
          bTmp = plotSettings.PlotHidden;
          plotSettings.PlotHidden = !bTmp;
          WriteLine(string.Format("bTmp = {0} ShowPlotStyles = {1}", (object)bTmp.ToString(), (object)plotSettings.PlotHidden.ToString()));
          bTmp = plotSettings.PlotPlotStyles;
          plotSettings.PlotPlotStyles = !bTmp;
          WriteLine(string.Format("bTmp = {0} ShowPlotStyles = {1}", (object)bTmp.ToString(), (object)plotSettings.PlotPlotStyles.ToString()));
          bTmp = plotSettings.PlotViewportBorders;
          plotSettings.PlotViewportBorders = !bTmp;
          WriteLine(string.Format("bTmp = {0} ShowPlotStyles = {1}", (object)bTmp.ToString(), (object)plotSettings.PlotViewportBorders.ToString()));
          bTmp = plotSettings.PrintLineweights;
          plotSettings.PrintLineweights = !bTmp;
          WriteLine(string.Format("bTmp = {0} ShowPlotStyles = {1}", (object)bTmp.ToString(), (object)plotSettings.PrintLineweights.ToString()));
          bTmp = plotSettings.ScaleLineweights;
          plotSettings.ScaleLineweights = !bTmp;
          WriteLine(string.Format("bTmp = {0} ShowPlotStyles = {1}", (object)bTmp.ToString(), (object)plotSettings.ScaleLineweights.ToString()));
          bTmp = plotSettings.ShowPlotStyles;
          plotSettings.ShowPlotStyles = !bTmp;
          WriteLine(string.Format("bTmp = {0} ShowPlotStyles = {1}", (object)bTmp.ToString(), (object)plotSettings.ShowPlotStyles.ToString()));
          // The property is a short, hence the cast on the literal 122.
          plotSettings.ShadePlotCustomDpi = (short)122;
          WriteLine(string.Format("ShadePlotCustomDpi = {0}", (object)plotSettings.ShadePlotCustomDpi.ToString()));
          // The validator is a shared instance. RefreshLists is called first so the device, media
          // and style-sheet lists queried next reflect these settings.
          PlotSettingsValidator current = PlotSettingsValidator.Current;
          current.RefreshLists(plotSettings);
          StringCollection collection = current.GetCanonicalMediaNameList(plotSettings);
          PrintAllProps(collection);
          // The media name at index 0 is looked up and discarded.
          current.GetLocaleMediaName(plotSettings, 0);
          collection = current.GetPlotDeviceList();
          PrintAllProps(collection);
          collection = current.GetPlotStyleSheetList();
          PrintAllProps(collection);
          // The default plot configuration is applied before the window, scale and zoom setters
          // below. The window runs from (1,1) to (2,2), a 1 by 1 square.
          current.SetDefaultPlotConfig(plotSettings);
          current.SetPlotWindowArea(plotSettings, new Extents2d(new Point2d(1.0, 1.0), new Point2d(2.0, 2.0)));
          current.SetStdScale(plotSettings, 2.0);
          // A standard scale value of 2.0 is stored first, then standard scaling is switched on so
          // that value is the one used.
          current.SetUseStandardScale(plotSettings, true);
          current.SetZoomToPaperOnUpdate(plotSettings, true);
        }
      }
      // The module named PlotSettingsValidator is loaded through the dynamic linker before the
      // layout-based scenarios below.
      SystemObjects.DynamicLinker.LoadApp("PlotSettingsValidator", false, false);
      using (Database database = CreateDatabase(true, true))
      {
        TransactionManager tmAfter = database.TransactionManager;
        using (Transaction transaction = tmAfter.StartTransaction())
        {
          BlockTable blockTable = tmAfter.GetObject(database.BlockTableId, OpenMode.ForRead, false) as BlockTable;
          BlockTableRecord space = tmAfter.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false) as BlockTableRecord;
          // Creates five 10-unit cubes spaced along Y by index*12, so each one sits 2 units clear
          // of the last. For example, index 3 is displaced by 36 and index 4 by 48.
          for (int index = 0; index < 5; ++index)
          {
            using (Solid3d solid3d = new Solid3d())
            {
              solid3d.CreateBox(10.0, 10.0, 10.0);
              // The solid is appended to model space before it is moved and before the transaction
              // learns about it. Disposing the wrapper at the end of the using block leaves the
              // entity in the database.
              space.AppendEntity((Entity)solid3d);
              solid3d.TransformBy(Matrix3d.Displacement(new Vector3d(0.0, (double)(index * 12), 0.0)));
              tmAfter.AddNewlyCreatedDBObject((DBObject)solid3d, true);
              // The color index follows the loop counter, so the boxes get indices 0 to 4.
              solid3d.ColorIndex = index;
            }
          }
          transaction.Commit();
        }
        using (Transaction transaction = tmAfter.StartTransaction())
        {
          ObjectId currentSpaceId = database.CurrentSpaceId;
          using (BlockTableRecord btr = currentSpaceId.GetObject(OpenMode.ForRead) as BlockTableRecord)
          {
            using (Layout layout = btr.LayoutId.GetObject(OpenMode.ForWrite) as Layout)
            {
              PlotSettings plotSettings = (PlotSettings)layout;
              PlotSettingsValidator current = PlotSettingsValidator.Current;
              current.RefreshLists(plotSettings);
              StringCollection collection = current.GetPlotDeviceList();
              string configurationName = plotSettings.PlotConfigurationName;
              string canonicalMediaName = plotSettings.CanonicalMediaName;
              // Setting a named network device can throw when that device is unavailable. The
              // handler logs the inner exception's message, if any, before the outer one.
              try
              {
                current.SetPlotConfigurationName(plotSettings, "\\\\printhost.example\\HP LaserJet P2015 Series PCL 5e", canonicalMediaName);
                current.SetPlotCentered(plotSettings, true);
                Point2d plotOrigin = plotSettings.PlotOrigin;
                PlotPaperUnit plotPaperUnits = plotSettings.PlotPaperUnits;
                var customPrintScale = plotSettings.CustomPrintScale;
              }
              catch (System.Exception ex)
              {
                if (ex.InnerException != null)
                  WriteToLog(ex.InnerException.Message);
                WriteToLog(ex.Message);
              }
            }
          }
          transaction.Commit();
        }
        // string.Format without arguments returns the text unchanged, so this saves under the
        // plain name.
        SaveAs(database, string.Format("PlotSettingsTest1"));
      }
      // Here the layout's settings are copied into a separate PlotSettings object built with the
      // same model type. The media change therefore lands on the copy and not on the layout. The
      // transaction ends without Commit, so it is aborted on dispose.
      using (Database database = CreateDatabase(true, false))
      {
        using (TransactionManager tm = database.TransactionManager)
        {
          using (Transaction transaction = tm.StartTransaction())
          {
            ObjectId currentSpaceId = database.CurrentSpaceId;
            using (BlockTableRecord btr = currentSpaceId.GetObject(OpenMode.ForRead) as BlockTableRecord)
            {
              using (Layout layout = btr.LayoutId.GetObject(OpenMode.ForWrite) as Layout)
              {
                using (PlotSettings plotSettings = new PlotSettings(layout.ModelType))
                {
                  PlotSettingsValidator current = PlotSettingsValidator.Current;
                  // CopyFrom takes every plot setting from the layout, so the validator queries
                  // below start from the layout's device.
                  plotSettings.CopyFrom((RXObject)layout);
                  StringCollection plotDeviceList = current.GetPlotDeviceList();
                  StringCollection mediaNameList = current.GetCanonicalMediaNameList(plotSettings);
                  // The A4 media name is set only when the current device reports it.
                  if (mediaNameList.Contains("ISO_A4_(210.00_x_297.00_MM)"))
                    current.SetCanonicalMediaName(plotSettings, "ISO_A4_(210.00_x_297.00_MM)");
                }
              }
            }
          }
        }
        SaveAs(database, string.Format("PlotSettingsTest2"));
      }
      using (Database database = CreateDatabase(true, false))
      {
        using (Transaction transaction = database.TransactionManager.StartTransaction())
        {
          ObjectId currentSpaceId = database.CurrentSpaceId;
          using (BlockTableRecord btr = currentSpaceId.GetObject(OpenMode.ForRead) as BlockTableRecord)
          {
            using (Layout layout = transaction.GetObject(btr.LayoutId, OpenMode.ForWrite) as Layout)
            {
              using (PlotSettings plotSettings = new PlotSettings(layout.ModelType))
              {
                // Making this layout current is done before its settings are copied.
                LayoutManager.Current.CurrentLayout = layout.LayoutName;
                plotSettings.CopyFrom((RXObject)layout);
                // Each setter below is followed by an Assert that reads the value back. Most flags
                // are forced to false and viewport borders to true.
                plotSettings.PlotSettingsName = "Test plot settings name";
                Assert(plotSettings.PlotSettingsName == "Test plot settings name");
                plotSettings.PlotHidden = false;
                Assert(!plotSettings.PlotHidden);
                plotSettings.PlotPlotStyles = false;
                Assert(!plotSettings.PlotPlotStyles);
                plotSettings.ShowPlotStyles = false;
                Assert(!plotSettings.ShowPlotStyles);
                plotSettings.PlotTransparency = false;
                Assert(!plotSettings.PlotTransparency);
                plotSettings.PlotViewportBorders = true;
                Assert(plotSettings.PlotViewportBorders);
                plotSettings.PrintLineweights = false;
                Assert(!plotSettings.PrintLineweights);
                plotSettings.ScaleLineweights = false;
                Assert(!plotSettings.ScaleLineweights);
                PlotSettingsValidator current = PlotSettingsValidator.Current;
                // The device is switched only when it appears in the device list. The null media
                // name leaves the media choice to the validator.
                if (current.GetPlotDeviceList().Contains("Microsoft XPS Document Writer"))
                  current.SetPlotConfigurationName(plotSettings, "Microsoft XPS Document Writer", (string)null);
                // RefreshLists runs after the device change, so the style-sheet and media lists
                // below come from the new device.
                current.RefreshLists(plotSettings);
                StringCollection plotStyleSheetList = current.GetPlotStyleSheetList();
                StringCollection mediaNameList = current.GetCanonicalMediaNameList(plotSettings);
                // Paper units are set to millimetres only together with the A4 media, since both
                // are applied inside the same guard.
                if (mediaNameList.Contains("A4"))
                {
                  current.SetCanonicalMediaName(plotSettings, "A4");
                  current.SetPlotPaperUnits(plotSettings, PlotPaperUnit.Millimeters);
                }
                // The style sheet is set only when a sheet named "test stylesheet" exists in the
                // list.
                if (plotStyleSheetList.Contains("test stylesheet"))
                  current.SetCurrentStyleSheet(plotSettings, "test stylesheet");
              }
            }
          }
        }
        SaveAs(database, string.Format("PlotSettingsTest3"));
      }
    }

    /// <summary>
    /// Casts the current layout to PlotSettings and toggles PlotTransparency on and off, asserting
    /// each state. The transaction is committed, so the layout ends with transparency off.
    /// </summary>
    private void PlotTransparency_Test()
    {
      using (Database database = CreateDatabase(true, true))
      {
        using (Transaction transaction = database.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord blockTableRecord = database.CurrentSpaceId.GetObject(OpenMode.ForRead) as BlockTableRecord)
          {
            using (Layout layout = blockTableRecord.LayoutId.GetObject(OpenMode.ForWrite) as Layout)
            {
              // Because Layout derives from PlotSettings, this cast edits the layout in place.
              PlotSettings plotSettings = (PlotSettings) layout;
              plotSettings.PlotTransparency = true;
              Assert(plotSettings.PlotTransparency);
              plotSettings.PlotTransparency = false;
              Assert(!plotSettings.PlotTransparency);
            }
          }
          transaction.Commit();
        }
      }
    }

    /// <summary>
    /// Opens Material.dwg and edits the first Material found in the material dictionary. It flips
    /// flags, sets scalars, replaces each colour and map component, and checks Equals on old and
    /// new values. The changes are committed and saved as MaterialTest_. When the file does not
    /// exist the test does nothing.
    /// </summary>
    private void MaterialTest()
    {
      MaterialDiffuseComponent mDC3 = new MaterialDiffuseComponent();
      MaterialDiffuseComponent mDC4 = new MaterialDiffuseComponent();
      string fileForRead = GetFileForRead("Material.dwg", "*.dwg");
      if (File.Exists(fileForRead))
      {
        using (Database database = CreateDatabase(false, true))
        {
          database.ReadDwgFile(fileForRead, FileShare.Read, false, string.Empty);
          TransactionManager transactionManager = database.TransactionManager;
          using (Transaction transaction = transactionManager.StartTransaction())
          {
            using (DBDictionary materialDictionary = transaction.GetObject(database.MaterialDictionaryId, OpenMode.ForWrite) as DBDictionary)
            {
              foreach (DBDictionaryEntry dbDictionaryEntry in materialDictionary)
              {
                WriteLine("Material Name = " + dbDictionaryEntry.Key);
                using (DBObject o = transactionManager.GetObject(dbDictionaryEntry.Value, OpenMode.ForWrite, false))
                {
                  if (o is Material)
                  {
                    Material material = (Material)o;
                    // twoSided is reused below as a scratch bool for Anonymous and for an Equals
                    // result.
                    bool twoSided = material.TwoSided;
                    material.TwoSided = !twoSided;
                    Assert(material.TwoSided != twoSided);
                    twoSided = material.Anonymous;
                    material.Anonymous = !twoSided;
                    Assert(material.Anonymous != twoSided);
                    material.ColorBleedScale = 2.0;
                    Assert(material.ColorBleedScale == 2.0);
                    material.IndirectBumpScale = 2.0;
                    Assert(material.IndirectBumpScale == 2.0);
                    material.Luminance = 2.0;
                    Assert(material.Luminance == 2.0);
                    material.ReflectanceScale = 2.0;
                    Assert(material.ReflectanceScale == 2.0);
                    material.TransmittanceScale = 2.0;
                    Assert(material.TransmittanceScale == 2.0);
                    material.Reflectivity = 0.9;
                    Assert(material.Reflectivity == 0.9);
                    material.SelfIllumination = 0.9;
                    Assert(material.SelfIllumination == 0.9);
                    material.Translucence = 0.9;
                    Assert(material.Translucence == 0.9);
                    // The Description and Name asserts pass only when the old value was not
                    // already "New Material" or "New Name".
                    string description = material.Description;
                    material.Description = "New Material";
                    Assert(material.Description != description);
                    description = material.Name;
                    material.Name = "New Name";
                    Assert(material.Name != description);
                    IlluminationModel illuminationModel = material.IlluminationModel;
                    material.IlluminationModel = IlluminationModel.MetalShader;
                    Assert(material.IlluminationModel != illuminationModel);
                    Mode mode = material.Mode;
                    material.Mode = Mode.Advanced;
                    Assert(material.Mode != mode);
                    FinalGatherMode finalGatherMode = material.FinalGather;
                    material.FinalGather = FinalGatherMode.FinalGatherInherit;
                    Assert(material.FinalGather != finalGatherMode);
                    LuminanceMode luminanceMode = material.LuminanceMode;
                    material.LuminanceMode = LuminanceMode.Luminance;
                    Assert(material.LuminanceMode != luminanceMode);
                    GlobalIlluminationMode illuminationMode = material.GlobalIllumination;
                    material.GlobalIllumination = GlobalIlluminationMode.GlobalIlluminationCast;
                    Assert(material.GlobalIllumination != illuminationMode);
                    ChannelFlags channelFlags = material.ChannelFlags;
                    material.ChannelFlags = ChannelFlags.UseBump;
                    Assert(material.ChannelFlags != channelFlags);
                    MaterialColor color1 = material.Ambient;
                    Teigha.GraphicsInterface.Method method = color1.Method;
                    double factor = color1.Factor;
                    EntityColor color2 = color1.Color;
                    color1.GetHashCode();
                    twoSided = color1.Equals((object)color1);
                    MaterialColor other = new MaterialColor(Teigha.GraphicsInterface.Method.Inherit, 7.0, new EntityColor((byte)0, (byte)byte.MaxValue, (byte)0));
                    material.Ambient = other;
                    Assert(!color1.Equals((object)material.Ambient));
                    MaterialTexture texture1 = new MaterialTexture();
                    Mapper mapper = new Mapper();
                    MaterialMap materialMap1 = new MaterialMap(Source.File, texture1, 50.0, mapper);
                    // The bump map is read and written back unchanged, then compared with what the
                    // material now returns.
                    MaterialMap materialMap2 = material.Bump;
                    material.Bump = materialMap2;
                    Assert(materialMap2 == material.Bump);
                    Source source = materialMap2.Source;
                    double blendFactor = materialMap2.BlendFactor;
                    // SourceFileName is read only when the map's source is a file.
                    if (Source.File == materialMap2.Source)
                      description = materialMap2.SourceFileName;
                    materialMap2.GetHashCode();
                    Assert(materialMap1 != materialMap2);
                    Mapper mapper1 = materialMap2.Mapper;
                    // These calls dispose wrapper objects that are no longer used. The mapper
                    // disposed here is the one read from the bump map, not the local mapper passed
                    // to the constructors below.
                    other.Dispose();
                    materialMap1.Dispose();
                    materialMap2.Dispose();
                    mapper1.Dispose();
                    // Three MaterialMap constructor overloads are exercised: a null texture with a
                    // filter, a texture with a filter, and one with an explicit file name.
                    // materialMap4 feeds the replacement components below, and materialMap5 feeds
                    // the normal map.
                    MaterialMap materialMap3 = new MaterialMap(Source.File, (MaterialTexture)null, 50.0, mapper, MapFilter.Default);
                    MaterialMap materialMap4 = new MaterialMap(Source.File, texture1, 50.0, mapper, MapFilter.Default);
                    MaterialMap materialMap5 = new MaterialMap(Source.File, "New file name", texture1, 50.0, mapper);
                    MaterialMap materialMap6 = material.Reflection;
                    material.Reflection = materialMap6;
                    Assert(materialMap6 == material.Reflection);
                    materialMap6.Dispose();
                    // Each component below follows one pattern: keep the old value, assign a new
                    // one built from materialMap4, then assert the old value equals itself but not
                    // a second new value. diffuse2 reuses the old colour, so it differs from
                    // diffuse1 through its map.
                    MaterialDiffuseComponent diffuse1 = material.Diffuse;
                    material.Diffuse = new MaterialDiffuseComponent(color1, materialMap4);
                    diffuse1.GetHashCode();
                    MaterialColor color3 = diffuse1.Color;
                    MaterialMap map1 = diffuse1.Map;
                    MaterialDiffuseComponent diffuse2 = new MaterialDiffuseComponent(color3, materialMap4);
                    Assert(diffuse1.Equals((object)diffuse1));
                    Assert(!diffuse1.Equals((object)diffuse2));
                    map1.Dispose();
                    // Two default-constructed diffuse components are expected to compare equal,
                    // both by map and as a whole.
                    Assert(mDC3.Map == mDC4.Map);
                    Assert(mDC3 == mDC4);
                    MaterialOpacityComponent opacityComponent1 = material.Opacity;
                    // The opacity is replaced with 21 percent, while the comparison value uses 3
                    // percent.
                    material.Opacity = new MaterialOpacityComponent(21.0, materialMap4);
                    opacityComponent1.GetHashCode();
                    MaterialMap map2 = opacityComponent1.Map;
                    double percentage = opacityComponent1.Percentage;
                    MaterialOpacityComponent opacityComponent2 = new MaterialOpacityComponent(3.0, materialMap4);
                    Assert(opacityComponent1.Equals((object)opacityComponent1));
                    Assert(!opacityComponent1.Equals((object)opacityComponent2));
                    map2.Dispose();
                    MaterialRefractionComponent refractionComponent1 = material.Refraction;
                    // The refraction index is replaced with 21, while the comparison value uses 3.
                    material.Refraction = new MaterialRefractionComponent(21.0, materialMap4);
                    refractionComponent1.GetHashCode();
                    MaterialMap map3 = refractionComponent1.Map;
                    double index = refractionComponent1.Index;
                    MaterialRefractionComponent refractionComponent2 = new MaterialRefractionComponent(3.0, materialMap4);
                    Assert(refractionComponent1.Equals((object)refractionComponent1));
                    Assert(!refractionComponent1.Equals((object)refractionComponent2));
                    map3.Dispose();
                    MaterialSpecularComponent specular1 = material.Specular;
                    // The specular gloss is replaced with 17, while the comparison value uses 12;
                    // both use color3 and materialMap4.
                    material.Specular = new MaterialSpecularComponent(color3, materialMap4, 17.0);
                    specular1.GetHashCode();
                    MaterialColor color4 = specular1.Color;
                    MaterialMap map4 = specular1.Map;
                    double gloss = specular1.Gloss;
                    MaterialSpecularComponent specular2 = new MaterialSpecularComponent(color3, materialMap4, 12.0);
                    Assert(specular1.Equals((object)specular1));
                    Assert(!specular1.Equals((object)specular2));
                    color4.Dispose();
                    map4.Dispose();
                    MaterialNormalMapComponent normalMap1 = material.NormalMap;
                    // The normal map is replaced with a tangent-space map of strength 5 built on
                    // materialMap5, while the comparison value uses materialMap4 and strength 3.
                    material.NormalMap = new MaterialNormalMapComponent(materialMap5, NormalMapMethod.TangentSpace, 5.0);
                    normalMap1.GetHashCode();
                    NormalMapMethod method1 = normalMap1.Method;
                    MaterialMap map5 = normalMap1.Map;
                    double strength = normalMap1.Strength;
                    MaterialNormalMapComponent normalMap2 = new MaterialNormalMapComponent(materialMap4, NormalMapMethod.TangentSpace, 3.0);
                    Assert(normalMap1.Equals((object)normalMap1));
                    Assert(!normalMap1.Equals((object)normalMap2));
                    map5.Dispose();
                    color3.Dispose();
                    // Ends the dictionary loop after the first Material, so any later materials
                    // are left untouched.
                    break;
                  }
                }
              }
            }
            transaction.Commit();
          }
          SaveAs(database, string.Format("MaterialTest_"));
        }
      }
    }

    /// <summary>
    /// Adds a line from (0,0,0) to (10,10,0) to model space and commits. It then logs the line's
    /// ObjectId and whether that id is valid. A Teigha exception raised while reading the id is
    /// logged, not rethrown.
    /// </summary>
    public void TransactionObjectDifferentFunctionality_Test()
    {
      using (Database database = CreateDatabase(true, true))
      {
        TransactionManager tm = database.TransactionManager;
        Point3d startPt = new Point3d(0.0, 0.0, 0.0);
        Point3d endPt = new Point3d(10.0, 10.0, 0.0);
        using (Transaction transaction = tm.StartTransaction())
        {
          Line line = new Line(startPt, endPt);
          using (BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForWrite, false) as BlockTable)
          {
            using (BlockTableRecord space = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false) as BlockTableRecord)
            {
              // Database defaults are applied before the line is appended, so it takes the
              // drawing's current defaults.
              line.SetDatabaseDefaults(database);
              space.AppendEntity((Entity)line);
              transaction.AddNewlyCreatedDBObject((DBObject)line, true);
            }
          }
          transaction.Commit();
          try
          {
            // The id is read after Commit, through the same line object that the transaction
            // registered.
            WriteToLog(line.ObjectId.ToString());
            if (line.ObjectId.IsValid)
              WriteToLog("Yes, line created!");
          }
          catch (Teigha.Runtime.Exception ex)
          {
            WriteToLog("Error in TransactionObjectDifferentFunctionality_Test: " + ex.Message);
          }
        }
      }
    }

    /// <summary>
    /// Appends a line from (4,2,0) to (10,7,0) to model space and returns its id. The line is
    /// sqrt(36 + 25), about 7.81 units long. The block table is opened for read and only model
    /// space for write.
    /// </summary>
    private ObjectId CreateLine(Database db)
    {
      TransactionManager transactionManager = db.TransactionManager;
      using (Transaction transaction = transactionManager.StartTransaction())
      {
        using (BlockTable blockTable = transactionManager.GetObject(db.BlockTableId, OpenMode.ForRead, false) as BlockTable)
        {
          using (BlockTableRecord modelSpace = transactionManager.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false) as BlockTableRecord)
          {
            Point3d startPoint = new Point3d(4.0, 2.0, 0.0);
            Point3d endPoint = new Point3d(10.0, 7.0, 0.0);
            Line line = new Line(startPoint, endPoint);
            ObjectId objectId = modelSpace.AppendEntity((Entity) line);
            transactionManager.AddNewlyCreatedDBObject((DBObject) line, true);
            line.Dispose();
            // The transaction is committed before returning. The using blocks still dispose the
            // block table, model space and transaction on the way out.
            transaction.Commit();
            return objectId;
          }
        }
      }
    }
  }
}
