/*
 * Wraps a native OdDbMText entity: the constructor hands an unmanaged handle to Entity, and
 * GetImpObj casts that handle back to a typed pointer.
 */
namespace Teigha.DatabaseServices
{
    using Teigha.ComponentModel;
    using Teigha.Geometry;
    using Teigha.GraphicsInterface;
    using Teigha.Runtime;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeDescriptionProvider(typeof(TypeDescriptionProvider<MText>)), Wrapper("AcDbMText")]
    public class MText : Entity
    {
        internal unsafe OdDbMText* GetImpObj()
        {
            OdDbMText* pointer = (OdDbMText*) this.UnmanagedObject.ToPointer();
            // Keeps this wrapper reachable until the pointer is read, so a finalizer cannot
            // release the native object during the cast.
            GC.KeepAlive(this);
            return pointer;
        }

        /// <summary>
        /// The handle and autoDelete flag go unchanged to Entity; autoDelete is marshaled as a
        /// one-byte boolean.
        /// </summary>
        protected internal MText(IntPtr unmanagedObjPtr, [MarshalAs(UnmanagedType.U1)] bool autoDelete) : base(unmanagedObjPtr, autoDelete)
        {
        }
    }
}
