/*
 * COM interop view of the IUnknown-based Windows IApplicationAssociationRegistrationUI interface,
 * bound by its Guid.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SnagitCommonDotNet.Utilities
{
    [Guid("1f76a169-f994-40ac-8fc8-0959e8874710")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IApplicationAssociationRegistrationUI
    {
        /// <summary>
        /// PreserveSig returns the HRESULT as an int instead of throwing, so failure shows only in
        /// the returned value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int LaunchAdvancedAssociationUI([MarshalAs(UnmanagedType.LPWStr)] string pszAppRegName);
    }
}
