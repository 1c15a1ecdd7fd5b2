using System.IO;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace TD_MgdTest
{
  /// <summary>
  /// Class realizes test cases of the Teigha API
  /// </summary>
  partial class Test : TestCore
  {
    
    /// <summary>
    /// Return path to file in current folder.
    /// Returns file in current folder with the same name as the fileName.
    /// </summary>
    /// <param name="fileName">Name of the file to get in current folder.</param>
    /// <returns>Path to the file in current folder.</returns>
    string inCurrentFolder(string fileName)
    {
      // Only the file-name part of the argument is kept. "C:\\a\\b.dwg" becomes "<current
      // dir>\\b.dwg".
      return Directory.GetCurrentDirectory() + "\\" + Path.GetFileName(fileName);

    }
  }
}
