/*
 * Shared support for the managed test runner. TestSetting records a test's name, index, comment
 * and class name. TestAux keeps static directory paths and flags that the constructors set and
 * other code reads later. When a log file is requested, it sends console output through
 * TestAUXWriter, which writes to the file and echoes to the original console. TestAux also loads
 * optional modules and provides an exception-throwing assert, so create a TestAux before reading
 * its directories and call Dispose to restore the console.
 */
using System;
using System.IO;
using Teigha.Runtime;
using Teigha.GraphicsSystem;

namespace TD_MgdTest
{
  public struct TestSetting
  {
    public string testName;
    public int testIndex;
    public string testClass;
    public string comment;

    /// <summary>
    /// Uses the default test class name; the two-argument overload also sets an empty comment.
    /// </summary>
    public TestSetting(string name, int ind, string com)
      
    {            
      testName = name;
      testIndex = ind;
      comment = com;
      testClass = "TD_MgdTest.Test";
    }   
    public TestSetting(string name, int ind)

    {
      testName = name;
      testIndex = ind;
      comment = "";
      testClass = "TD_MgdTest.Test";
    }

    public TestSetting(string name, int ind, string sClass , string com)

    {
      testName = name;
      testIndex = ind;
      comment = com;
      testClass = sClass;
    }
  }
  /// <summary>
  /// Only the four overridden WriteLine overloads echo to the console; Write and the other
  /// inherited overloads go to the file alone.
  /// </summary>
  class TestAUXWriter : StreamWriter
  {
    TextWriter defaultConsoleOut;
    public TestAUXWriter(Stream stream, TextWriter DefaultConsoleOut) : base(stream) 
    {
      defaultConsoleOut = DefaultConsoleOut;
    }
    /// <summary>
    /// Console.Out is switched back to the saved writer before echoing; otherwise Console.WriteLine
    /// would land in this method again and recurse forever. Console.Out is then pointed back at
    /// this writer.
    /// </summary>
    public override void WriteLine(string value)
    {
      base.WriteLine(value);
      Console.SetOut(defaultConsoleOut);
      Console.WriteLine(value);
      Console.SetOut(this);
    }

    public override void WriteLine(string format, params object[] arg)
    {
      base.WriteLine(format, arg);
      Console.SetOut(defaultConsoleOut);
      // Formats the text first so the single-string console overload is used.
      Console.WriteLine(string.Format(format, arg));
      Console.SetOut(this);
    }

    public override void WriteLine(string format, object arg0, object arg1, object arg2)
    {
      base.WriteLine(format, arg0, arg1, arg2);
      Console.SetOut(defaultConsoleOut);
      Console.WriteLine(format, arg0, arg1, arg2);
      Console.SetOut(this);
    }

    public override void WriteLine(string format, object arg0, object arg1)
    {
      base.WriteLine(format, arg0, arg1);
      Console.SetOut(defaultConsoleOut);
      Console.WriteLine(format, arg0, arg1);
      Console.SetOut(this);
    }

    /// <summary>
    /// Hides StreamWriter.Dispose rather than overriding it, so it runs only through a
    /// TestAUXWriter-typed reference, as in ResetLogs. It restores the console before the stream
    /// closes, so later console writes do not reach a closed writer.
    /// </summary>
    public new void Dispose()
    {
      Console.SetOut(defaultConsoleOut);
      base.Dispose();
    }
  }
  class TestAux
  {
    static bool isSpaModelerLoaded = true;
    static string testFilesDirectory;
    static bool ifToDeleteGeneratedFiles = true;
    static string singleTestFileDirectory = "";
    static string outputDirectory = "";
    FileStream logFileStream;
    TestAUXWriter testAUXWriter;

    /// <summary>
    /// Sets static state, so each new instance replaces the root directory for every test.
    /// </summary>
    public TestAux(string path)
    {
      testFilesDirectory = path + @"\";
    }

    public TestAux(string path, string outputPath, string logFile)
    {
      testFilesDirectory = path + @"\";
      // An explicit output directory turns off deletion of generated files so results stay there.
      if (outputPath.Length > 0)
      {
        outputDirectory = outputPath + @"\";
        ifToDeleteGeneratedFiles= false;
      }
      if( logFile.Length > 0)
      {
        SetupLogs(outputPath, logFile);
      }
    }
    void SetupLogs(string outputPath, string logFile)
    {
      // FileMode.Create truncates an existing log. An empty outputPath leaves the path relative to
      // the working directory.
      logFileStream = new FileStream(Path.Combine(outputPath, logFile), FileMode.Create);
      testAUXWriter = new TestAUXWriter(logFileStream, Console.Out);
      Console.SetOut(testAUXWriter);
    }
    void ResetLogs()
    {
      testAUXWriter.Dispose();
    }
    public void Dispose()
    {
      // Logging exists only if a log file name was given, so Dispose does nothing otherwise.
      if(logFileStream != null)
      {
        ResetLogs();
      }
    }

