// Stand-in for the host's plug-in SDK: loads a plug-in assembly and creates its plug-in.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace IntellicadDotNetSdk
{
    public static class IcadInteraction
    {
        /// <summary>Loads the assembly in the file and creates its IIcadPlugin implementation; null when it holds none or can't be loaded.</summary>
        public static IIcadPlugin InstantiatePlugin(string pluginFileName)
        {
            Assembly assembly;
            try
            {
                assembly = Assembly.LoadFrom(pluginFileName);
            }
            catch (Exception ex) when (ex is IOException || ex is BadImageFormatException || ex is ArgumentException)
            {
                return null;
            }

            Type pluginType = assembly.GetTypes().FirstOrDefault(t =>
                typeof(IIcadPlugin).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
            return pluginType == null ? null : (IIcadPlugin)Activator.CreateInstance(pluginType);
        }
    }
}
