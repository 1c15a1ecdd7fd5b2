using System;
using System.IO;
using System.Reflection;
using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace TD_MgdCSTest
{
   /// <summary>
   /// The test program's services to the toolkit, made with the toolkit's Services. Its
   /// configuration folders lie beside the program: the plot styles in "PlotStyles".
   /// </summary>
   class HostAppServ : HostApplicationServices
   {
      static readonly AssemblyName toolkit = typeof(HostApplicationServices).Assembly.GetName();
      readonly Services services;

      public HostAppServ(Services services)
      {
         this.services = services;
      }

      public override string Product => toolkit.Name;

      public override string VersionString => toolkit.Version.ToString();

      /// <summary>The folder of a kind of configuration file; "PrinterStyleSheetDir" is the plot-style folder. Other kinds have none.</summary>
      public string FindConfigPath(string configType)
      {
         if (configType == "PrinterStyleSheetDir")
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlotStyles");
         return "";
      }
   }
}
