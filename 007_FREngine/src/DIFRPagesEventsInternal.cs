/*
 * Wraps a by-value pages events layout struct in a managed object: __CopyValue copies it into
 * unmanaged memory, the constructor hands that pointer to the pointer constructor, then marks it
 * owned and maps the address to this object.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    internal unsafe partial class DIFRPagesEventsInternal : global::FREngine.DIFRPagesEvents, IDisposable
    {
        private static void* __CopyValue(DIFRPagesEvents.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(DIFRPagesEvents.__Internal));
            *(DIFRPagesEvents.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe DIFRPagesEventsInternal(DIFRPagesEvents.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~DIFRPagesEventsInternal()
        {
            Release();
        }
    }
}
