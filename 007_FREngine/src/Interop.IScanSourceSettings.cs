/*
 * Lets managed callers read and change a native scanner-settings object by reading its function
 * table once, when the wrapper is built, and then calling entries in that table by fixed slot
 * number. Each setting is a getter and setter on adjacent slots, from rotation at 8 and 9 up to
 * skew correction at 42 and 43. Slot 7 returns the owning engine. Getters pass the native function
 * the address of a local variable and return what it wrote there, while setters pass the value
 * directly. Every status code goes through Marshal.ThrowExceptionForHR, so failures become
 * exceptions. Both Dispose and the finalizer end in the native Release at slot 2.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using Std = global::System;

    /// <summary>
    /// Implements the ScanSourceSettings members by calling through the native function table, and
    /// adds COM-style reference counting and disposal on top.
    /// </summary>
    internal unsafe class IScanSourceSettingsInternal : global::FREngine.ScanSourceSettings, IDisposable
    {
        /// <summary>
        /// Allocates an unmanaged block the exact size of the native struct with AllocHGlobal and
        /// copies the struct into it by value. It returns that block's address, so the pointer
        /// constructor can treat the copy like any other native instance. If allocation fails,
        /// OutOfMemoryException is thrown before anything is written.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IScanSourceSettings.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IScanSourceSettings.__Internal));
            *(global::FREngine.IScanSourceSettings.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Wraps a struct held by value. The copy made by __CopyValue becomes __Instance, so this
        /// constructor marks the wrapper as owning that memory. It then registers the wrapper in
        /// NativeToManagedMap under the copy's address, so a lookup by that pointer returns this
        /// object; any earlier entry for the same address is overwritten.
        /// </summary>
        internal IScanSourceSettingsInternal(global::FREngine.IScanSourceSettings.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Wraps an existing native pointer without copying it and does not set
        /// __ownsNativeInstance. The base constructor is given a null pointer, so this body fills
        /// in __Instance itself. skipVTables is accepted but never read here.
        /// </summary>
        internal IScanSourceSettingsInternal(void* native, bool skipVTables = false)
            : base((global::FREngine.IScanSourceSettings.__Internal*) null)
        {
            // With an adjustment of zero, every call passes the object's own address as the this
            // pointer.
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // Reads the first pointer-sized word of the native object, which is its function table
            // address, and keeps it in a one-element array. Every later call indexes into this
            // snapshot, so native must point to a live object; a null or stale pointer faults on
            // this dereference.
            __OriginalVTables = new void*[]{*(void**) (__Instance + 0)};
        }
        

        // FREngine::IEngine * GetApplication()
        public override unsafe global::FREngine.IEngine GetApplication()
        {
            // Slot 7 is the first entry this class calls. Under the standard COM layout, slots 0
            // to 2 hold QueryInterface, AddRef and Release, and slots 3 to 6 are never called
            // here.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (7));
            global::FREngine.IEngine __ret = null;
            // The delegate is rebuilt from the raw slot address on every call; nothing is cached
            // between calls.
            var __slotDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret was set to null just above, so this always starts the output slot at
            // IntPtr.Zero. If the native side writes nothing, the method returns null.
            var __retIntPtr = __ret == null ? global::System.IntPtr.Zero : (__ret.__Instance);
            // The native function receives the address of this stack local and writes the
            // interface pointer straight into __retIntPtr.
            var __retPtr = new IntPtr(&__retIntPtr);
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, __retPtr);
            // A negative status code throws here, before any wrapper is built. Non-negative codes,
            // including plain success, fall through.
            Marshal.ThrowExceptionForHR(__ret0);
            // A zero pointer maps to null; otherwise IEngine.__CreateInstance wraps the address.
            // For example, if the native side writes a non-zero engine pointer and returns 0, the
            // caller gets a live IEngine. If it returns a failure code, the method has already
            // thrown on the line above.
            __ret = __retIntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__retIntPtr)
            ;
            return __ret;
        }

        // FREngine::ScanRotationAngleEnum GetRotationAngle()
        public override unsafe global::FREngine.ScanRotationAngleEnum GetRotationAngle()
        {
            // Reads the rotation from slot 8. __ret starts at the enum's default value, but a
            // failed call throws before that default could be returned.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (8));
            global::FREngine.ScanRotationAngleEnum __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_ScanRotationAngleEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanRotationAngleEnumPtr));
            // Taking the address of __ret needs no fixed block because it is a stack local, which
            // the garbage collector never moves.
            var __ptrResult1 = &__ret;
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, __ptrResult1);
            // On success, the value the native side wrote is returned unchanged. It is not checked
            // against the enum's named members.
            Marshal.ThrowExceptionForHR(__ret0);

            return __ret;
        }

        // void PutRotationAngle(FREngine::ScanRotationAngleEnum Value)
        public override unsafe void PutRotationAngle(global::FREngine.ScanRotationAngleEnum Value)
        {
            // Slot 9 is the setter paired with the getter at slot 8. The enum is passed by value;
            // if the native side rejects a value, it reports a failure code, which becomes an
            // exception here.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (9));
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_ScanRotationAngleEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanRotationAngleEnum));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // int GetResolution()
        public override unsafe int GetResolution()
        {
            // Reads the resolution from slot 10. The integer reaches the caller exactly as the
            // native side wrote it, with no unit conversion.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (10));
            int __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __ptrResult1 = &__ret;
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, __ptrResult1);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        // void PutResolution(int Value)
        public override unsafe void PutResolution(int Value)
        {
            // Writes the resolution through slot 11. The value is not range-checked here, so
            // whether zero or a negative resolution is accepted is up to the native object's
            // status code.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (11));
            var __slotDelegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // FREngine::ScanPaperSizeEnum GetPaperSize()
        public override unsafe global::FREngine.ScanPaperSizeEnum GetPaperSize()
        {
            // Reads the paper size from slot 12 using the pointer pattern shared by all enum
            // getters.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (12));
            global::FREngine.ScanPaperSizeEnum __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_ScanPaperSizeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanPaperSizeEnumPtr));
            var __ptrResult1 = &__ret;
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, __ptrResult1);
            Marshal.ThrowExceptionForHR(__ret0);

            return __ret;
        }

        // void PutPaperSize(FREngine::ScanPaperSizeEnum Value)
        public override unsafe void PutPaperSize(global::FREngine.ScanPaperSizeEnum Value)
        {
            // Writes the paper size through slot 13. Changing the size does not touch the margin
            // values held by this wrapper, because it holds none: every read goes back to the
            // native object.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (13));
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_ScanPaperSizeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanPaperSizeEnum));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // int GetPaperLeft()
        public override unsafe int GetPaperLeft()
        {
            // The four margins are integer getter and setter pairs at slots 14 to 21, in left,
            // top, right, bottom order. All four getters use the same int-pointer delegate type,
            // so a wrong slot number would quietly read a different margin instead of failing.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (14));
            int __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __ptrResult1 = &__ret;
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, __ptrResult1);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        // void PutPaperLeft(int Value)
        public override unsafe void PutPaperLeft(int Value)
        {
            // Writes the left margin through slot 15. Nothing here checks that it stays below the
            // right margin; that ordering rule, if any, is left to the native side.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (15));
            var __slotDelegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // int GetPaperTop()
        public override unsafe int GetPaperTop()
        {
            // Reads the top margin from slot 16.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (16));
            int __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __ptrResult1 = &__ret;
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, __ptrResult1);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        // void PutPaperTop(int Value)
        public override unsafe void PutPaperTop(int Value)
        {
            // Writes the top margin through slot 17, forwarded unchanged.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (17));
            var __slotDelegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // int GetPaperRight()
        public override unsafe int GetPaperRight()
        {
            // Reads the right margin from slot 18.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (18));
            int __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __ptrResult1 = &__ret;
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, __ptrResult1);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        // void PutPaperRight(int Value)
        public override unsafe void PutPaperRight(int Value)
        {
            // Writes the right margin through slot 19, forwarded unchanged.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (19));
            var __slotDelegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // int GetPaperBottom()
        public override unsafe int GetPaperBottom()
        {
            // Reads the bottom margin from slot 20, the last of the margin getters.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (20));
            int __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __ptrResult1 = &__ret;
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, __ptrResult1);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        // void PutPaperBottom(int Value)
        public override unsafe void PutPaperBottom(int Value)
        {
            // Writes the bottom margin through slot 21, which ends the margin block before the
            // brightness entries begin at 22.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (21));
            var __slotDelegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // FREngine::ScanBrightnessControlEnum GetBrightnessControl()
        public override unsafe global::FREngine.ScanBrightnessControlEnum GetBrightnessControl()
        {
            // Reads the brightness control mode from slot 22. This is an enum, separate from the
            // integer brightness level at slot 24.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (22));
            global::FREngine.ScanBrightnessControlEnum __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_ScanBrightnessControlEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanBrightnessControlEnumPtr));
            var __ptrResult1 = &__ret;
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, __ptrResult1);
            Marshal.ThrowExceptionForHR(__ret0);

            return __ret;
        }

        // void PutBrightnessControl(FREngine::ScanBrightnessControlEnum Value)
        public override unsafe void PutBrightnessControl(global::FREngine.ScanBrightnessControlEnum Value)
        {
            // Writes the brightness control mode through slot 23.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (23));
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_ScanBrightnessControlEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanBrightnessControlEnum));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // int GetBrightness()
        public override unsafe int GetBrightness()
        {
            // Reads the brightness level from slot 24 as a plain integer. Its range is not checked
            // here.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (24));
            int __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __ptrResult1 = &__ret;
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, __ptrResult1);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        // void PutBrightness(int Value)
        public override unsafe void PutBrightness(int Value)
        {
            // Writes the brightness level through slot 25, forwarded unchanged.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (25));
            var __slotDelegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // FREngine::ScanColorModeEnum GetColorMode()
        public override unsafe global::FREngine.ScanColorModeEnum GetColorMode()
        {
            // Reads the colour mode from slot 26.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (26));
            global::FREngine.ScanColorModeEnum __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_ScanColorModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanColorModeEnumPtr));
            var __ptrResult1 = &__ret;
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, __ptrResult1);
            Marshal.ThrowExceptionForHR(__ret0);

            return __ret;
        }

        // void PutColorMode(FREngine::ScanColorModeEnum Value)
        public override unsafe void PutColorMode(global::FREngine.ScanColorModeEnum Value)
        {
            // Writes the colour mode through slot 27.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (27));
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_ScanColorModeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanColorModeEnum));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // FREngine::ScanPaperFeedModeEnum GetPaperFeedMode()
        public override unsafe global::FREngine.ScanPaperFeedModeEnum GetPaperFeedMode()
        {
            // Reads the paper feed mode from slot 28.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (28));
            global::FREngine.ScanPaperFeedModeEnum __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_ScanPaperFeedModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanPaperFeedModeEnumPtr));
            var __ptrResult1 = &__ret;
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, __ptrResult1);
            Marshal.ThrowExceptionForHR(__ret0);

            return __ret;
        }

        // void PutPaperFeedMode(FREngine::ScanPaperFeedModeEnum Value)
        public override unsafe void PutPaperFeedMode(global::FREngine.ScanPaperFeedModeEnum Value)
        {
            // Writes the paper feed mode through slot 29.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (29));
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_ScanPaperFeedModeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanPaperFeedModeEnum));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // FREngine::ScanPauseModeEnum GetPauseBetweenPagesMode()
        public override unsafe global::FREngine.ScanPauseModeEnum GetPauseBetweenPagesMode()
        {
            // Reads the between-pages pause mode from slot 30.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (30));
            global::FREngine.ScanPauseModeEnum __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_ScanPauseModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanPauseModeEnumPtr));
            var __ptrResult1 = &__ret;
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, __ptrResult1);
            Marshal.ThrowExceptionForHR(__ret0);

            return __ret;
        }

        // void PutPauseBetweenPagesMode(FREngine::ScanPauseModeEnum Value)
        public override unsafe void PutPauseBetweenPagesMode(global::FREngine.ScanPauseModeEnum Value)
        {
            // Writes the between-pages pause mode through slot 31.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (31));
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_ScanPauseModeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanPauseModeEnum));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // int GetDelay()
        public override unsafe int GetDelay()
        {
            // Reads the delay from slot 32 and returns it in whatever units the native side
            // reports.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (32));
            int __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __ptrResult1 = &__ret;
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, __ptrResult1);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        // void PutDelay(int Value)
        public override unsafe void PutDelay(int Value)
        {
            // Writes the delay through slot 33. Zero and negative values are passed on without any
            // check.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (33));
            var __slotDelegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // bool GetDuplexMode()
        public override unsafe bool GetDuplexMode()
        {
            // Reads the duplex flag from slot 34. The boolean getters differ from the others: they
            // pass __ret by reference rather than through an address-of pointer.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (34));
            bool __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            // Passing by ref leaves the bool's native width and encoding to how the
            // Func_int_IntPtr_boolPtr delegate is marshalled.
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);

            return __ret;
        }

        // void PutDuplexMode(bool Value)
        public override unsafe void PutDuplexMode(bool Value)
        {
            // Writes the duplex flag through slot 35. How the bool is encoded for the native side
            // is decided by the delegate's marshalling.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (35));
            var __slotDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // FREngine::ScanCompressionTypeEnum GetCompressionType()
        public override unsafe global::FREngine.ScanCompressionTypeEnum GetCompressionType()
        {
            // Reads the compression type from slot 36.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (36));
            global::FREngine.ScanCompressionTypeEnum __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_ScanCompressionTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanCompressionTypeEnumPtr));
            var __ptrResult1 = &__ret;
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, __ptrResult1);
            Marshal.ThrowExceptionForHR(__ret0);

            return __ret;
        }

        // void PutCompressionType(FREngine::ScanCompressionTypeEnum Value)
        public override unsafe void PutCompressionType(global::FREngine.ScanCompressionTypeEnum Value)
        {
            // Writes the compression type through slot 37.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (37));
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_ScanCompressionTypeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanCompressionTypeEnum));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // bool GetMultipleImagesEnabled()
        public override unsafe bool GetMultipleImagesEnabled()
        {
            // Reads the multiple-images flag from slot 38, using the same by-ref bool pattern.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (38));
            bool __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);

            return __ret;
        }

        // void PutMultipleImagesEnabled(bool Value)
        public override unsafe void PutMultipleImagesEnabled(bool Value)
        {
            // Writes the multiple-images flag through slot 39.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (39));
            var __slotDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // bool GetDiscardBlankPages()
        public override unsafe bool GetDiscardBlankPages()
        {
            // Reads the discard-blank-pages flag from slot 40.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (40));
            bool __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);

            return __ret;
        }

        // void PutDiscardBlankPages(bool Value)
        public override unsafe void PutDiscardBlankPages(bool Value)
        {
            // Writes the discard-blank-pages flag through slot 41.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (41));
            var __slotDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        // bool GetCorrectSkew()
        public override unsafe bool GetCorrectSkew()
        {
            // Reads the skew-correction flag from slot 42, the last getter in the table.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (42));
            bool __ret = default;
            var __slotDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);

            return __ret;
        }

        // void PutCorrectSkew(bool Value)
        public override unsafe void PutCorrectSkew(bool Value)
        {
            // Writes the skew-correction flag through slot 43, the highest slot this class calls.
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (43));
            var __slotDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret0 = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        /// <summary>
        /// Calls slot 1 with __Instance and no pointer adjustment, which is the same address here
        /// because the adjustment is zero. The result is the new reference count rather than a
        /// status code, so it is returned without passing through ThrowExceptionForHR.
        /// </summary>
        public virtual unsafe uint AddRef()
        {
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (1));
            var __slotDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __slotDelegate(__Instance);
            return __ret;
        }

        /// <summary>
        /// Calls slot 2 and returns the new reference count. Once the native count reaches zero,
        /// the object may be destroyed, so no other member of this wrapper should be called after
        /// that final release.
        /// </summary>
        public virtual unsafe uint Release()
        {
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = (nint*)__ptr;
            var __slot = *(__fptr + (2));
            var __slotDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __slotDelegate(__Instance);
            return __ret;
        }

        /// <summary>
        /// Runs the shared cleanup with disposing set to true, then suppresses finalization so the
        /// finalizer does not call Release a second time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            Std.GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Calls Release before base.Dispose, so __Instance and the function table snapshot are
        /// still in place when slot 2 is reached. The release happens whether disposing is true or
        /// false.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        // Finalizer
        ~IScanSourceSettingsInternal()
        {
            // Runs only if Dispose was never called, because Dispose suppresses finalization. It
            // still takes the shared path, so Release is called on the finalizer thread with
            // disposing set to false.
            Dispose(disposing: false);
        }
    }
}
