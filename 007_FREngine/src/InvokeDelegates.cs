/*
 * Declares stdcall delegate types for calling native COM methods through function pointers. Each
 * takes the object pointer first and returns an HRESULT-style int. Their parameters follow the
 * shapes of IDispatch's GetIDsOfNames, Invoke and GetTypeInfo.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace FREngine{
  internal static class InvokeDelegates{
    /// <summary>
    /// The names go across as an array of wide-string pointers, and the native side writes one
    /// DISPID per name into rgDispId, so it needs cNames slots.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate int Func_int_IntPtr_Guid_LPArray_int_int_LPArray(
        IntPtr __instance,
        ref Guid riid,
        [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] rgsNames,
        int cNames,
        int lcid,
        [MarshalAs(UnmanagedType.LPArray)] int[] rgDispId);

    /// <summary>
    /// Marked unsafe for the raw pArgErr pointer; pVarResult and pExcepInfo stay IntPtr so callers
    /// can pass zero or their own VARIANT and EXCEPINFO buffers.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal unsafe delegate int Func_int_IntPtr_int_Guid_uint_ushort_dispParams_IntPtr_IntPtr_UInt32Ptr(
        IntPtr __instance,
        int dispId,
        ref Guid riid,
        uint lcid,
        ushort wFlags,
        ref ComTypes.DISPPARAMS pDispParams,
        IntPtr pVarResult,
        IntPtr pExcepInfo,
        uint* pArgErr);

    /// <summary>
    /// U4 sends both ints as unsigned 32-bit values, and the returned interface pointer is wrapped
    /// as a managed ITypeInfo.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate int Func_int_IntPtr_int_int_typeInfo(
        IntPtr __instance,
        [MarshalAs(UnmanagedType.U4)] int iTInfo,
        [MarshalAs(UnmanagedType.U4)] int lcid,
        out ComTypes.ITypeInfo typeInfo);
  }
}
