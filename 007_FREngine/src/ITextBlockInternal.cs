/*
 * Wraps one native text block object and calls its methods through the function table that the
 * object's first pointer-sized word points to. Each wrapper method reads one slot from that table
 * and turns it into a delegate. It passes the object pointer plus any arguments, turns a failing
 * status code into an exception, and then wraps any returned interface pointer in a managed
 * object. Slots 1 and 2 handle reference counting, slots 7 to 29 hold the general block members,
 * and slots 30 to 43 hold the text-block members. Disposal and finalization both end in a call to
 * the native release slot.
 */
namespace FREngine
{
    #pragma warning disable CS1591
    #pragma warning disable CS0108
    using System;
    using System.Runtime.InteropServices;
    /// <summary>
    /// Both constructors end with the native object's table pointer saved in __OriginalVTables.
    /// Every method later reads its slot from that saved table rather than re-reading the object,
    /// so the wrapper keeps calling through the table it saw when it was built.
    /// </summary>
    internal unsafe class ITextBlockInternal : global::FREngine.ITextBlock, IDisposable
    {
        /// <summary>
        /// Copies the struct value into unmanaged memory so that the wrapper can point at a stable
        /// native address instead of a managed stack copy.
        /// </summary>
        private static void* __CopyValue(global::FREngine.ITextBlock.__Internal native)
        {
            // The block is sized exactly to the __Internal layout; one struct assignment then
            // fills it in full.
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.ITextBlock.__Internal));
            *(global::FREngine.ITextBlock.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Builds a wrapper around a private unmanaged copy of a struct value. It chains to the
        /// pointer constructor first, so __Instance and the saved table already exist before the
        /// ownership flag and map entry are set here.
        /// </summary>
        internal ITextBlockInternal(global::FREngine.ITextBlock.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks the copied block as belonging to this wrapper, since the memory came from
            // __CopyValue and no caller holds it.
            __ownsNativeInstance = true;
            // Records the copy so that later lookups by native address find this same managed
            // object.
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Wraps an existing native pointer without copying it. The caller keeps the memory, and
        /// the object must stay valid for as long as this wrapper is used.
        /// </summary>
        internal ITextBlockInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // The offset is zero here, so __Instance + __PointerAdjustment and plain __Instance
            // address the same object in every method below.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Saves the table pointer read from the object's first word. An index such as 30 then
            // selects the 31st function pointer of that table.
            __OriginalVTables = new void*[] {
                ((void**) __Instance)[0]
            };
        }
        
        /// <summary>
        /// Asks the native object for its recognizer settings through slot 30. The native call
        /// writes an interface pointer into a local variable, and that pointer is wrapped on
        /// return. The other getters that return objects follow the same steps.
        /// </summary>
        public override global::FREngine.RecognizerParams GetRecognizerParams()
        {
            global::FREngine.RecognizerParams __ret = default;
            // Slot 30 is the first of the text-block members; the getter and setter pairs then
            // take consecutive slots up to 43.
            var __slot = ((void**) __OriginalVTables[0])[30];
            // __ret is always null at this point, so __arg1 starts as IntPtr.Zero; the native side
            // must overwrite it for a non-null result.
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            // Passes the address of the local, so the native method can store its out pointer
            // there; the local lives on this stack frame only until the method returns.
            var ___arg1 = new global::System.IntPtr(&__arg1);
            // Adds the offset to reach the object pointer passed as the implicit first argument;
            // with an offset of zero this is __Instance itself.
            var __ptr = __Instance + __PointerAdjustment;
            // A new delegate is built from the raw function pointer on every call, so nothing is
            // cached between calls.
            var __slotPtr = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            // A negative status code becomes an exception here, so the wrap below runs only after
            // a success code; non-negative codes pass through silently.
            Marshal.ThrowExceptionForHR(__ret0);
            // A zero pointer gives null. Otherwise the wrapper from IRecognizerParams is cast to
            // RecognizerParams, and that cast throws if the created object is not of that type.
            __ret = __arg1 == IntPtr.Zero ? null : (global::FREngine.RecognizerParams) global::FREngine.IRecognizerParams.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Hands the settings object's native pointer to slot 31. The native object receives that
        /// pointer; no managed copy is made.
        /// </summary>
        public override void PutRecognizerParams(global::FREngine.RecognizerParams Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[31];
            // A null argument is sent as a zero pointer, and the native method decides whether it
            // accepts that.
            var __arg0 = Value is null ? global::System.IntPtr.Zero : Value.__Instance;
            var __ptr = __Instance + __PointerAdjustment;
            var __slotPtr = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ret0 = __slotPtr(__ptr, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
        }
        
        /// <summary>
        /// Returns the block's text object from slot 32, or null when the native side writes no
        /// pointer.
        /// </summary>
        public override global::FREngine.IText GetText()
        {
            global::FREngine.IText __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[32];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance + __PointerAdjustment;
            var __slotPtr = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            // The second argument false is passed to __CreateInstance for every wrapped result in
            // this class.
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IText.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Reads the analysis settings from slot 33 and casts the created wrapper to
        /// TextBlockAnalysisParams, the same way as GetRecognizerParams.
        /// </summary>
        public override global::FREngine.TextBlockAnalysisParams GetAnalysisParams()
        {
            global::FREngine.TextBlockAnalysisParams __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[33];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance + __PointerAdjustment;
            var __slotPtr = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg1 == IntPtr.Zero ? null : (global::FREngine.TextBlockAnalysisParams) global::FREngine.ITextBlockAnalysisParams.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Writes analysis settings through slot 34; the call order with PutRecognizerParams is not
        /// constrained by this wrapper.
        /// </summary>
        public override void PutAnalysisParams(global::FREngine.TextBlockAnalysisParams Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[34];
            var __arg0 = Value is null ? global::System.IntPtr.Zero : Value.__Instance;
            var __ptr = __Instance + __PointerAdjustment;
            var __slotPtr = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ret0 = __slotPtr(__ptr, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
        }
        
        /// <summary>
        /// Reads the orientation object from slot 35; the result is exposed as the interface type
        /// with no cast.
        /// </summary>
        public override global::FREngine.ITextOrientation GetTextOrientation()
        {
            global::FREngine.ITextOrientation __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[35];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance + __PointerAdjustment;
            var __slotPtr = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ITextOrientation.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Sends an orientation object to slot 36, or a zero pointer for null.
        /// </summary>
        public override void PutTextOrientation(global::FREngine.ITextOrientation Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[36];
            var __arg0 = Value is null ? global::System.IntPtr.Zero : Value.__Instance;
            var __ptr = __Instance + __PointerAdjustment;
            var __slotPtr = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ret0 = __slotPtr(__ptr, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
        }
        
        /// <summary>
        /// Reads image-processing settings from slot 37 and casts the wrapper like the other
        /// settings getters.
        /// </summary>
        public override global::FREngine.ImageProcessingParams GetImageProcessingParams()
        {
            global::FREngine.ImageProcessingParams __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[37];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance + __PointerAdjustment;
            var __slotPtr = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg1 == IntPtr.Zero ? null : (global::FREngine.ImageProcessingParams) global::FREngine.IImageProcessingParams.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Writes image-processing settings through slot 38.
        /// </summary>
        public override void PutImageProcessingParams(global::FREngine.ImageProcessingParams Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[38];
            var __arg0 = Value is null ? global::System.IntPtr.Zero : Value.__Instance;
            var __ptr = __Instance + __PointerAdjustment;
            var __slotPtr = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ret0 = __slotPtr(__ptr, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
        }
        
        /// <summary>
        /// Reads the role enum from slot 39. The native method writes straight into the local
        /// through its address, so no wrapping step is needed.
        /// </summary>
        public override global::FREngine.BlockRoleEnum GetBlockRole()
        {
            global::FREngine.BlockRoleEnum __ret;
            var __slot = ((void**) __OriginalVTables[0])[39];
            // The local is not initialized; its value comes only from the native write, and a
            // failing call throws before the return.
            var __arg0 = &__ret;
            var __ptr = __Instance + __PointerAdjustment;
            var __slotPtr = ((Delegates.Func_int_IntPtr_FREngine_BlockRoleEnumPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BlockRoleEnumPtr)));
            var __ret0 = __slotPtr(__ptr, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// Passes the role enum by value to slot 40, with no range check on the managed side.
        /// </summary>
        public override void PutBlockRole(global::FREngine.BlockRoleEnum Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[40];
            var __ptr = __Instance + __PointerAdjustment;
            var __slotPtr = ((Delegates.Func_int_IntPtr_FREngine_BlockRoleEnum) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BlockRoleEnum)));
            var __ret0 = __slotPtr(__ptr, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }
        
        /// <summary>
        /// Slot 41 takes another block's native pointer; a null From is sent as zero. The managed
        /// wrapper of From is not changed.
        /// </summary>
        public override void CopyFrom(global::FREngine.ITextBlock From)
        {
            var __slot = ((void**) __OriginalVTables[0])[41];
            var __arg0 = From is null ? global::System.IntPtr.Zero : From.__Instance;
            var __ptr = __Instance + __PointerAdjustment;
            var __slotPtr = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ret0 = __slotPtr(__ptr, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
        }
        
        /// <summary>
        /// Reads the business-card field type from slot 42 through a pointer to the local, the same
        /// way GetBlockRole does.
        /// </summary>
        public override global::FREngine.BusinessCardFieldTypeEnum GetBusinessCardFieldType()
        {
            global::FREngine.BusinessCardFieldTypeEnum __ret;
            var __slot = ((void**) __OriginalVTables[0])[42];
            var __arg0 = &__ret;
            var __ptr = __Instance + __PointerAdjustment;
            var __slotPtr = ((Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldTypeEnumPtr)));
            var __ret0 = __slotPtr(__ptr, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// Passes the field type by value to slot 43.
        /// </summary>
        public override void PutBusinessCardFieldType(global::FREngine.BusinessCardFieldTypeEnum Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[43];
            var __ptr = __Instance + __PointerAdjustment;
            var __slotPtr = ((Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldTypeEnum) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldTypeEnum)));
            var __ret0 = __slotPtr(__ptr, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }
        
        /// <summary>
        /// Slot 7 is the first of the general block members shared by all block kinds; these
        /// methods use __Instance directly, which matches the adjusted pointer because the offset
        /// is zero.
        /// </summary>
        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[7];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            // No offset is added here, unlike the text-block members above.
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Reads the block-kind enum from slot 8. Callers can check it before choosing one of the
        /// GetAs methods below.
        /// </summary>
        public override global::FREngine.BlockTypeEnum getType()
        {
            global::FREngine.BlockTypeEnum __ret;
            var __slot = ((void**) __OriginalVTables[0])[8];
            var __arg0 = &__ret;
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr));
            var __ret0 = __slotPtr(__ptr, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// Returns the region wrapper from slot 9, or null when no pointer comes back.
        /// </summary>
        public override global::FREngine.IRegion GetRegion()
        {
            global::FREngine.IRegion __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[9];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IRegion.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Sends a region pointer to slot 10; null goes as zero.
        /// </summary>
        public override void PutRegion(global::FREngine.IRegion Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[10];
            var __arg0 = Value is null ? global::System.IntPtr.Zero : Value.__Instance;
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __slotPtr(__ptr, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
        }
        
        /// <summary>
        /// Reads an int from slot 13 through the address of __ret; the default of 0 is never
        /// returned after a failure, because that path throws.
        /// </summary>
        public override int GetBackgroundColor()
        {
            int __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[13];
            var __arg0 = &__ret;
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __ret0 = __slotPtr(__ptr, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// Reads the name through slot 14. The string comes back through the ref parameter and is
        /// returned only after the status check.
        /// </summary>
        public override string GetName()
        {
            string __ret = "";
            var __slot = ((void**) __OriginalVTables[0])[14];
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            // The ref argument lets the delegate's marshaling replace __ret with the native
            // result.
            var __ret0 = __slotPtr(__ptr, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// Passes the managed string to slot 15 and leaves the conversion to the delegate's
        /// marshaling.
        /// </summary>
        public override void PutName(string Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[15];
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret0 = __slotPtr(__ptr, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }
        
        /// <summary>
        /// Reads the description through slot 16 in the same way as GetName.
        /// </summary>
        public override string GetDescription()
        {
            string __ret = "";
            var __slot = ((void**) __OriginalVTables[0])[16];
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var __ret0 = __slotPtr(__ptr, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// Writes the description through slot 17.
        /// </summary>
        public override void PutDescription(string Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[17];
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret0 = __slotPtr(__ptr, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }
        
        /// <summary>
        /// Reads the layer-type enum from slot 18 through a pointer to the local.
        /// </summary>
        public override global::FREngine.BlockLayerTypeEnum GetBlockLayerType()
        {
            global::FREngine.BlockLayerTypeEnum __ret;
            var __slot = ((void**) __OriginalVTables[0])[18];
            var __arg0 = &__ret;
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr));
            var __ret0 = __slotPtr(__ptr, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// Shifts the block by two signed offsets through slot 19.
        /// </summary>
        public override void Move(int DeltaX, int DeltaY)
        {
            var __slot = ((void**) __OriginalVTables[0])[19];
            var __ptr = __Instance;
            var __slotPtr = ((Delegates.Func_int_IntPtr_int_int) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int)));
            // Both ints go by value after the object pointer; for example, Move(10, -5) passes 10
            // and -5, with no bounds check here.
            var __ret0 = __slotPtr(__ptr, DeltaX, DeltaY);
            Marshal.ThrowExceptionForHR(__ret0);
        }
        
        /// <summary>
        /// Slots 20 to 29 each ask the native object for a view of itself as one block kind. Each
        /// returns null when the native side leaves the pointer zero. Slot 20 gives the text-block
        /// view.
        /// </summary>
        public override global::FREngine.ITextBlock GetAsTextBlock()
        {
            global::FREngine.ITextBlock __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[20];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ITextBlock.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Slot 21 gives the barcode view; a zero result gives null rather than an exception,
        /// unless the status code was a failure.
        /// </summary>
        public override global::FREngine.IBarcodeBlock GetAsBarcodeBlock()
        {
            global::FREngine.IBarcodeBlock __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[21];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IBarcodeBlock.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Slot 22 gives the raster-picture view.
        /// </summary>
        public override global::FREngine.IRasterPictureBlock GetAsRasterPictureBlock()
        {
            global::FREngine.IRasterPictureBlock __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[22];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IRasterPictureBlock.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Slot 23 gives the table view.
        /// </summary>
        public override global::FREngine.ITableBlock GetAsTableBlock()
        {
            global::FREngine.ITableBlock __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[23];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ITableBlock.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Slot 24 gives the checkmark-block view.
        /// </summary>
        public override global::FREngine.ICheckmarkBlock GetAsCheckmarkBlock()
        {
            global::FREngine.ICheckmarkBlock __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[24];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ICheckmarkBlock.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Slot 25 gives the checkmark-group view.
        /// </summary>
        public override global::FREngine.ICheckmarkGroup GetAsCheckmarkGroup()
        {
            global::FREngine.ICheckmarkGroup __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[25];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ICheckmarkGroup.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Slot 26 gives the separator-block view.
        /// </summary>
        public override global::FREngine.ISeparatorBlock GetAsSeparatorBlock()
        {
            global::FREngine.ISeparatorBlock __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[26];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ISeparatorBlock.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Slot 27 gives the separator-group view.
        /// </summary>
        public override global::FREngine.ISeparatorGroup GetAsSeparatorGroup()
        {
            global::FREngine.ISeparatorGroup __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[27];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ISeparatorGroup.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Slot 28 gives the vector-picture view.
        /// </summary>
        public override global::FREngine.IVectorPictureBlock GetAsVectorPictureBlock()
        {
            global::FREngine.IVectorPictureBlock __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[28];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IVectorPictureBlock.__CreateInstance(__arg1, false);
            return __ret;
        }
        
        /// <summary>
        /// Slot 29 gives the auto-analysis view, the last of the general block slots before the
        /// text-block members at 30.
        /// </summary>
        public override global::FREngine.IAutoAnalysisBlock GetAsAutoAnalysisBlock()
        {
            global::FREngine.IAutoAnalysisBlock __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[29];
            var __arg1 = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___arg1 = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __slotPtr(__ptr, ___arg1);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IAutoAnalysisBlock.__CreateInstance(__arg1, false);
            return __ret;
        }
        /// <summary>
        /// Calls slot 1 to raise the native reference count and returns the new count.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = ((void**) __OriginalVTables[0])[1];
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret0 = __slotPtr(__ptr);
            // The value is a count, not a status code, so it is not passed to ThrowExceptionForHR.
            return __ret0;
        }
        
        /// <summary>
        /// Calls slot 2 to lower the native reference count and returns the count that is left.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = ((void**) __OriginalVTables[0])[2];
            var __ptr = __Instance;
            var __slotPtr = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret0 = __slotPtr(__ptr);
            return __ret0;
        }
        
        /// <summary>
        /// Explicit disposal releases the native reference once and then stops the finalizer.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization keeps the finalizer from running Dispose(false) later,
            // which would call Release a second time.
            global::System.GC.SuppressFinalize(this);
        }
        
        private bool __released;

        /// <summary>
        /// Both the explicit path and the finalizer path come here, so each one calls Release once.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            // Release runs before the base disposal, while __Instance and the saved table still
            // point at the native object.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Runs only when Dispose() was never called, and then releases the native reference with
        /// disposing set to false.
        /// </summary>
        ~ITextBlockInternal() { Dispose(false); }
    }
}
