/*
 * Wraps a native MText object and its text fragments in managed classes; each class's GetImpObj
 * turns the inherited UnmanagedObject handle into a typed pointer to the native object.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Teigha.Geometry;
using Teigha.Runtime;




namespace Teigha.DatabaseServices
{
    using System;
    using Teigha.Geometry;                                             
                                
    [Wrapper("OdDbMTextFragment")]
    public sealed class MTextFragment : DisposableWrapper
    {
        internal unsafe OdDbMTextFragment* GetImpObj()
        {
            IntPtr thisPtr = UnmanagedObject;
            void* ptr = (void*)thisPtr;
            // Keeps this wrapper reachable until its handle has been read, so the garbage
            // collector cannot reclaim it partway through the call.
            GC.KeepAlive(this);
            return (OdDbMTextFragment*)ptr;
        }
        /// <summary>
        /// Always passes true as the second base argument, whereas MText forwards the caller's
        /// choice.
        /// </summary>
        internal MTextFragment(IntPtr buffer) : base(buffer, true)
        {
        }
    }

    [TypeDescriptionProvider(typeof(Teigha.ComponentModel.TypeDescriptionProvider<MText>))]
    [Wrapper("AcDbMText")]
    public class MText : Entity
    {
        internal unsafe OdDbMText* GetImpObj()
        {
            IntPtr thisPtr = UnmanagedObject;
            void* ptr = (void*)thisPtr;
            GC.KeepAlive(this);
            return (OdDbMText*)ptr;
        }


    
        protected internal MText(IntPtr unmanagedObjPtr, [MarshalAs(UnmanagedType.U1)] bool autoDelete) : base(unmanagedObjPtr, autoDelete)
        {
        }

    }
}