    static internal void SetCurrentTestDir(int iIndex)
    {
      // The root already ends with a backslash, so a root of "Files\" and index 5 gives "Files\5".
      singleTestFileDirectory = testFilesDirectory + iIndex.ToString();
    }

    static internal void ClearCurrentTestDir()
    {
      singleTestFileDirectory = "";
    }
    static internal string GetCurrentTestDir()
    {
      return singleTestFileDirectory;
    }

    static public bool isSpaModeler
    {
      get { return isSpaModelerLoaded; }
      set { isSpaModelerLoaded = value; }
    }

    /// <summary>
    /// Only reports the stored flag, which starts true; it checks nothing about the modeler itself.
    /// </summary>
    public static bool CheckSpaModeler()
    {
      return isSpaModeler;
    }
    public static GsModule LoadDirectX()
    {
      // A failed load yields null, and casting null is allowed, so callers must check the returned
      // module.
      var module = (GsModule)SystemObjects.DynamicLinker.LoadModule("WinDirectX.txv", false, true);
      if (module == null)
      {
        Console.WriteLine("DirectX couldn't be loaded\n");
        Console.WriteLine("Usually to load DirectX needed its repository and system variable pointing to path with this repository.\nE.g. repo: https://svn.devhost.example/svn/internal/trunk/ThirdPartyProtected/DirectX/current\nsystem variable name: DXSDK_DIR\nsystem variable value: E:\\Projects\\DirectX\\DirectX_Current\\dxsdk\nIn generator DirectX belongs to Kernel -> Kernel Core. In project tree Kernel -> Extensions -> WinDirectX.\nQUALENIX Kernel submodule should be updated.\nSee https://wiki.devhost.example/index.php/DirectX_SDK for details.\n");
        return module;
      }
      Console.WriteLine("DirectX has been loaded");
      return module;
    }
    public static Module LoadDgnUnderlay()
    {
      var module = SystemObjects.DynamicLinker.LoadModule("TD_DgnUnderlay", false, true);
      if(module == null)
      {
        Console.WriteLine("DgnUnderlay couldn't be loaded\n");
        Console.WriteLine("Usually to load DgnUnderlay needed next settings in project generator:\n - DGN -> DGN Core\n - DgnDwg -> DgnDwg Core\n - DgnDwg -> DgnUnderlay\nand should be updated QUALENIX DGN and DgnDwg submodules.\n");
        return module;
      }
      Console.WriteLine("DgnUnderlay has been loaded");
      return module;
    }
    public static Module LoadGeoData()
    {
      // Passes false as the last LoadModule argument, unlike the other two loaders.
      var module = SystemObjects.DynamicLinker.LoadModule("OdGeoData", false, false);
      if (module == null)
      {
        Console.WriteLine("GeoData couldn't be loaded\n");
        Console.WriteLine("Usually to load GeoData needed to setup system variable with path to maps folder:\n system variable name: MENTOR_DICTIONARY_PATH\n system variable value: E:\\Projects\\QUALENIX\\ThirdParty\\csmap\\Dictionaries\nFiles from the folder can be copied to another folder, like CSDicts anywhere on disk;\nanother env var CS_MAP_DIR can be used.\nIn project tree OdGeoData is in Drawing -> Extensions; Drawing submodule should be updated.\nSee https://docs.devhost.example/share/page/context/shared/document-details?nodeRef=workspace://SpacesStore/3405f751-404e-4659-910e-c8c00ab8b427 for details.\n");
        return module;
      }
      Console.WriteLine("GeoData has been loaded");
      return module;
    }

    static public bool isDeleteSaveFiles
    {
      get { return ifToDeleteGeneratedFiles; }
      set { ifToDeleteGeneratedFiles = value; }
    }
    
    internal static string RootDirectory
    {
      get
      {
        return testFilesDirectory;
      }
    }
    internal static string OutputDirectory
    {
      get
      {
        return outputDirectory;
      }
    }

    internal static void Assert(bool b)
    {
      // Fails with empty detail strings in the message.
      Assert(b, "", "");
    }
    internal static void Assert(bool b, string str1, string str2)
    {
      if (!b)
      {
        // Throws a plain System.Exception, so a failed check stops the current test unless a
        // caller catches it.
        throw new System.Exception(string.Format("Assert - false {0}   {1}",str1, str2));
      }
    }
  }
}
