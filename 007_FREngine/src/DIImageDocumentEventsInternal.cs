/*
 * Creates an image document events wrapper from a by-value layout struct, copying the value into
 * unmanaged memory whose address becomes the wrapper's instance and map key; ownership is set to
 * true, and the finalizer calls Release.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    internal unsafe partial class DIImageDocumentEventsInternal : global::FREngine.DIImageDocumentEvents, IDisposable
    {
        private static void* __CopyValue(DIImageDocumentEvents.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(DIImageDocumentEvents.__Internal));
            *(DIImageDocumentEvents.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe DIImageDocumentEventsInternal(DIImageDocumentEvents.__Internal native,
            bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Indexer assignment replaces any earlier entry for the same address.
            NativeToManagedMap[__Instance] = this;
        }

        ~DIImageDocumentEventsInternal()
        {
            Release();
        }
    }
}
