/*
 * Reads the elmeto_new bitmap from the assembly's WindowsApp1.Resources set. The ResourceManager
 * is created once, on first access, and reused after that.
 */
using System.Drawing;
using System.Resources;

namespace WindowsApp1.My.Resources
{
    /// <summary>The project's resources (Resources.resx), read by name.</summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager => resourceMan ??= new ResourceManager("WindowsApp1.Resources", typeof(Resources).Assembly);

        internal static Bitmap elmeto_new => (Bitmap)ResourceManager.GetObject("elmeto_new");
    }
}
