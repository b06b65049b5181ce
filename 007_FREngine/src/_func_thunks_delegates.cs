/*
 * Declares the thiscall delegate shapes that IText's hooks are converted into function pointers
 * through. Every shape returns a 4-byte int and takes the native instance pointer first, and the
 * name lists the return type followed by the parameter types.
 */
namespace FREngine
{
    namespace Delegates
    {



        /// <summary>
        /// The shape takes only the instance pointer. It is used for append-empty-paragraph, both
        /// remove-all slots and the collection's delete-all.
        /// </summary>
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.ThisCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        internal unsafe delegate int Func_int_IntPtr(global::System.IntPtr __instance);


        /// <summary>
        /// The range shape adds an out pointer after the four span bounds.
        /// </summary>
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.ThisCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        internal unsafe delegate int Func_int_IntPtr_int_int_int_int_IntPtr(global::System.IntPtr __instance, int FromParagraph, 
            int FromPos, int ToParagraph, int ToPos, 
            [System.Runtime.InteropServices.OutAttribute()] global::System.IntPtr @Result);
    }
}
