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
    
  }
}
