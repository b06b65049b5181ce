/*
 * Builds a page events wrapper from a by-value native layout struct by copying it into fresh
 * unmanaged memory that the wrapper then owns and registers under its address; the finalizer calls
 * Release.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    internal unsafe partial class DIFRPageEventsInternal : global::FREngine.DIFRPageEvents, IDisposable
    {
        private static void* __CopyValue(DIFRPageEvents.__Internal native)
        {
            // AllocHGlobal memory is not zeroed; the next line writes every byte of it.
            var ret = Marshal.AllocHGlobal(sizeof(DIFRPageEvents.__Internal));
            *(DIFRPageEvents.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe DIFRPageEventsInternal(DIFRPageEvents.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~DIFRPageEventsInternal()
        {
            Release();
        }
    }
}
