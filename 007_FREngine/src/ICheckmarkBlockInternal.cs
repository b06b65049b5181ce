/*
 * Forwards every checkmark and block operation to the native object. Each call reads a function
 * pointer from the vtable captured at construction and calls it with the instance address. Slots
 * 30 to 47 hold the checkmark properties and receive __Instance plus __PointerAdjustment, while
 * slots 7 to 29 hold the shared block operations and receive __Instance alone; the constructor
 * sets the adjustment to 0, so both reach the same address. Each HRESULT is turned into an
 * exception before any output is used. Returned interface pointers are wrapped through the
 * matching __CreateInstance, and a null pointer becomes null.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using __Internal = FREngine.ICheckmarkBlock.__Internal;
    
    /// <summary>
    /// This represents a checkmark block.
    /// </summary>
    internal unsafe partial class ICheckmarkBlockInternal : FREngine.ICheckmarkBlock, System.IDisposable
    {
        /// <summary>
        /// Returns the check state of the checkmark.
        /// </summary>
        public unsafe override FREngine.CheckmarkCheckStateEnum GetCheckmarkState()
        {
            // The native method writes the state through the pointer to this local. The value is
            // read only after the HRESULT check, so a failed call never returns it.
            FREngine.CheckmarkCheckStateEnum __output;
            // Slot 30 is the vtable index of the state getter. For each get/put pair in this class
            // the setter sits at the next slot, as 31 does here.
            var __slot = 30;
            // __OriginalVTables[0] is the table address read from the native object's first word.
            // Casting an entry to an unmanaged function pointer calls it directly, with no
            // delegate object created.
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, FREngine.CheckmarkCheckStateEnum*, int>)(((void**)__OriginalVTables[0])[__slot]);
            FREngine.CheckmarkCheckStateEnum* ___output__pinned = &__output;
            var __ret = __fn(__Instance + __PointerAdjustment, ___output__pinned);
            // ThrowExceptionForHR throws only for a negative HRESULT. Zero and positive success
            // codes fall through to the return alike.
            System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__ret);
            return __output;
        }
        
        /// <summary>
        /// See GetCheckmarkState.
        /// </summary>
        public unsafe override void PutCheckmarkState(FREngine.CheckmarkCheckStateEnum Value)
        {
            var __slot = 31;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, FREngine.CheckmarkCheckStateEnum, int>)(((void**)__OriginalVTables[0])[__slot]);
            // The enum crosses as its underlying integer with no range check here, so a value
            // outside the defined members reaches the native side unchanged.
            var __ret = __fn(__Instance + __PointerAdjustment, Value);
            System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__ret);
        }
        
        /// <summary>
        /// True if this checkmark is hard to classify.
        /// </summary>
        public unsafe override bool GetIsSuspicious()
        {
            // The bool accessors differ from the enum and int accessors: they build a delegate
            // with GetDelegateForFunctionPointer on every call instead of casting to a raw
            // function pointer.
            var __ret = default(bool);
            var __slot = 32;
            var __ptr = ((void**)__OriginalVTables[0])[__slot];
            // The bool is converted as the Delegates.Func_int_IntPtr_boolPtr declaration dictates,
            // and the delegate's return value is the HRESULT.
            var __fn = (Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_boolPtr));
            // The native side writes the flag into __ret through the ref argument, and __ret0
            // receives the HRESULT. This keeps the two from being confused in the check below.
            var __ret0 = __fn(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// See GetIsSuspicious.
        /// </summary>
        public unsafe override void PutIsSuspicious(bool Value)
        {
            var __slot = 33;
            var __ptr = ((void**)__OriginalVTables[0])[__slot];
            // Func_int_IntPtr_bool is the by-value counterpart of the getter's delegate, so the
            // flag goes in as an argument rather than through a reference.
            var __fn = (Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = __fn(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        /// <summary>
        /// Copies all the settings, parameters and results from another block to this one, so that they have the same values.
        /// </summary>
        public unsafe override void CopyFrom(FREngine.ICheckmarkBlock From)
        {
            var __slot = 34;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr, int>)(((void**)__OriginalVTables[0])[__slot]);
            // Only the source block's native address is passed, so the whole copy is done on the
            // native side. A null From is sent as IntPtr.Zero and its handling is left to the
            // native method.
            var __ret = __fn(__Instance + __PointerAdjustment, From is null ? IntPtr.Zero : From.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        /// <summary>
        /// Returns the type of the checkmark.
        /// </summary>
        public unsafe override FREngine.CheckmarkTypeEnum GetCheckmarkType()
        {
            FREngine.CheckmarkTypeEnum __output;
            // Slot 35 pairs with the setter at 36, following the same output-local pattern as the
            // check state getter.
            var __slot = 35;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, FREngine.CheckmarkTypeEnum*, int>)(((void**)__OriginalVTables[0])[__slot]);
            FREngine.CheckmarkTypeEnum* ___output__pinned = &__output;
            var __ret = __fn(__Instance + __PointerAdjustment, ___output__pinned);
            System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__ret);
            return __output;
        }
        
        /// <summary>
        /// See GetCheckmarkType.
        /// </summary>
        public unsafe override void PutCheckmarkType(FREngine.CheckmarkTypeEnum Value)
        {
            var __slot = 36;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, FREngine.CheckmarkTypeEnum, int>)(((void**)__OriginalVTables[0])[__slot]);
            // As with the check state, an undefined enum value is not rejected before the call;
            // any refusal can only come back as a failure HRESULT.
            var __ret = __fn(__Instance + __PointerAdjustment, Value);
            System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__ret);
        }
        
        /// <summary>
        /// Returns TRUE if the correction step of image pre-processing is enabled.
        /// </summary>
        public unsafe override bool GetIsCorrectionEnabled()
        {
            var __ret = default(bool);
            var __slot = 37;
            var __ptr = ((void**)__OriginalVTables[0])[__slot];
            // A fresh marshalling delegate is created for each read, the same way as for the
            // suspicion flag at slot 32.
            var __fn = (Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret0 = __fn(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// Sets TRUE to enable the correction step of image pre-processing that include adaptive thresholding of the image, shadow cleaning, rotation correction.
        /// </summary>
        public unsafe override void PutIsCorrectionEnabled(bool Value)
        {
            var __slot = 38;
            var __ptr = ((void**)__OriginalVTables[0])[__slot];
            var __fn = (Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_bool));
            // The setter at slot 38 mirrors the suspicion flag setter; only the slot differs.
            var __ret = __fn(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        /// <summary>
        /// Returns image pre-processing parameters.
        /// </summary>
        public unsafe override FREngine.ImageProcessingParams GetImageProcessingParams()
        {
            var __ret = default(IntPtr);
            var __slot = 39;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)(((void**)__OriginalVTables[0])[__slot]);
            // The native getter stores an interface pointer into __ret. The pointer is examined
            // only after the HRESULT has passed the check.
            var __ret0 = __fn(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            // A zero pointer yields null. Otherwise the object from
            // IImageProcessingParams.__CreateInstance is cast to ImageProcessingParams, and the
            // cast throws InvalidCastException if the created object is of another type.
            return __ret == IntPtr.Zero ? null : (ImageProcessingParams) IImageProcessingParams.__CreateInstance(__ret);
        }
        
        /// <summary>
        /// Sets image pre-processing parameters.
        /// </summary>
        public unsafe override void PutImageProcessingParams(FREngine.ImageProcessingParams Value)
        {
            var __slot = 40;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr, int>)(((void**)__OriginalVTables[0])[__slot]);
            // Only the native address of the parameters object is sent, and a null Value becomes
            // IntPtr.Zero.
            var __ret = __fn(__Instance + __PointerAdjustment, Value is null ? IntPtr.Zero : Value.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        /// <summary>
        /// Returns the black threshold.
        /// </summary>
        public unsafe override int GetBlackThreshold()
        {
            var __ret = default(int);
            var __slot = 41;
            // The address of the stack local is passed directly. Locals do not move, so no fixed
            // block is needed.
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, int*, int>)(((void**)__OriginalVTables[0])[__slot]);
            var __ret0 = __fn(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// See GetBlackThreshold.
        /// </summary>
        public unsafe override void PutBlackThreshold(int Value)
        {
            var __slot = 42;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, int, int>)(((void**)__OriginalVTables[0])[__slot]);
            // The threshold is passed with no range check. If the native side refuses it with a
            // failure HRESULT, the refusal surfaces as an exception here.
            var __ret = __fn(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        /// <summary>
        /// Returns the suspicious distance.
        /// </summary>
        public unsafe override int GetSuspiciousDistance()
        {
            var __ret = default(int);
            var __slot = 43;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, int*, int>)(((void**)__OriginalVTables[0])[__slot]);
            // This read follows the same int-output pattern as the black threshold, at slot 43
            // with its setter at 44.
            var __ret0 = __fn(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// See GetSuspiciousDistance.
        /// </summary>
        public unsafe override void PutSuspiciousDistance(int Value)
        {
            var __slot = 44;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, int, int>)(((void**)__OriginalVTables[0])[__slot]);
            // As with the threshold, any limit on the distance is applied only by the native side.
            var __ret = __fn(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        /// <summary>
        /// Returns the amount of black in the checkmark.
        /// </summary>
        public unsafe override int GetAmountOfBlack()
        {
            var __ret = default(int);
            var __slot = 45;
            // The amount of black is read-only: no setter follows, and slot 46 belongs to the
            // training data getter.
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, int*, int>)(((void**)__OriginalVTables[0])[__slot]);
            var __ret0 = __fn(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// Returns parameters used for checkmark recognition with the neural network engine. Had no effect in old versions of FRE. To get such an
        /// effect, please contact the support team.
        /// </summary>
        public unsafe override FREngine.ICheckmarkTrainingData GetTrainingData()
        {
            var __ret = default(IntPtr);
            var __slot = 46;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)(((void**)__OriginalVTables[0])[__slot]);
            // On success, __ret holds either a training data interface pointer or zero.
            var __ret0 = __fn(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            // Unlike the image processing getter, the object from
            // ICheckmarkTrainingData.__CreateInstance is returned without a cast.
            return __ret == IntPtr.Zero ? null : ICheckmarkTrainingData.__CreateInstance(__ret);
        }
        
        /// <summary>
        /// Sets parameters used for checkmark recognition with the neural network engine. Had no effect in old versions of FRE. To get such an
        /// effect, please contact the support team.
        /// </summary>
        public unsafe override void PutTrainingData(FREngine.ICheckmarkTrainingData Value)
        {
            var __slot = 47;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr, int>)(((void**)__OriginalVTables[0])[__slot]);
            // A null Value is sent as IntPtr.Zero, so clearing the training data takes the same
            // path as setting it.
            var __ret = __fn(__Instance + __PointerAdjustment, Value is null ? IntPtr.Zero : Value.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        /// <summary>
        /// Returns the Engine object that created this block.
        /// </summary>
        public unsafe override FREngine.IEngine GetApplication()
        {
            var __ret = default(IntPtr);
            // From here down the shared block slots start, at 7, and every call passes __Instance
            // without __PointerAdjustment.
            var __slot = 7;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)(((void**)__OriginalVTables[0])[__slot]);
            var __ret0 = __fn(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            // Each call returns a new wrapper created by IEngine.__CreateInstance from the
            // returned pointer, or null when the native side gives back zero.
            return __ret == IntPtr.Zero ? null : IEngine.__CreateInstance(__ret);
        }
        
        /// <summary>
        /// Returns the block type (text, barcode, picture, table, checkmark or autoanalysis).
        /// </summary>
        public unsafe override FREngine.BlockTypeEnum getType()
        {
            FREngine.BlockTypeEnum __output;
            var __slot = 8;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, FREngine.BlockTypeEnum*, int>)(((void**)__OriginalVTables[0])[__slot]);
            FREngine.BlockTypeEnum* ___output__pinned = &__output;
            // The block type comes back through a pointer to a local, the same way as the
            // checkmark state.
            var __ret = __fn(__Instance, ___output__pinned);
            System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__ret);
            return __output;
        }
        
        /// <summary>
        /// Returns the region of the block. It's good practice to specify approximate regions for all blocks in case region indents are large (larger than a few
        /// pixels).
        /// </summary>
        public unsafe override FREngine.IRegion GetRegion()
        {
            var __ret = default(IntPtr);
            var __slot = 9;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)(((void**)__OriginalVTables[0])[__slot]);
            // A zero region pointer on success makes the method return null rather than throw.
            var __ret0 = __fn(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret == IntPtr.Zero ? null : IRegion.__CreateInstance(__ret);
        }
        
        /// <summary>
        /// See GetRegion.
        /// </summary>
        public unsafe override void PutRegion(FREngine.IRegion Value)
        {
            var __slot = 10;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr, int>)(((void**)__OriginalVTables[0])[__slot]);
            // The region is handed over by its native address, and null becomes IntPtr.Zero.
            var __ret = __fn(__Instance, Value is null ? IntPtr.Zero : Value.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        /// <summary>
        /// Returns the expected background brightness level: 0 - black, 255 - white, -1 - mixed black and white (text in a grey frame).
        /// </summary>
        public unsafe override int GetBackgroundColor()
        {
            var __ret = default(int);
            var __slot = 13;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, int*, int>)(((void**)__OriginalVTables[0])[__slot]);
            // The integer is returned exactly as written; no mapping or validation of the
            // brightness value is done here.
            var __ret0 = __fn(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// Returns the name of the block if the name is specified in an XML template or by a recognition parameter.
        /// </summary>
        public unsafe override string GetName()
        {
            var __ret = "";
            var __slot = 14;
            var __ptr = ((void**)__OriginalVTables[0])[__slot];
            // The string getters go through Func_int_IntPtr_charPtrPtr. The native character
            // buffer is converted to __ret, and its ownership is handled as that delegate's
            // marshalling declaration dictates.
            var __fn = (Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            // The string is written back through the ref argument, while __ret0 carries the
            // HRESULT.
            var __ret0 = __fn(__Instance, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// See GetName.
        /// </summary>
        public unsafe override void PutName(string Value)
        {
            var __slot = 15;
            var __ptr = ((void**)__OriginalVTables[0])[__slot];
            var __fn = (Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_charPtr));
            // Value, including null, is handed to the delegate unchanged, and its declaration
            // turns it into a native character pointer.
            var __ret = __fn(__Instance, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        /// <summary>
        /// Returns the block description if it is specified in an XML template or by a recognition parameter.
        /// </summary>
        public unsafe override string GetDescription()
        {
            var __ret = "";
            var __slot = 16;
            var __ptr = ((void**)__OriginalVTables[0])[__slot];
            var __fn = (Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            // The description uses the same delegate type and ref pattern as the name, only at
            // slot 16.
            var __ret0 = __fn(__Instance, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// See GetDescription.
        /// </summary>
        public unsafe override void PutDescription(string Value)
        {
            var __slot = 17;
            var __ptr = ((void**)__OriginalVTables[0])[__slot];
            var __fn = (Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_charPtr));
            // This mirrors PutName at slot 17 and uses the same string marshalling.
            var __ret = __fn(__Instance, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        /// <summary>
        /// Returns block layer type (\&quot;page\&quot;, \&quot;regular\&quot; etc)
        /// </summary>
        public unsafe override FREngine.BlockLayerTypeEnum GetBlockLayerType()
        {
            FREngine.BlockLayerTypeEnum __output;
            var __slot = 18;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, FREngine.BlockLayerTypeEnum*, int>)(((void**)__OriginalVTables[0])[__slot]);
            FREngine.BlockLayerTypeEnum* ___output__pinned = &__output;
            // The layer type travels through a pointer to a local, like the other enum getters.
            var __ret = __fn(__Instance, ___output__pinned);
            System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__ret);
            return __output;
        }
        
        /// <summary>
        /// Moves this block on the page.
        /// </summary>
        public unsafe override void Move(int DeltaX, int DeltaY)
        {
            var __slot = 19;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, int, int, int>)(((void**)__OriginalVTables[0])[__slot]);
            // Both offsets are passed as ints in the order DeltaX, DeltaY after the instance
            // pointer, and no overflow check is made on them here.
            var __ret = __fn(__Instance, DeltaX, DeltaY);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        /// <summary>
        /// Converts this block to a text block. Throws exception if the block type is not text.
        /// </summary>
        public unsafe override FREngine.ITextBlock GetAsTextBlock()
        {
            var __ret = default(IntPtr);
            var __slot = 20;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)(((void**)__OriginalVTables[0])[__slot]);
            // A block of the wrong kind must come back as a failure HRESULT, which throws before
            // the null check runs; a zero pointer with success returns null.
            var __ret0 = __fn(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret == IntPtr.Zero ? null : ITextBlock.__CreateInstance(__ret);
        }
        
        /// <summary>
        /// Converts this block to a barcode block. Throws exception if the block type is not barcode or the current licence does not support
        /// barcode recognition.
        /// </summary>
        public unsafe override FREngine.IBarcodeBlock GetAsBarcodeBlock()
        {
            var __ret = default(IntPtr);
            var __slot = 21;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)(((void**)__OriginalVTables[0])[__slot]);
            var __ret0 = __fn(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            // The barcode conversion follows the same order: the HRESULT check first, then the
            // zero-pointer test, then wrapping.
            return __ret == IntPtr.Zero ? null : IBarcodeBlock.__CreateInstance(__ret);
        }
        
        /// <summary>
        /// Converts this block to a raster picture block. Throws exception if the block type is not raster picture.
        /// </summary>
        public unsafe override FREngine.IRasterPictureBlock GetAsRasterPictureBlock()
        {
            var __ret = default(IntPtr);
            var __slot = 22;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)(((void**)__OriginalVTables[0])[__slot]);
            var __ret0 = __fn(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            // The returned pointer is wrapped by IRasterPictureBlock.__CreateInstance, which is a
            // different object from this wrapper.
            return __ret == IntPtr.Zero ? null : IRasterPictureBlock.__CreateInstance(__ret);
        }
        
        /// <summary>
        /// Converts this block to a table block. Throws exception if the block type is not table.
        /// </summary>
        public unsafe override FREngine.ITableBlock GetAsTableBlock()
        {
            var __ret = default(IntPtr);
            var __slot = 23;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)(((void**)__OriginalVTables[0])[__slot]);
            var __ret0 = __fn(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            // A table block obtained here is a separate managed wrapper with its own lifetime.
            return __ret == IntPtr.Zero ? null : ITableBlock.__CreateInstance(__ret);
        }
        
        /// <summary>
        /// Converts this block to a checkmark block. Throws exception if the block type is not checkmark.
        /// </summary>
        public unsafe override FREngine.ICheckmarkBlock GetAsCheckmarkBlock()
        {
            var __ret = default(IntPtr);
            var __slot = 24;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)(((void**)__OriginalVTables[0])[__slot]);
            var __ret0 = __fn(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            // Even on a checkmark block this returns a fresh wrapper from
            // ICheckmarkBlock.__CreateInstance around the returned pointer, not this instance.
            return __ret == IntPtr.Zero ? null : ICheckmarkBlock.__CreateInstance(__ret);
        }
        
        /// <summary>
        /// Converts this block to a checkmark group. Throws exception if the block type is not checkmark group.
        /// </summary>
        public unsafe override FREngine.ICheckmarkGroup GetAsCheckmarkGroup()
        {
            var __ret = default(IntPtr);
            var __slot = 25;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)(((void**)__OriginalVTables[0])[__slot]);
            var __ret0 = __fn(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            // A checkmark group is wrapped through ICheckmarkGroup.__CreateInstance after the same
            // checks.
            return __ret == IntPtr.Zero ? null : ICheckmarkGroup.__CreateInstance(__ret);
        }
        
        /// <summary>
        /// Converts this block to a separator line block with all separator block properties.
        /// </summary>
        public unsafe override FREngine.ISeparatorBlock GetAsSeparatorBlock()
        {
            var __ret = default(IntPtr);
            var __slot = 26;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)(((void**)__OriginalVTables[0])[__slot]);
            var __ret0 = __fn(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            // Separator conversion at slot 26 follows the same pattern as the other conversions.
            return __ret == IntPtr.Zero ? null : ISeparatorBlock.__CreateInstance(__ret);
        }
        
        /// <summary>
        /// Converts this block to a separator group. Throws exception if the block type is not separator group.
        /// </summary>
        public unsafe override FREngine.ISeparatorGroup GetAsSeparatorGroup()
        {
            var __ret = default(IntPtr);
            var __slot = 27;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)(((void**)__OriginalVTables[0])[__slot]);
            var __ret0 = __fn(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            // The conversion throws on a failure HRESULT and returns null on a zero pointer.
            return __ret == IntPtr.Zero ? null : ISeparatorGroup.__CreateInstance(__ret);
        }
        
        /// <summary>
        /// Converts this block to a vector picture block. irrelevant to FRE.
        /// </summary>
        public unsafe override FREngine.IVectorPictureBlock GetAsVectorPictureBlock()
        {
            var __ret = default(IntPtr);
            var __slot = 28;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)(((void**)__OriginalVTables[0])[__slot]);
            var __ret0 = __fn(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            // The conversion at slot 28 still makes the native call and wraps whatever pointer
            // comes back.
            return __ret == IntPtr.Zero ? null : IVectorPictureBlock.__CreateInstance(__ret);
        }
        
        /// <summary>
        /// Converts this block to an auto analysis block. Appeared in FRE 11.4.
        /// </summary>
        public unsafe override FREngine.IAutoAnalysisBlock GetAsAutoAnalysisBlock()
        {
            var __ret = default(IntPtr);
            var __slot = 29;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)(((void**)__OriginalVTables[0])[__slot]);
            var __ret0 = __fn(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            // The auto analysis conversion at slot 29 is the last shared block slot before the
            // checkmark slots begin at 30.
            return __ret == IntPtr.Zero ? null : IAutoAnalysisBlock.__CreateInstance(__ret);
        }
        
        /// <summary>
        /// Slot 1 increments the native reference count and returns the new count. The result is a
        /// count rather than an HRESULT, so it is never passed to ThrowExceptionForHR.
        /// </summary>
        public virtual unsafe uint AddRef()
        {
            var __slot = 1;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, uint>)(((void**)__OriginalVTables[0])[__slot]);
            var __ret = __fn(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// Decrease the reference count of this object.&lt;br&gt;
        /// The object's memory will be released as soon as the reference count reaches 0.
        /// </summary>
        public virtual unsafe uint Release()
        {
            var __slot = 2;
            var __fn = (delegate* unmanaged[Cdecl]<IntPtr, uint>)(((void**)__OriginalVTables[0])[__slot]);
            // The returned value is the count left after the decrement. After its own reference is
            // released, a wrapper must not call into the native object.
            var __ret = __fn(__Instance);
            return __ret;
        }
        
        // Finalizer releasing the native reference when the wrapper is collected.
        ~ICheckmarkBlockInternal()
        {
            // disposing is false on this path, but Dispose(bool) still calls Release, so a wrapper
            // that is never disposed still gives back its native reference.
            Dispose(disposing: false);
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization keeps the finalizer from calling Release a second time for
            // a wrapper already disposed this way.
            GC.SuppressFinalize(this);
        }

        // Set once this wrapper has given back its native reference.
        private bool __released;

        // Base to call to release this object, i.e. decrease the reference count.
        public override void Dispose(bool disposing)
        {
            // Release runs whatever the value of disposing, so both the explicit path and the
            // finalizer path decrement the native count before the base cleanup, once per wrapper.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
    }
}
