/*
 * Console entry point that runs the managed test suite. It activates the runtime, installs
 * HostAppServ as the current host services and points DDPLOTSTYLEPATHS at the configured printer
 * style sheet folder. It then builds a TestAux from the path arguments and tries to load
 * SpaModeler before dispatching on the first argument. doTests builds a fixed array of TestCore
 * instances and either lists names, runs every class, runs a subset or runs one test by number or
 * name. The pass and fail counters, kept statically on TestCore, are printed at the end, and any
 * exception escaping this sequence becomes exit code 3.
 */
using System;

using Teigha;
using Teigha.Runtime;
using Teigha.DatabaseServices;
using TD_MgdTest;

namespace TD_MgdCSTest
{
   class Program
   {
      [STAThread]
      static void Main(string[] args)
      {
        try
        {
        // Activation runs before Services is constructed; a failure here, like any later failure
        // in the block, falls to the catch below and sets exit code 3.
        Teigha.Runtime.Services.odActivate("YOUR_APP_ID", "YOUR_ACTIVATION_KEY");
        using (Services services = new Services()) {
            // With no arguments nothing else is set up: only the usage text is printed and the
            // exit code stays at its default of 0.
            if (args.Length < 1) {
               printUsage();
               return;
            }

          // The host services are installed first because the config lookup on the next line reads
          // back through HostApplicationServices.Current, and the tests create databases later
          // under these services.
          HostApplicationServices.Current = new HostAppServ(services);
          string plotPaths = (HostApplicationServices.Current as HostAppServ).FindConfigPath("PrinterStyleSheetDir");

          Environment.SetEnvironmentVariable("DDPLOTSTYLEPATHS", plotPaths);

          // Returns null when only the selector argument was given; doTests then rejects any
          // non-keyword selector with the usage text instead of running a single test.
          TestAux testAux = createTestAux(ref args);
          // The load result is kept in a static flag on TestAux where tests can check it; a failed
          // load is only reported and does not stop the run.
          TestAux.isSpaModeler = loadSpaModeler();

          System.Console.WriteLine("***************************************** Start tests *****************************************");
          doTests(ref args, testAux);
          System.Console.WriteLine("***********************************************************************************************");
          // These static counters accumulate across every test class that ran, so with "all" they
          // total the whole collection.
          System.Console.WriteLine("Total tests executed: " + TestCore.testsExecuted);
          System.Console.WriteLine("Total tests passed:   " + TestCore.testsPassed);
          System.Console.WriteLine("Total tests failed:   " + TestCore.testsFailed);
          System.Console.WriteLine("*****************************************  End tests  *****************************************");

          if (testAux != null) testAux.Dispose();
        }//end using (Services services ...)
            }
            catch (System.Exception e) {
            // The inner message is printed before the outer one when there is an inner exception.
            if (e.InnerException != null) System.Console.WriteLine(e.InnerException.Message);
            System.Console.WriteLine(e.Message);
            System.Console.WriteLine("FAILED");
            System.Console.WriteLine("result = 3");
            Environment.ExitCode = 3;
         }
      }//end Main ()


