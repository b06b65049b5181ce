/*
 * Converts strings between managed and native form for interop calls. The format is picked at run
 * time from the operating system: a BSTR on Windows, a zero-terminated UTF-32 buffer elsewhere.
 * The runtime gets the single shared instance through GetInstance. It calls MarshalManagedToNative
 * for outgoing strings, MarshalNativeToManaged for incoming ones, and CleanUpNativeData to free
 * what was allocated, so allocation and release must stay on the same per-platform branch.
 */
namespace CustomMarshalling
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;

    public class StringMarshaler : ICustomMarshaler
    {
        /// <summary>
        /// Little-endian UTF-32 with no byte-order mark; invalid input is replaced rather than
        /// thrown on, so a lone surrogate becomes a replacement character.
        /// </summary>
        private readonly UTF32Encoding _utf32Encoder = new UTF32Encoding(false, false, false);
        private static readonly ICustomMarshaler MarshalerInstance = new StringMarshaler();

        /// <summary>
        /// Every cookie yields the same shared instance, which keeps no per-call state.
        /// </summary>
        public static ICustomMarshaler GetInstance(string cookie)
        {
            return MarshalerInstance;
        }

        public unsafe object MarshalNativeToManaged(IntPtr pNativeData)
        {
            string dotNetString = null;
            if (pNativeData == IntPtr.Zero)
            {
                return null;
            }
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                dotNetString = Marshal.PtrToStringBSTR(pNativeData);
            }
            else
            {
                Span<uint> unmanagedUtf32String = new Span<uint>((void*)pNativeData, int.MaxValue);
                // Counts 32-bit units up to the first zero; for native units 'a', 'b', 0 the
                // length is 2 and GetString reads 8 bytes.
                int length = unmanagedUtf32String.IndexOf(0u);

                try
                {
                    dotNetString = _utf32Encoder.GetString((byte*)pNativeData, length * 4);
                }
                catch (EncoderFallbackException ex)
                {
                    Console.WriteLine("Encoding Exception type {0}, Error {1}", ex.GetType().Name, ex.Message);
                }
            }

            return dotNetString;
        }

        public IntPtr MarshalManagedToNative(object managed)
        {
            if (managed == null)
                return IntPtr.Zero;

            string dotNetString = managed as string;
            if (dotNetString == null)
                throw new MarshalDirectiveException("UTF32StringMarshaler can only be used on String.");

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return Marshal.StringToBSTR(dotNetString);
            }
            else
            {
                //copy to unmanaged memory
                byte[] unmanagedString = _utf32Encoder.GetBytes(dotNetString);

                // Allocate a little more memory to cover the NUL character.
                IntPtr nativeData = Marshal.AllocCoTaskMem(unmanagedString.Length + 4);
                // Each code point takes 4 bytes, so "abc" gives 12 bytes copied into a 16-byte
                // block whose last 4 bytes become the terminator written below; CleanUpNativeData
                // releases the block.
                Marshal.Copy(unmanagedString, 0, nativeData, unmanagedString.Length);

                // Initialize unmanaged memory to 4 bytes NUL.
                Marshal.WriteByte(nativeData, unmanagedString.Length, 0x00);
                Marshal.WriteByte(nativeData, unmanagedString.Length + 1, 0x00);
                Marshal.WriteByte(nativeData, unmanagedString.Length + 2, 0x00);
                Marshal.WriteByte(nativeData, unmanagedString.Length + 3, 0x00);
                return nativeData;
            }
        }

        /// <summary>
        /// Uses the free call that matches the allocator on the same branch of
        /// MarshalManagedToNative: FreeBSTR for StringToBSTR, FreeCoTaskMem for AllocCoTaskMem.
        /// </summary>
        public void CleanUpNativeData(IntPtr pNativeData)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                Marshal.FreeBSTR(pNativeData);
            }
            else
            {
                Marshal.FreeCoTaskMem(pNativeData);
            }
        }

        // Releases managed resources, unused for this type.
        public void CleanUpManagedData(object managedObj)
        {
        }

        // The length in bytes of each element, unused for this type.
        public int GetNativeDataSize()
        {
            return -1;
        }
    }
}
