using System.Runtime.InteropServices;

namespace SnagitCommonDotNet.Utilities
{
    /// <summary>
    /// The Windows shell's coclass behind <see cref="IApplicationAssociationRegistrationUI"/>.
    /// </summary>
    [ComImport]
    [Guid("1968106d-f3b5-44cf-890e-116fcb9ecef1")]
    public class ApplicationAssociationRegistrationUI
    {
    }
}
