using System.Collections.Generic;
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;
using IntelliCAD.Runtime;

namespace ZalnoNia
{
    /// <summary>
    /// The purpose of this helper class is to simplify composition of the requirements for the XRecord object and for selection filters.
    /// Firstly, I do not like if..else approach to the sequence of events. Secondly, I think it is more easy, intuitive, and flexible to pass different number of arguments.
    /// </summary>
    /// <example>
    /// Then you can use very similar code to add Xrecord or to use the same code to make filter
    /// <code>
    /// 
    /// TypedValueList requiredValues = new TypedValueList
    /// { 
    ///     { DxfCode.Start, RXClass.GetClass(typeof(BlockReference)).DxfName },
    ///     { DxfCode.BlockId, blkDef.ObjectId },
    ///     { 2, "BOM", },
    ///     { LispDataType.StringEx, ObjectId.Null.OldIdPtr},
    /// };
    /// 
    /// // Add Xrecord
    /// xRec.Data = requiredValues;
    /// 
    /// // Create selection filter
    /// var filter = (SelectionFilter)requiredValues;
    /// var fs = ed.SelectAll(filter);
    /// 
    /// </code>
    /// </example>
    public class TypedValueList : List<TypedValue>
    {
        /// <summary>
        /// With no arguments the list starts empty.
        /// </summary>
        public TypedValueList(params TypedValue[] args)
        { 
            AddRange(args);
        }
        /// <summary>
        /// These overloads let collection initialisers take pairs such as { 2, "BOM" } or {
        /// DxfCode.Start, name }, each cast to its integer type code.
        /// </summary>
        public void Add(int typecode, object value)
        {
            Add(new TypedValue(typecode, value));
        }
        public void Add(LispDataType type, object value)
        {
            Add(new TypedValue((int)type, value));
        }
        public void Add(DxfCode code, object value)
        {
            Add(new TypedValue((int)code, value));
        }

        /// <summary>
        /// Each conversion passes null through as null, so a null list gives a null filter or
        /// buffer rather than throwing.
        /// </summary>
        public static implicit operator SelectionFilter(TypedValueList src)
        {
            return src != null ? new SelectionFilter(src) : null;
        }
        public static implicit operator ResultBuffer(TypedValueList src)
        {
            return src != null ? new ResultBuffer(src) : null;
        }
        public static implicit operator TypedValue[](TypedValueList src)
        {
            return src != null ? src.ToArray() : null;
        }
        public static implicit operator TypedValueList(TypedValue[] src)
        {
            return src != null ? new TypedValueList(src) : null;
        }
        /// <summary>
        /// Going the other way copies the values out of the filter or buffer, so later edits to the
        /// list do not change the source.
        /// </summary>
        public static implicit operator TypedValueList(SelectionFilter src)
        {
            return src != null ? new TypedValueList(src.GetFilter()) : null;
        }
        public static implicit operator TypedValueList(ResultBuffer src)
        {
            return src != null ? new TypedValueList(src.AsArray()) : null;
        }
    }
}
