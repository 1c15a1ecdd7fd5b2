/*
 * Loads the plug-in's bitmaps by name from the embedded resource set. The ResourceManager is
 * created on first access and reused, and each property casts what GetObject returns to Bitmap.
 */
using System.Drawing;
using System.Resources;

namespace Balloons_BOM.Properties
{
    /// <summary>The plug-in's resources (Resources.resx), read by name.</summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager => resourceMan ??= new ResourceManager("Balloons_BOM.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap balloon => (Bitmap)ResourceManager.GetObject("balloon");

        internal static Bitmap add_table => (Bitmap)ResourceManager.GetObject("add_table");
    }
}