      /// <summary>
      /// Shown both when no arguments are given and when a non-keyword selector arrives without a
      /// files folder.
      /// </summary>
      private static void printUsage() {
         System.Console.WriteLine("Not enough parameters to start tests.\n\nCommand line usages:\n");
         System.Console.WriteLine("1) TD_MgdCSTest <test_number> <path_to_files_folder> [output_path] [path_to_log_file] [test_file]");
         System.Console.WriteLine("2) TD_MgdCSTest <test_name> <path_to_files_folder> [output_path] [path_to_log_file] [test_file]");
         System.Console.WriteLine("3) TD_MgdCSTest all <path_to_files_folder>");
         System.Console.WriteLine("4) TD_MgdCSTest other_modules <path_to_files_folder>");
         System.Console.WriteLine("5) TD_MgdCSTest get_test_names");
         System.Console.WriteLine();
         System.Console.WriteLine("  <test_number>          - index of a given test in the tests collection;");
         System.Console.WriteLine("  <test_name>            - name of a given test in the tests collection;");
         System.Console.WriteLine("  <path_to_files_folder> - path to the folder with existing files for tests;");
         System.Console.WriteLine("  [output_path]          - path to a folder where to save generated result files;");
         System.Console.WriteLine("  [log_file]             - name of the log file for test logs; is placed in output_path folder;");
         System.Console.WriteLine("  [test_file]            - name of the file for test in the folder with tests (usually not necessary);");
         System.Console.WriteLine("  all                    - keyword telling to run all tests from the test collection one by one (not a safe way because tests can influence each other, e.g. by which modeler is loaded);");
         System.Console.WriteLine("  other_modules          - keyword telling to run tests which mostly belong to other modules and are located in TestBrep, TestExports, TestGeometry, TestHistory, TestModeler, TestRegression and TestSpline files (not a safe way because tests can influence each other, e.g. by which modeler is loaded);");
         System.Console.WriteLine("  get_test_names         - keyword telling to print all test names and related test classes from the tests collection.");
         System.Console.WriteLine();
            System.Console.WriteLine("Currently test files are stored in https://svn.example/svn/rts/trunk/DataFiles/tests/dotNetTests repository.");
            System.Console.WriteLine("Tests which do not require test files to run can be executed without test files folder. For this give them an empty <path_to_files_folder> argument.");
        }//end printUsage ()


    /// <summary>
    /// Maps positional arguments: args[1] is the input files folder, args[2] the output folder and
    /// args[3] the log file name, with absent ones becoming empty strings. For example, {"5", "in",
    /// "out"} gives folder "in", output "out" and log "".
    /// </summary>
    private static TestAux createTestAux(ref string[] args)
    {
         if (args.Length < 2) {
            return null;
         }

         string log_file = "";
         string out_path = "";
         if (args.Length > 2) out_path = args[2];
         if (args.Length > 3) log_file = args[3];

         TestAux testAux = new TestAux(args[1], out_path, log_file);

         return testAux;
      }        
      //end createTestAux ()


      private static bool loadSpaModeler()
      {
         // A null return from LoadApp is treated as the module failing to load.
         if (null == SystemObjects.DynamicLinker.LoadApp("SpaModeler", false, false))
         {
            System.Console.WriteLine("SpaModeler couldn't be loaded.\n" );
            System.Console.WriteLine("Usually to load SpaModeler needed:\n"
            + " - its repository or folder\n"
            + " - system variable pointing to path with this repository\n"
            + "   E.g. repo: https://svn.example/svn/internal/trunk/ThirdPartyProtected/Spatial/acisCurrent\n"
            + "   system variable name: SPATIAL_DIR\n"
            + "   system variable value: E:\\Projects\\Spatial\\Spatial_Current\\Spatial\n"
            + " - activation repo or folder, e.g. https://svn.example/svn/internal/trunk/ThirdPartyProtected/Spatial/SpaUnlock\n"
            + "   which should be put inside main Zentrix project folder to rebuild\n"
            + "   (next to Drawing, Kernel, NetClassic, exe folders should appear SpaUnlock folder with SpaUnlock.cpp inside)\n"
            + " - project generator settings, e.g. Zentrix -> Drawing -> Drawing SpaModeler\n"
            + "Zentrix Drawing submodule should be updated.\n"
            + "See https://wikidev.example/index.php/Spatial for details.\n");
            return false;
         }
         System.Console.WriteLine("SpaModeler has been loaded");
         return true;
      }//end loadSpaModeler ()


