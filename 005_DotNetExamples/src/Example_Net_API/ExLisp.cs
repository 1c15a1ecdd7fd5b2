/*
 * Registers functions that LISP can call, showing how each .NET return type reaches LISP: a result
 * buffer, a single typed value, 2D and 3D points, a double, no value, an entity ObjectId, a
 * selection set, and a list built with dotted-pair markers. The fixed-value functions echo their
 * incoming argument buffer to the command line through PrintOut and return constants. The ObjectId
 * and selection-set functions ignore their arguments and prompt the user instead.
 */
using System;
using Teigha.Runtime;
using IntelliCAD.ApplicationServices;
using IntelliCAD.EditorInput;
using Teigha.Geometry;
using Teigha.DatabaseServices;

namespace Example_Net_API
{
    public static class ExLisp
    {

        /// <summary>
        /// Returns two typed values: group code 70 holding a 16-bit integer and group code 1
        /// holding a string.
        /// </summary>
        [LispFunction("LispBuffer")]
        public static ResultBuffer LispBuffer(ResultBuffer objLispArguments)
        {
            PrintOut(objLispArguments);

            return new ResultBuffer(
            new TypedValue(70, Convert.ToInt16(32)),
            new TypedValue(1, "Test Text"));
        }

        /// <summary>
        /// Returns a single typed value instead of a buffer, built like the first entry of
        /// LispBuffer.
        /// </summary>
        [LispFunction("LispType")]
        public static TypedValue LispType(ResultBuffer objLispArguments)
        {
            PrintOut(objLispArguments);

            return new TypedValue(70, Convert.ToInt16(32));
        }

        [LispFunction("LispPoint2d")]
        public static Point2d LispPoint2d(ResultBuffer objLispArguments)
        {
            PrintOut(objLispArguments);

            return new Point2d(2, 4);
        }

        [LispFunction("LispPoint3d")]
        public static Point3d LispPoint3d(ResultBuffer objLispArguments)
        {
            PrintOut(objLispArguments);

            return new Point3d(1, 2, 3);
        }

        [LispFunction("LispDouble")]
        public static double LispDouble(ResultBuffer objLispArguments)
        {
            PrintOut(objLispArguments);

            return 3.1415;
        }

        [LispFunction("LispNone")]
        public static void LispNone(ResultBuffer objLispArguments)
        {
            PrintOut(objLispArguments);
        }

        /// <summary>
        /// Returns ObjectId.Null when the pick does not end with OK.
        /// </summary>
        [LispFunction("LispObjectid")]
        public static ObjectId LispObjectid(ResultBuffer objLispArguments)
        {
            Document objActiveDocument = Core.Application.DocumentManager.MdiActiveDocument;

            Editor objEditor = objActiveDocument.Editor;

            PromptEntityResult objPromptEntityResult = objEditor.GetEntity("\nSelect");

            if (objPromptEntityResult.Status == PromptStatus.OK)
            {
                return objPromptEntityResult.ObjectId;
            }
            return ObjectId.Null;
        }


        /// <summary>
        /// Returns null when the selection does not end with OK.
        /// </summary>
        [LispFunction("LispSelectionSet")]
        public static SelectionSet LispSelectionSet(ResultBuffer objLispArguments)
        {
            Document objActiveDocument = Core.Application.DocumentManager.MdiActiveDocument;

            Editor objEditor = objActiveDocument.Editor;

            PromptSelectionResult objPromptSelectionResult = objEditor.GetSelection();
              

            if (objPromptSelectionResult.Status == PromptStatus.OK)
            {
                return objPromptSelectionResult.Value;
            }
            else
            {
                return null;
            }
        }
        private static void PrintOut(ResultBuffer objLispArguments)
        {
            // The null check stops a missing argument buffer from causing an error.
            if (objLispArguments != null)
            {
                Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n{0}", objLispArguments.ToString());
            }
        }

        /// <summary>
        /// Appends markers and values in order: each DottedPair marker follows the two Text values
        /// it joins, ListBegin markers open the groups, and one ListEnd closes the buffer.
        /// </summary>
        [LispFunction("LispDottedPair")]
        public static ResultBuffer LispDottedPair(ResultBuffer rbArgs)
        {
            ResultBuffer rb = new ResultBuffer();
            rb.Add(new TypedValue((int)LispDataType.ListBegin));

            rb.Add(new TypedValue((int)LispDataType.Text, "database"));
            rb.Add(new TypedValue((int)LispDataType.Text, "mydbvalue"));

            rb.Add(new TypedValue((int)LispDataType.DottedPair));

            rb.Add(new TypedValue((int)LispDataType.ListBegin));

            rb.Add(new TypedValue((int)LispDataType.Text, "CAD-Ver"));
            // This pair's second value is read from the ICADVER system variable each time the
            // function is called.
            rb.Add(new TypedValue((int)LispDataType.Text, Core.Application.GetSystemVariable("ICADVER")));

            rb.Add(new TypedValue((int)LispDataType.DottedPair));

            rb.Add(new TypedValue((int)LispDataType.ListBegin));

            rb.Add(new TypedValue((int)LispDataType.Text, "CAD-Test"));
            rb.Add(new TypedValue((int)LispDataType.Text, "Test"));
            rb.Add(new TypedValue((int)LispDataType.DottedPair));

            rb.Add(new TypedValue((int)LispDataType.ListEnd));
            return rb;
        }

    }
}
