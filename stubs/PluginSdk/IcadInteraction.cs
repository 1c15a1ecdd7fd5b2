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

            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // A type built on what Mono lacks (a WPF window) can't load here; the others still do.
                types = ex.Types.Where(t => t != null).ToArray();
            }
            Type pluginType = types.FirstOrDefault(IsPlugin);
            return pluginType == null ? null : (IIcadPlugin)Activator.CreateInstance(pluginType);
        }

        /// <summary>Whether the type is a plug-in to create; a class whose fields name a type that can't load here (WPF under Mono) can't be one.</summary>
        static bool IsPlugin(Type t)
        {
            try
            {
                return typeof(IIcadPlugin).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null;
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }
    }
}
