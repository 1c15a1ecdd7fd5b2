using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    public class DotNetPluginStarterTests
    {
        [Fact]
        public void WrongArgumentCountExitsWithCode1AndUsage()
        {
            var r = Run.Exe("DotNetPluginStarter.exe", null, "plugin.dll");
            Assert.Equal(1, r.Code);
            Assert.Contains("This application should be started with two parameters: [plugin file name] [ID of IntelliCAD process]", r.Out);
        }

        [Fact]
        public void FileWithNoPluginExitsWithCode2()
        {
            // An assembly that implements no IIcadPlugin (and has types Mono can't load), with a running process as the host.
            string id = Process.GetCurrentProcess().Id.ToString();
            var r = Run.Exe("DotNetPluginStarter.exe", null, Path.Combine(Run.Bin, "Example_Net_API.dll"), id);
            Assert.Equal(2, r.Code);
            Assert.Contains("Can not instantiate plugin", r.Out);
        }
    }
}
