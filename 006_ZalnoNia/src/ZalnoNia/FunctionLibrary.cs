/*
 * Static helpers for commands. One checks the vendor and major version against system variables.
 * One finds the parametric midpoint of a curve. One parses a hexadecimal handle string into a
 * Handle.
 */
using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using IntelliCAD.ApplicationServices;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace ZalnoNia
{
    public static partial class FunctionLibrary
    {
        private const double pi = Math.PI;
        public static bool IsValidVersion(string version)
        {
            //Check Application Version
            var name = (string) Application.GetSystemVariable("_VENDORNAME");
            var appVersion = (string) Application.GetSystemVariable("IcadVer");
            // Only the first two characters of IcadVer are compared, so "10.1" passes a check for
            // "10". A mismatch on vendor or version shows an alert dialog and a command-line
            // message, then returns false.
            if (name != "Cad Manufacturing Solutions" || appVersion.Substring(0, 2) != version)
            {
                Application.ShowAlertDialog("Sorry, this command works ONLY with CMS IntelliCAD " + version +
                                             " version.");
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\nSorry, this command works ONLY with CMS IntelliCAD " +
                                             version + " version.");
                return false;
            }
            return true;
        }

        public static Point3d MidPoint(Curve cur)
        {
            double startParam = cur.StartParam;//начальная точка
            double endParam = cur.EndParam;//конечная точка
            // The midpoint is taken by parameter, not by length. For a line this is the geometric
            // middle, but on a curve with uneven parametrisation it need not lie halfway along the
            // length.
            double midParam = (endParam + startParam)*0.5;//срединная точка
            return cur.GetPointAtParameter(midParam);
        }
        public static Handle StringToHandle(string strHandle)
        {
            Handle handle = new Handle();
            try
            {
                // The text is parsed as base 16, so "1A" gives 26. Text that is not hexadecimal is
                // caught, and the default Handle is returned.
                long value = Convert.ToInt64(strHandle, 16);
                handle = new Handle(value);
            }
            catch (FormatException)
            {
            }
            return handle;
        }
    }
}
