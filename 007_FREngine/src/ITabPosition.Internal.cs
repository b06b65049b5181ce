/*
 * Wraps a native tab stop of a paragraph and reads its position, its alignment, its leader type
 * and its engine. Each getter looks up a function at a fixed offset in the native function table
 * captured by the constructor, calls it with the object's address and an out location, and throws
 * when the HRESULT reports failure. The engine getter returns a wrapper, or null for a zero
 * pointer, while the other getters return values written straight into locals. Disposal releases
 * one native reference.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using FREngine;
namespace FREngine
{
    internal unsafe class ITabPositionInternal : global::FREngine.ITabPosition, IDisposable
    {
        /// <summary>
        /// Copies the struct bitwise into unmanaged memory of its exact size so the wrapper has a
        /// heap address of its own.
        /// </summary>
        private static unsafe void* __CopyValue(global::FREngine.ITabPosition.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.ITabPosition.__Internal));
            *(global::FREngine.ITabPosition.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Delegates to the pointer constructor with the heap copy, then marks it owned and enters
        /// the wrapper into the address map.
        /// </summary>
        internal ITabPositionInternal(global::FREngine.ITabPosition.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal ITabPositionInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Takes the object's first pointer-sized value as its function table, which every
            // getter later indexes.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __retVal = null;

            // The getters use consecutive 8-byte slots: 56 for the engine, then 64, 72 and 80.
            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 56);
            var ___retVal_IntPtr = new global::System.IntPtr();
            var ___retVal = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), new IntPtr(&___retVal_IntPtr));
            Marshal.ThrowExceptionForHR(___retVal);
            // Zero from the native side comes back as null.
            __retVal = ___retVal_IntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(___retVal_IntPtr);

            return __retVal;
        }

        public override int GetPosition()
        {
            var __ret = default(int);

            // The position is written by the native function into the local through its address.
            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 64);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))((__Instance + __PointerAdjustment), &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override global::FREngine.ParagraphTabAlignmentEnum GetAlignment()
        {
            var __ret = default(global::FREngine.ParagraphTabAlignmentEnum);

            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 72);
            // The native call stores the enum value into the local; no check limits it to the
            // defined members.
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_ParagraphTabAlignmentEnumPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ParagraphTabAlignmentEnumPtr)))((__Instance + __PointerAdjustment), &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override global::FREngine.TabLeaderTypeEnum GetTabLeaderType()
        {
            var __ret = default(global::FREngine.TabLeaderTypeEnum);

            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 80);
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_TabLeaderTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_TabLeaderTypeEnumPtr)))((__Instance + __PointerAdjustment), &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public virtual uint AddRef()
        {
            // Slots 1 and 2 hold the COM AddRef and Release functions, whose reference-count
            // results are returned without any HRESULT check.
            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 8);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))((__Instance));
            
            return __ret;
        }

        public virtual uint Release()
        {
            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 16);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))((__Instance));
            
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Keeps the finalizer from releasing the native reference a second time.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The wrapper's reference is dropped before the base class disposes.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ITabPositionInternal()
        {
            // A tab stop wrapper that is never disposed still releases its reference when it is
            // finalized.
            Dispose(disposing: false);
        }
    }
}
