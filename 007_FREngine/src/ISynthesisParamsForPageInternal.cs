/*
 * Wraps one native page-synthesis settings object and forwards every getter, setter, copy, save
 * and load call to it through its virtual function table. Both constructors end up holding the
 * native address in __Instance and a copy of the object's table pointer in __OriginalVTables[0];
 * every later call reads its target from that one table. Each call passes the object address as
 * the first argument, gets an HRESULT back, and turns a failure code into a managed exception
 * before any result is used. Returned native objects come back as raw addresses and are wrapped in
 * new managed objects. The native reference held by this wrapper is dropped on Dispose or, if
 * Dispose was never called, by the finalizer.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    // <summary>
    // <para>([Supported in Profiles 4-9]).</para>
    // <para>The ISynthesisParamsForPage interface provides methods for setting parameters related to page synthesis. The VSynthesisParamsForPage methods allow initializing the page synthesis parameters from a file, using a string parameter.</para>
    // </summary>
    internal unsafe class ISynthesisParamsForPageInternal : SynthesisParamsForPage, IDisposable
    {
        // Allocates a chunk of unmanaged memory and copies the struct into it
        private static void* __CopyValue(ISynthesisParamsForPage.__Internal native)
        {
            // The block holds exactly one __Internal struct. For example, a 16-byte struct gets a
            // 16-byte block, so the native table pointer sits at offset 0 of the copy.
            var ptr = Marshal.AllocHGlobal(sizeof(ISynthesisParamsForPage.__Internal));
            *(ISynthesisParamsForPage.__Internal*) ptr = native;
            // The caller receives only the raw address. The pointer constructor then treats this
            // block as the native object.
            return ptr.ToPointer();
        }

        /// <summary>
        /// Takes a struct by value, copies it into fresh unmanaged memory through __CopyValue, and
        /// then runs the pointer constructor on that copy. As a result, the wrapper never points at
        /// the caller's own struct.
        /// </summary>
        internal ISynthesisParamsForPageInternal(ISynthesisParamsForPage.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // This flag is set only on this path, because only here did the wrapper allocate the
            // native memory itself.
            __ownsNativeInstance = true;
            // Runs after the chained constructor, so __Instance already holds the new block's
            // address. Later lookups by that address in NativeToManagedMap return this wrapper
            // instead of creating a second one.
            ISynthesisParamsForPage.NativeToManagedMap[__Instance] = (ISynthesisParamsForPage) this;
        }

        /// <summary>
        /// Wraps an existing native object without copying it and without registering it in
        /// NativeToManagedMap. The first pointer-sized word at the address must be a valid table
        /// pointer, because it is read immediately.
        /// </summary>
        internal ISynthesisParamsForPageInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // Zero means the object address and the address passed as the native "this" are the
            // same.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Only the table pointer is saved, not the table. A slot n is found at that pointer
            // plus n times the pointer size: for example, slot 13 is at byte offset 104 in a
            // 64-bit process.
            __OriginalVTables = new void*[] {*(void**) (__Instance + __PointerAdjustment)};
        }

        #region Virtual table interop

        /// <param name="Value">
        /// <para>([Out], [retval]).</para>
        /// <para>Requests a reference to the Engine object</para>
        /// <para>associated with the specified user settings.</para>
        /// </param>
        public override IEngine GetApplication()
        {
            // Slot 7 writes an interface address into __value. The wrapper starts it at zero so
            // that an untouched result maps to null.
            IEngine @Value = default(IEngine);
            global::System.IntPtr __value = global::System.IntPtr.Zero;
            // The third field in the function-pointer signature is the HRESULT returned by the
            // native method.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, global::System.IntPtr*, int>*) __OriginalVTables[0])[7](__Instance + __PointerAdjustment, &__value);
            // A negative HRESULT throws here, so a failed call never reaches the wrapping step. A
            // success code returns normally.
            Marshal.ThrowExceptionForHR(__ret);
            // A zero address becomes null instead of a wrapper around nothing. The false argument
            // is passed to __CreateInstance unchanged.
            @Value = (__value == IntPtr.Zero) ? null : IEngine.__CreateInstance(__value, false);
            return @Value;
        }

        public override void CopyFrom(FREngine.SynthesisParamsForPage From)
        {
            // A null From is sent as a zero address, and the native side decides what that means.
            // Otherwise, the source wrapper's own native address is passed, so both objects must
            // belong to this same native interface.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, global::System.IntPtr, int>*) __OriginalVTables[0])[8](__Instance + __PointerAdjustment, (From is null) ? global::System.IntPtr.Zero : From.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override void SaveToFile(string @Path)
        {
            // A string cannot go through the raw function pointers used elsewhere, so slot 9 is
            // turned into a delegate of type Func_int_IntPtr_charPtr. That delegate type's
            // declaration controls how Path is marshalled.
            var __func = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new global::System.IntPtr(((void**) __OriginalVTables[0])[9]));
            // The delegate is created again on each call and is not cached, so each save looks up
            // slot 9 again.
            int __ret = __func(__Instance + __PointerAdjustment, @Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override void LoadFromFile(string @Path)
        {
            // This call has the same shape as SaveToFile but uses slot 10. The file format is
            // whatever the native save writes, so the files are meant to be read by this pair of
            // calls.
            var __func = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new global::System.IntPtr(((void**) __OriginalVTables[0])[10]));
            int __ret = __func(__Instance + __PointerAdjustment, @Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <param name="Handle">
        /// <para>([Out], [retval]).</para>
        /// <para>Requests the synthesis parameters</para>
        /// <para>to be saved to memory. After this</para>
        /// <para>method completes, an Engine Handle</para>
        /// <para>object is returned.</para>
        /// </param>
        public override IHandle SaveToMemory()
        {
            IHandle @Handle = default(IHandle);
            global::System.IntPtr __value = global::System.IntPtr.Zero;
            // Slot 11 hands back a handle object for the saved settings. The address is written
            // through &__value, which is why __value is a local whose address can be taken.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, global::System.IntPtr*, int>*) __OriginalVTables[0])[11](__Instance + __PointerAdjustment, &__value);
            Marshal.ThrowExceptionForHR(__ret);
            // As with the other interface results, zero maps to null, and any other address gets a
            // new IHandle wrapper.
            @Handle = (__value == IntPtr.Zero) ? null : IHandle.__CreateInstance(__value, false);
            return @Handle;
        }

        public override void LoadFromMemory(long HGlobal)
        {
            // The HGlobal value is passed through as a raw 64-bit integer, with no check or
            // conversion on the managed side.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, long, int>*) __OriginalVTables[0])[12](__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <param name="Enabled">
        /// <para>([Out], [retval] Enabled is of type</para>
        /// <para>ThreeStatePropertyValueEnum.).</para>
        /// <para>Requests the DetectTextColor three-state</para>
        /// <para>property.</para>
        /// </param>
        public override ThreeStatePropertyValueEnum GetDetectTextColor()
        {
            // The enum is passed by address, so the native side writes its value directly into
            // this local. If the call fails, the exception fires before the local is returned.
            ThreeStatePropertyValueEnum @Enabled = default(ThreeStatePropertyValueEnum);
            // Getters and setters sit in adjacent slots. DetectTextColor uses slots 13 and 14, and
            // each later property shifts both slots up by two, up to 37 and 38.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, ThreeStatePropertyValueEnum*, int>*) __OriginalVTables[0])[13](__Instance + __PointerAdjustment, &@Enabled);
            Marshal.ThrowExceptionForHR(__ret);
            return @Enabled;
        }

        public override void PutDetectTextColor(ThreeStatePropertyValueEnum Value)
        {
            // The enum value is passed as is, with no range check. Any value outside
            // ThreeStatePropertyValueEnum is left for the native side to reject through the
            // HRESULT.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, ThreeStatePropertyValueEnum, int>*) __OriginalVTables[0])[14](__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <param name="Enabled">
        /// <para>([Out], [retval] Enabled is of type</para>
        /// <para>ThreeStatePropertyValueEnum.).</para>
        /// <para>Requests the DetectBackgroundColor</para>
        /// <para>three-state property.</para>
        /// </param>
        public override ThreeStatePropertyValueEnum GetDetectBackgroundColor()
        {
            ThreeStatePropertyValueEnum @Enabled = default(ThreeStatePropertyValueEnum);
            // This getter uses slot 15 and is paired with the setter in slot 16.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, ThreeStatePropertyValueEnum*, int>*) __OriginalVTables[0])[15](__Instance + __PointerAdjustment, &@Enabled);
            Marshal.ThrowExceptionForHR(__ret);
            return @Enabled;
        }

        public override void PutDetectBackgroundColor(ThreeStatePropertyValueEnum Value)
        {
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, ThreeStatePropertyValueEnum, int>*) __OriginalVTables[0])[16](__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <param name="Enabled">
        /// <para>([Out], [retval] Enabled is of type</para>
        /// <para>ThreeStatePropertyValueEnum.).</para>
        /// <para>Requests the AllowGrayBackgroundColor</para>
        /// <para>three-state property.</para>
        /// </param>
        public override ThreeStatePropertyValueEnum GetAllowGrayBackgroundColor()
        {
            ThreeStatePropertyValueEnum @Enabled = default(ThreeStatePropertyValueEnum);
            // AllowGrayBackgroundColor uses slots 17 and 18. It is a separate value from
            // AllowGrayTextColor in slots 19 and 20.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, ThreeStatePropertyValueEnum*, int>*) __OriginalVTables[0])[17](__Instance + __PointerAdjustment, &@Enabled);
            Marshal.ThrowExceptionForHR(__ret);
            return @Enabled;
        }

        public override void PutAllowGrayBackgroundColor(ThreeStatePropertyValueEnum Value)
        {
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, ThreeStatePropertyValueEnum, int>*) __OriginalVTables[0])[18](__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <param name="Enabled">
        /// <para>([Out], [retval] Enabled is of type</para>
        /// <para>ThreeStatePropertyValueEnum.).</para>
        /// <para>Requests the AllowGrayTextColor</para>
        /// <para>three-state property.</para>
        /// </param>
        public override ThreeStatePropertyValueEnum GetAllowGrayTextColor()
        {
            ThreeStatePropertyValueEnum @Enabled = default(ThreeStatePropertyValueEnum);
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, ThreeStatePropertyValueEnum*, int>*) __OriginalVTables[0])[19](__Instance + __PointerAdjustment, &@Enabled);
            Marshal.ThrowExceptionForHR(__ret);
            return @Enabled;
        }

        public override void PutAllowGrayTextColor(ThreeStatePropertyValueEnum Value)
        {
            // This setter follows the same pattern as the other three-state setters, only at slot
            // 20.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, ThreeStatePropertyValueEnum, int>*) __OriginalVTables[0])[20](__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <param name="Enabled">
        /// <para>([Out], [retval] Enabled is of type</para>
        /// <para>ThreeStatePropertyValueEnum.).</para>
        /// <para>Requests the CorrectDynamicRange three-state</para>
        /// <para>property.</para>
        /// </param>
        public override ThreeStatePropertyValueEnum GetCorrectDynamicRange()
        {
            ThreeStatePropertyValueEnum @Enabled = default(ThreeStatePropertyValueEnum);
            // CorrectDynamicRange is the last three-state property and uses slots 21 and 22.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, ThreeStatePropertyValueEnum*, int>*) __OriginalVTables[0])[21](__Instance + __PointerAdjustment, &@Enabled);
            Marshal.ThrowExceptionForHR(__ret);
            return @Enabled;
        }

        public override void PutCorrectDynamicRange(ThreeStatePropertyValueEnum Value)
        {
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, ThreeStatePropertyValueEnum, int>*) __OriginalVTables[0])[22](__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <param name="Enabled">
        /// <para>([Out], [retval] Enabled is of type</para>
        /// <para>VARIANT_BOOL.).</para>
        /// <para>Requests the DetectHyperlinks Boolean property.</para>
        /// </param>
        public override bool GetDetectHyperlinks()
        {
            // Starts at false. The native getter overwrites it through the ref argument.
            bool @Enabled = default(bool);
            // Bool arguments go through a delegate, Func_int_IntPtr_boolPtr, instead of a raw
            // function pointer. Its declaration decides how the value is converted to and from the
            // native boolean form.
            var __func = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new global::System.IntPtr(((void**) __OriginalVTables[0])[23]));
            // The bool is passed by ref, so the marshalled native result is copied back into this
            // local.
            int __ret = __func(__Instance + __PointerAdjustment, ref @Enabled);
            Marshal.ThrowExceptionForHR(__ret);
            return @Enabled;
        }

        public override void PutDetectHyperlinks(bool Value)
        {
            // The setter for this value is at slot 24 and uses the by-value bool delegate type
            // Func_int_IntPtr_bool.
            var __func = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new global::System.IntPtr(((void**) __OriginalVTables[0])[24]));
            int __ret = __func(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <param name="Enabled">
        /// <para>([Out], [retval] Enabled is of type</para>
        /// <para>VARIANT_BOOL.).</para>
        /// <para>Requests the DetectDocumentLinks Boolean</para>
        /// <para>property.</para>
        /// </param>
        public override bool GetDetectDocumentLinks()
        {
            bool @Enabled = default(bool);
            // DetectDocumentLinks uses slots 25 and 26, in the same getter/setter delegate pair as
            // DetectHyperlinks.
            var __func = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new global::System.IntPtr(((void**) __OriginalVTables[0])[25]));
            int __ret = __func(__Instance + __PointerAdjustment, ref @Enabled);
            Marshal.ThrowExceptionForHR(__ret);
            return @Enabled;
        }

        public override void PutDetectDocumentLinks(bool Value)
        {
            // This setter forwards Value unchanged, just as the hyperlink setter does.
            var __func = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new global::System.IntPtr(((void**) __OriginalVTables[0])[26]));
            int __ret = __func(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <param name="ParagraphExtractionMode">
        /// <para>([Out], [retval] ParagraphExtractionMode is</para>
        /// <para>of type ParagraphExtractionModeEnum.).</para>
        /// <para>Requests the ParagraphExtractionMode enumerated</para>
        /// <para>property.</para>
        /// </param>
        public override ParagraphExtractionModeEnum GetParagraphExtractionMode()
        {
            ParagraphExtractionModeEnum @ParagraphExtractionMode = default(ParagraphExtractionModeEnum);
            // ParagraphExtractionModeEnum is read by address through slot 27, in the same way as
            // the three-state enums.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, ParagraphExtractionModeEnum*, int>*) __OriginalVTables[0])[27](__Instance + __PointerAdjustment, &@ParagraphExtractionMode);
            Marshal.ThrowExceptionForHR(__ret);
            return @ParagraphExtractionMode;
        }

        public override void PutParagraphExtractionMode(ParagraphExtractionModeEnum Value)
        {
            // The mode is passed as a plain enum through slot 28, so no marshalling delegate is
            // needed.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, ParagraphExtractionModeEnum, int>*) __OriginalVTables[0])[28](__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <param name="FontFormattingDetectionParams">
        /// <para>([Out], [retval]).</para>
        /// <para>Requests the FontFormattingDetectionParams</para>
        /// <para>property.</para>
        /// </param>
        public override FREngine.FontFormattingDetectionParams GetFontFormattingDetectionParams()
        {
            FREngine.FontFormattingDetectionParams @FontFormattingDetectionParams = default(FREngine.FontFormattingDetectionParams);
            global::System.IntPtr __value = global::System.IntPtr.Zero;
            // Slot 29 returns the address of a font-formatting parameter object, not a copy of its
            // values.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, global::System.IntPtr*, int>*) __OriginalVTables[0])[29](__Instance + __PointerAdjustment, &__value);
            Marshal.ThrowExceptionForHR(__ret);
            // The new wrapper is cast to FontFormattingDetectionParams. Changes made through it
            // therefore act on the native object whose address was returned.
            @FontFormattingDetectionParams = (__value == IntPtr.Zero) ? null : (FontFormattingDetectionParams) IFontFormattingDetectionParams.__CreateInstance(__value, false);
            return @FontFormattingDetectionParams;
        }

        public override void PutFontFormattingDetectionParams(FREngine.FontFormattingDetectionParams Value)
        {
            // A null Value is sent as a zero address. Otherwise, only the native address of the
            // given object is passed to slot 30.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, global::System.IntPtr, int>*) __OriginalVTables[0])[30](__Instance + __PointerAdjustment, (Value is null) ? global::System.IntPtr.Zero : Value.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <param name="FontFormattingDetectionParams">
        /// <para>([Out], [retval] FontFormattingDetectionParams</para>
        /// <para>is of type VARIANT_BOOL.).</para>
        /// <para>Requests the DetectFontFormattingAtPageLevel</para>
        /// <para>Boolean property.</para>
        /// </param>
        public override bool GetDetectFontFormattingAtPageLevel()
        {
            bool @FontFormattingDetectionParams = default(bool);
            // The local shares its name with the font-formatting parameter object but holds a bool
            // read through slot 31.
            var __func = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new global::System.IntPtr(((void**) __OriginalVTables[0])[31]));
            int __ret = __func(__Instance + __PointerAdjustment, ref @FontFormattingDetectionParams);
            Marshal.ThrowExceptionForHR(__ret);
            return @FontFormattingDetectionParams;
        }

        public override void PutDetectFontFormattingAtPageLevel(bool Value)
        {
            var __func = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new global::System.IntPtr(((void**) __OriginalVTables[0])[32]));
            int __ret = __func(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <param name="Enabled">
        /// <para>([Out], [retval] Enabled is of type</para>
        /// <para>VARIANT_BOOL.).</para>
        /// <para>Requests the SynthesizeBusinessCards</para>
        /// <para>Boolean property.</para>
        /// </param>
        public override bool GetSynthesizeBusinessCards()
        {
            bool @Enabled = default(bool);
            // SynthesizeBusinessCards uses slots 33 and 34 and follows the same delegate pattern
            // as the other bool properties.
            var __func = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new global::System.IntPtr(((void**) __OriginalVTables[0])[33]));
            int __ret = __func(__Instance + __PointerAdjustment, ref @Enabled);
            Marshal.ThrowExceptionForHR(__ret);
            return @Enabled;
        }

        public override void PutSynthesizeBusinessCards(bool Value)
        {
            // This setter is called through the by-value bool delegate, at slot 34.
            var __func = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new global::System.IntPtr(((void**) __OriginalVTables[0])[34]));
            int __ret = __func(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <param name="IsSaveCharacterCoordinatesForAllVariants">
        /// <para>([Out], [retval] IsSaveCharacterCoordinatesForAllVariants</para>
        /// <para>is of type VARIANT_BOOL.).</para>
        /// <para>Requests the IsSaveCharacterCoordinatesForAllVariants</para>
        /// <para>Boolean property.</para>
        /// </param>
        public override bool GetSaveCharacterCoordinatesForAllVariants()
        {
            bool @IsSaveCharacterCoordinatesForAllVariants = default(bool);
            // SaveCharacterCoordinatesForAllVariants uses slots 35 and 36.
            var __func = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new global::System.IntPtr(((void**) __OriginalVTables[0])[35]));
            int __ret = __func(__Instance + __PointerAdjustment, ref @IsSaveCharacterCoordinatesForAllVariants);
            Marshal.ThrowExceptionForHR(__ret);
            return @IsSaveCharacterCoordinatesForAllVariants;
        }

        public override void PutSaveCharacterCoordinatesForAllVariants(bool Value)
        {
            // Value goes through the bool delegate and its marshalling, not a raw pointer call.
            var __func = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new global::System.IntPtr(((void**) __OriginalVTables[0])[36]));
            int __ret = __func(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <param name="BusinessCardSynthesisParams">
        /// <para>([Out], [retval]).</para>
        /// <para>Requests the IBusinessCardSynthesisParams</para>
        /// <para>object associated with the ISynthesisParamsForPage</para>
        /// <para>interface.</para>
        /// </param>
        public override FREngine.BusinessCardSynthesisParams GetBusinessCardSynthesisParams()
        {
            FREngine.BusinessCardSynthesisParams @BusinessCardSynthesisParams = default(FREngine.BusinessCardSynthesisParams);
            global::System.IntPtr __value = global::System.IntPtr.Zero;
            // Slot 37 returns the address of the business-card parameter object related to these
            // settings.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, global::System.IntPtr*, int>*) __OriginalVTables[0])[37](__Instance + __PointerAdjustment, &__value);
            Marshal.ThrowExceptionForHR(__ret);
            // A zero address returns null. Any other address is wrapped through
            // IBusinessCardSynthesisParams.__CreateInstance and cast to the concrete type.
            @BusinessCardSynthesisParams = (__value == IntPtr.Zero) ? null : (BusinessCardSynthesisParams) IBusinessCardSynthesisParams.__CreateInstance(__value, false);
            return @BusinessCardSynthesisParams;
        }

        public override void PutBusinessCardSynthesisParams(FREngine.BusinessCardSynthesisParams Value)
        {
            // Slot 38 receives either a zero address for a null Value or the given object's native
            // address.
            int __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, global::System.IntPtr, int>*) __OriginalVTables[0])[38](__Instance + __PointerAdjustment, (Value is null) ? global::System.IntPtr.Zero : Value.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        #endregion

        /// <summary>
        /// <para>([Supported in Profiles 4-9]).</para>
        /// <para>Increments the reference count of the interface.</para>
        /// <para>AddRef overrides the IUnknown method.</para>
        /// </summary>
        /// <returns>
        /// <para>Reference count after the increment.</para>
        /// </returns>
        public virtual uint AddRef()
        {
            // Slot 1 receives __Instance directly, without __PointerAdjustment. This matches the
            // other calls only because the adjustment is always zero in this class.
            var __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, uint>*) __OriginalVTables[0])[1](__Instance);
            return __ret;
        }

        /// <summary>
        /// <para>([Supported in Profiles 4-9]).</para>
        /// <para>Releases the reference count of the interface.</para>
        /// <para>Release overrides the IUnknown method. To conserve</para>
        /// <para>memory in your engine program, call Release</para>
        /// <para>whenever you are finished with an interface.</para>
        /// <para>The result of retrieving an interface automatically</para>
        /// <para>increments the interface's reference count. Each</para>
        /// <para>time you pass an interface pointer from one part</para>
        /// <para>of your engine program to another, the reference</para>
        /// <para>count of the object remains constant. Therefore,</para>
        /// <para>the reference count of an interface accurately</para>
        /// <para>reflects the number of instances an interface pointer</para>
        /// <para>occurs in an engine program.</para>
        /// </summary>
        /// <returns>
        /// <para>Reference count after the decrement.</para>
        /// </returns>
        public virtual uint Release()
        {
            // Slot 2 lowers the native count and returns the new value. Dispose calls it, so every
            // Dispose path releases one reference.
            var __ret = ((delegate* unmanaged[Cdecl] <global::System.IntPtr, uint>*) __OriginalVTables[0])[2](__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            // Passing true marks a call made from user code rather than from the finalizer.
            Dispose(disposing : true);
            // Once Dispose has run, the finalizer is cancelled, so it will not call Release a
            // second time for this wrapper.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The native reference is dropped before the base class runs its own cleanup, while
            // __OriginalVTables and __Instance are still in place.
            if (!__released)
            {
                __released = true;
                Release();
            }
            // The base class receives the same disposing flag, so it can tell a Dispose call apart
            // from finalization.
            base.Dispose(disposing);
        }

        ~ISynthesisParamsForPageInternal()
        {
            // Runs only when Dispose was never called. It still releases the native reference, but
            // does so on the finalizer thread.
            Dispose(disposing : false);
        }

    }
}