	   /// <summary>
	   /// The selector is upper-cased before comparison, so "all", "All" and "ALL" all match.
	   /// Keywords are checked before single-test lookup, so a test whose name equals a keyword
	   /// cannot be run on its own.
	   /// </summary>
	   private static void doTests(ref string[] args, TestAux testAux)
      {
         TestCore[] testClasses = initTestClasses();

         string msg = args[0];
         msg = msg.ToUpper();

	      if (msg == "GET_TEST_NAMES") {
            listTestNames (ref testClasses);
            return;
         }
         if (msg == "OTHER_MODULES") {
            doOtherModulesTests (ref testClasses);
            return;
         }
         if (msg == "ALL") {
            doAllTests (ref testClasses);
            return;
         }
         // Running a single test needs the TestAux built from at least a files folder argument;
         // without it the usage text is printed.
         if (testAux != null) {
            doSingleTestByNameOrNumber (ref testClasses, ref args);
            return;
         }
         printUsage();
      }//end doTests ()


      /// <summary>
      /// The order of this array is relied on by doOtherModulesTests, which picks classes by index.
      /// </summary>
      private static TestCore[] initTestClasses() {
         return new TestCore[] {
            new Test(),
            new TestBrep(),
            new TestModelers(),
	            new TestRegression(),
	            new TestExports(),
	            new TestGeometry(),
	            new TestHistory(),
	            new TestArchitecture(),
	            new TestSpline()
                    };
      }//initTestClasses ()


      /// <summary>
      /// Prints "testName : ClassName" for every registered test in array order, skipping entries
      /// whose name is null or empty.
      /// </summary>
      private static void listTestNames(ref TestCore[] testClasses) {
         foreach (TestCore iter in testClasses) {
            string testClassName = iter.GetType().Name;
            TestSetting[] testSettings = iter.TestsCollection();
            foreach (TestSetting settings in testSettings) {
               string testName = settings.testName;
               if (!String.IsNullOrEmpty(testName)) System.Console.WriteLine(testName + " : " + testClassName);
            }
         }
      }//end listTestNames ()


      /// <summary>
      /// Runs every class in array order in one process, so state left by one class, such as the
      /// loaded modeler, is visible to the next.
      /// </summary>
      static void doAllTests(ref TestCore[] testClasses)
      {
         foreach (TestCore iter in testClasses) {
            iter.DoIt();
         }
      }//end doAllTests ()


      static void doOtherModulesTests(ref TestCore[] testClasses) {

         // Indices follow initTestClasses: every class except index 0 (Test) and index 7
         // (TestArchitecture). Reordering that array silently changes this subset.
         TestCore[] otherModulesTests = { testClasses[1]/*TestBrep*/, testClasses[2]/*TestModelers*/, testClasses[3]/*TestRegression*/, testClasses[4]/*TestExports*/, testClasses[5]/*TestGeometry*/, testClasses[6]/*TestHistory*/, testClasses[8]/*TestSpline*/ };

         foreach (TestCore iter in otherModulesTests) {
            iter.DoIt();
         }
      }//end doOtherModulesTests ()


      static void doSingleTestByNameOrNumber(ref TestCore[] testClasses, ref string[] args)
      {//we do not suppose this is "all" or "other_modules", or "get_test_names";
        //simply do a single test by number or name
        string testFile = "";
         // An optional fifth argument names a specific file for the test.
         if (args.Length > 4) testFile = args[4];
         string testNameStr = args[0];
         foreach (TestCore item in testClasses) {
            int testNo;
            // A selector that parses as an integer is always treated as a test index. For example,
            // "3" calls DoIt(3, ...) on each class, while "Spline_Test" calls DoIt by name.
            bool isNumber = Int32.TryParse(testNameStr, out testNo);
            if (isNumber) {
               // The search stops at the first class whose DoIt reports true; classes later in the
               // array are not tried.
               if ( item.DoIt(testNo, testFile) )
                  break;
            }
            else if  ( item.DoIt(args[0], testFile) ) {
               break;
            }
         }
         // Whether any class found the test is read from the static TestCore.singleTestFound flag,
         // not from the loop's result.
         if (TestCore.singleTestFound == false) TestCore.WriteToLog("Could not find test with name " + args[0] + ". Maybe it is not in the list of registered tests in AllTestsRegistrations, or its name is not correct?");
      }//end doSingleTestByNameOrNumber ()
   }
}
