/*
 * Creates four Light entities in the current space of a fresh database and asserts that each
 * written property reads back unchanged. The first light gets its name, direction, on and plot
 * state, and position, and later serves as the source for the third and fourth lights, which call
 * CopyFrom on it before setting their own values. The third light gets shadow and attenuation
 * settings through ShadowParameters and LightAttenuation objects that are filled and checked
 * before being assigned. The fourth gets photometric lamp settings plus extended-light shadow
 * parameters. Each light is appended and registered with the transaction before its properties are
 * set, and the transaction is committed before saving.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;
using Teigha.GraphicsInterface;

namespace TD_MgdTest
{
  partial class Test
  {
    void LightTest()
    {
      using (Database db = CreateDatabase(true, true)) // db without filling all entities
      {
        TransactionManager tm = db.TransactionManager;
        using (Transaction tr = tm.StartTransaction())
        {
          using (BlockTableRecord space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
          {
            // The light is appended and registered with the transaction first, and its properties
            // are assigned after that.
            using (Light light = new Light())
            {
              // get entity id
              ObjectId idLight = space.AppendEntity(light);
              tm.AddNewlyCreatedDBObject(light, true);

              light.Name = "Light";
              Assert("Light" == light.Name);

              // The direction (1,1,0) is not of unit length, and the assert compares it exactly,
              // so it holds only if the setter stores the vector as given.
              Vector3d dir = new Vector3d(1.0, 1.0, 0.0);
              light.Direction = dir;
              Assert(dir == light.Direction);

              light.IsOn = true;
              Assert(light.IsOn);

              light.IsPlottable = false;
              Assert(false == light.IsPlottable);

              Point3d point = new Point3d(2.0, 1.0, 0.0);
              light.Position = point;
              Assert(point == light.Position);

              // light2 shares the first light's position and adds a target 5 units above it in Z,
              // limit offsets of 1.5 and 3.1, and the ambient type.
              using (Light light2 = new Light())
              {
                // get entity id
                ObjectId idLight2 = space.AppendEntity(light2);
                tm.AddNewlyCreatedDBObject(light2, true);
                light2.Name = "Light2";


                light2.Position = point;

                Point3d target = new Point3d(2.0, 1.0, 5.0);
                light2.TargetLocation = target;
                Assert(target == light2.TargetLocation);

                light2.StartLimitOffset = 1.5;
                Assert(1.5 == light2.StartLimitOffset);

                light2.UseLimits = true;
                Assert(light2.UseLimits);

                light2.EndLimitOffset = 3.1;
                Assert(3.1 == light2.EndLimitOffset);

                light2.LightType = DrawableType.AmbientLight;
                Assert(DrawableType.AmbientLight == light2.LightType);
              }

              // The first light becomes a point light only after light2 is finished, so light3 and
              // light4 copy a point light.
              light.LightType = DrawableType.PointLight;

              light.ResultingColor();

              using (Light light3 = new Light())
              {
                ObjectId idLight3 = space.AppendEntity(light3);
                tm.AddNewlyCreatedDBObject(light3, true);

                // CopyFrom runs after light3 is already in the database and copies the first
                // light's settings. The Name is then overridden so the two lights differ.
                light3.CopyFrom(light);
                light3.Name = "Light3";

                light3.Intensity = 0.9;
                Assert(0.9 == light3.Intensity);

                // The parameters object is filled and checked on its own first: a map size of 64,
                // a softness of 4, shadows on, and shadow maps.
                ShadowParameters shadPar = new ShadowParameters();
                shadPar.ShadowMapSize = 64;
                Assert(64 == shadPar.ShadowMapSize);

                shadPar.ShadowMapSoftness = 4;
                Assert(4 == shadPar.ShadowMapSoftness);

                shadPar.ShadowsOn = true;
                Assert(shadPar.ShadowsOn);

                shadPar.ShadowType = ShadowType.ShadowMaps;
                Assert(ShadowType.ShadowMaps == shadPar.ShadowType);

                // Shadow is assigned first. ShadowType, MapSize and Softness are then written
                // directly on the light with values (AreaSampled, 1024, 5) that differ from those
                // in shadPar.
                light3.Shadow = shadPar;

                light3.ShadowType = ShadowType.AreaSampled;
                Assert(ShadowType.AreaSampled == light3.ShadowType);
                
                light3.MapSize = 1024;
                Assert(1024 == light3.MapSize);

                light3.Softness = 5;
                Assert(5 == light3.Softness);
                
                LightAttenuation attenuation = new LightAttenuation();
                attenuation.AttenuationType = AttenuationType.InverseSquare;
                Assert(AttenuationType.InverseSquare == attenuation.AttenuationType);

                attenuation.UseLimits = true;
                Assert(attenuation.UseLimits);

                // SetLimits sets the start and end together, and the two asserts read them back as
                // StartLimit 0.4 and EndLimit 1.3.
                attenuation.SetLimits(0.4,1.3);
                Assert(0.4 == attenuation.StartLimit);
                Assert(1.3 == attenuation.EndLimit);
                
                light3.Attenuation = attenuation;

                // The light's AttenuationType is set after the Attenuation assignment, with a
                // different type from the one stored in the attenuation object.
                light3.AttenuationType = AttenuationType.InverseLinear;

                // The asserts show the argument order: the first argument is the hotspot (0.3) and
                // the second is the falloff (0.4).
                light3.SetHotspotAndFalloff(0.3, 0.4);
                Assert(0.4 == light3.FalloffAngle);
                Assert(0.3 == light3.HotspotAngle);

                Color col = Color.FromRgb(0, 255, 0);
                light3.LightColor = col;
                Assert(col == light3.LightColor);

              }

              using (Light light4 = new Light())
              {
                ObjectId idLight4 = space.AppendEntity(light4);
                tm.AddNewlyCreatedDBObject(light4, true);

                // light4 also copies the first light, so it starts as a point light before
                // HasTarget and the lamp settings are applied.
                light4.CopyFrom(light);
                light4.Name = "Light4";

                light4.HasTarget = true;
                Assert(light4.HasTarget);

                // A colour temperature of 1200 is set here, and the lamp colour type is switched
                // to Kelvin a few steps below.
                light4.LampColorTemp = 1200.0;
                Assert(1200.0 == light4.LampColorTemp);

                light4.IlluminanceDistance = 7.0;
                Assert(7.0 == light4.IlluminanceDistance);

                light4.LampColorPreset = LampColorPreset.Halogen;
                Assert(LampColorPreset.Halogen == light4.LampColorPreset);
                
                light4.LampColorType = LampColorType.Kelvin;
                Assert(LampColorType.Kelvin == light4.LampColorType);

                light4.PhysicalIntensityMethod = PhysicalIntensityMethod.Illuminance;
                Assert(PhysicalIntensityMethod.Illuminance == light4.PhysicalIntensityMethod);

                // LampColorRGB is read after the lamp settings, and its value is not checked.
                Color col = light4.LampColorRGB;

                Vector3d rot = new Vector3d(1.0, 1.0, 0.0);
                light4.WebRotation = rot;
                Assert(rot == light4.WebRotation);

                light4.PhysicalIntensity = 2.0;
                Assert(2.0 == light4.PhysicalIntensity);

                light4.GlyphDisplayType = GlyphDisplayType.Auto;
                Assert(GlyphDisplayType.Auto == light4.GlyphDisplayType);

                // The extended-light fields are checked on the parameters object: width 10, length
                // 3, radius 4, four samples, the shape hidden, and a cylinder shape. They are then
                // applied through Shadow before the using block disposes the object.
                using (ShadowParameters shadParExt = new ShadowParameters())
                {
                  shadParExt.ExtendedLightWidth = 10.0;
                  Assert(10.0 == shadParExt.ExtendedLightWidth);

                  shadParExt.ExtendedLightLength = 3.0;
                  Assert(3.0 == shadParExt.ExtendedLightLength);

                  shadParExt.ExtendedLightRadius = 4.0;
                  Assert(4.0 == shadParExt.ExtendedLightRadius);

                  shadParExt.ShadowSamples = 4;
                  Assert(4 == shadParExt.ShadowSamples);

                  shadParExt.ShapeVisibility = false;
                  Assert(false == shadParExt.ShapeVisibility);

                  shadParExt.ExtendedLightShape = ExtendedLightShape.Cylinder;
                  Assert(ExtendedLightShape.Cylinder == shadParExt.ExtendedLightShape);

                  light4.Shadow = shadParExt;
                }

              }
            }
          }
          // The commit comes before SaveAs so the four lights are written to the file.
          tr.Commit();
          SaveAs(db, "LightTest_");
        }
      }
    }
  }
}
