/*
 * Lets a document events wrapper be built from a by-value native layout struct: the value is
 * copied into newly allocated unmanaged memory, the wrapper claims that memory and registers
 * itself under its address, and its finalizer calls Release.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    internal unsafe partial class DIFRDocumentEventsInternal : global::FREngine.DIFRDocumentEvents, IDisposable
    {
        private static void* __CopyValue(DIFRDocumentEvents.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(DIFRDocumentEvents.__Internal));
            *(DIFRDocumentEvents.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe DIFRDocumentEventsInternal(DIFRDocumentEvents.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Runs after the chained pointer constructor has returned.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~DIFRDocumentEventsInternal()
        {
            Release();
        }
    }
}
