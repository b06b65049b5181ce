/*
 * Wraps one native character-parameters object whose functions are reached through a table of
 * function pointers read from the object's first word. Each getter or setter takes the function at
 * a fixed slot of that table and turns it into a delegate. It calls the delegate with the object
 * pointer plus an argument, or with a pointer to a local that receives the result. Any failing
 * status code becomes an exception through Marshal.ThrowExceptionForHR. The constructors capture
 * the table once, the AddRef and Release slots manage the native reference count, and both Dispose
 * and the finalizer end in a Release call.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Every call in this class indexes __OriginalVTables[0], so an instance must be built by one
    /// of the two constructors below. No delegate is cached: each method looks up its function
    /// pointer and builds a delegate again on every call.
    /// </summary>
    internal unsafe class ICharParamsInternal : FREngine.ICharParams, IDisposable
    {
        /// <summary>
        /// Copies the struct by value into a new block from Marshal.AllocHGlobal, whose size is
        /// exactly sizeof(ICharParams.__Internal). The garbage collector never moves that block, so
        /// the returned pointer can serve as a stable object address.
        /// </summary>
        private static void* __CopyValue(ICharParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ICharParams.__Internal));
            *(ICharParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained pointer constructor runs first with the copied block. By the time this body
        /// runs, __Instance and the table snapshot are already set, so the ownership flag and the
        /// map entry both refer to the copy.
        /// </summary>
        internal ICharParamsInternal(ICharParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Only this value-copying path sets the ownership flag; the pointer constructor leaves
            // it untouched, so wrappers around existing native objects do not claim them.
            __ownsNativeInstance = true;
            // Registers this wrapper in NativeToManagedMap under the copy's address, so a later
            // lookup of that address returns this same instance.
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object at the given address without copying it and without
        /// setting the ownership flag.
        /// </summary>
        internal ICharParamsInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // With the adjustment fixed at zero, the pointer passed to every call below equals
            // __Instance. That is why AddRef and Release can pass __Instance alone and still reach
            // the same object.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the object's first pointer-sized word, the address of its function table,
            // exactly once. Every method indexes this snapshot, so a table swapped on the native
            // side after construction would not be seen.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// <para>Gets the application interface pointer of the original tree.</para>
        /// </summary>
        public override IEngine GetApplication()
        {
            // The result starts as null, so native__ret below always starts as the zero pointer;
            // the callee writes the engine's address into it through pNative__ret.
            FREngine.IEngine @__ret = null;
            // Slot 7 lies at byte offset 7 * 8 = 56 into the table, 8 being the pointer size every
            // offset in this class assumes. Apart from AddRef and Release at slots 1 and 2, this
            // is the lowest slot the class uses.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 7 * 8)));
            var native__ret = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            // Hands the callee the address of the local, where it stores the resulting pointer;
            // the local lives until the method returns, well past the call.
            var pNative__ret = new IntPtr(&native__ret);
            var __result0 = ___ret(__Instance + __PointerAdjustment, pNative__ret);
            // Throws for a failing status before the wrapping step, so no wrapper is ever built
            // around a pointer from a failed call.
            Marshal.ThrowExceptionForHR(__result0);
            // A zero pointer becomes null and any other address is wrapped by
            // IEngine.__CreateInstance. Every object-valued getter below follows this same
            // pattern.
            @__ret = native__ret == global::System.IntPtr.Zero ? null : IEngine.__CreateInstance(native__ret);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>in boldface.</para>
        /// </summary>
        public override bool GetIsBold()
        {
            // Starts false only so the local is assigned; the callee overwrites it through the ref
            // argument.
            bool @__ret = false;
            // Getters and setters sit in adjacent slots, getter first: this read is slot 8 at
            // offset 64, and PutIsBold is slot 9.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 8 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref @__ret);
            // On a failing status this throws before the return, so a caller never sees the
            // placeholder false as if it were the real flag.
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>in boldface.</para>
        /// </summary>
        public override void PutIsBold(bool Value)
        {
            // Slot 9, offset 9 * 8 = 72. The flag goes across by value, and the function returns
            // only a status code, which the next line checks.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 9 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>italic.</para>
        /// </summary>
        public override bool GetIsItalic()
        {
            bool @__ret = false;
            // Slot 10 at offset 80 reads the flag and slot 11 sets it, continuing the
            // getter-then-setter pairing.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 10 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref @__ret);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>italic.</para>
        /// </summary>
        public override void PutIsItalic(bool Value)
        {
            // Slot 11, offset 88. A nonnegative status returns normally; a negative one throws.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 11 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>underlined.</para>
        /// </summary>
        public override bool GetIsUnderlined()
        {
            bool @__ret = false;
            // Slot 12, offset 96. Same flow as GetIsBold: read through a ref bool, check the
            // status, return the value.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 12 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref @__ret);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>underlined.</para>
        /// </summary>
        public override void PutIsUnderlined(bool Value)
        {
            // Slot 13, offset 104.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 13 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>strikeout.</para>
        /// </summary>
        public override bool GetIsStrikeout()
        {
            bool @__ret = false;
            // Slot 14, offset 112.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 14 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref @__ret);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>strikeout.</para>
        /// </summary>
        public override void PutIsStrikeout(bool Value)
        {
            // Slot 15, offset 120.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 15 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>subscript.</para>
        /// </summary>
        public override bool GetIsSubscript()
        {
            bool @__ret = false;
            // Slot 16, offset 128. Subscript and superscript are separate flags with separate
            // slots.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 16 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref @__ret);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>subscript.</para>
        /// </summary>
        public override void PutIsSubscript(bool Value)
        {
            // Slot 17, offset 136. Nothing in this class stops subscript and superscript from both
            // being set; any such rule rests with the native object.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 17 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>superscript.</para>
        /// </summary>
        public override bool GetIsSuperscript()
        {
            bool @__ret = false;
            // Slot 18, offset 144.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 18 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref @__ret);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>superscript.</para>
        /// </summary>
        public override void PutIsSuperscript(bool Value)
        {
            // Slot 19, offset 152.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 19 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>in small caps.</para>
        /// </summary>
        public override bool GetIsSmallCaps()
        {
            bool @__ret = false;
            // Slot 20, offset 160.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 20 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref @__ret);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>in small caps.</para>
        /// </summary>
        public override void PutIsSmallCaps(bool Value)
        {
            // Slot 21, offset 168.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 21 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>displayed as suspicious.</para>
        /// </summary>
        public override bool GetIsSuspicious()
        {
            bool @__ret = false;
            // Slot 22, offset 176.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 22 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref @__ret);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text should be</para>
        /// <para>displayed as suspicious.</para>
        /// </summary>
        public override void PutIsSuspicious(bool Value)
        {
            // Slot 23, offset 184. This setter writes the stored flag through the same kind of
            // call as the styling flags above.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 23 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected character is</para>
        /// <para>proofed.</para>
        /// </summary>
        public override bool GetIsProofed()
        {
            bool @__ret = false;
            // Slot 24, offset 192.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 24 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref @__ret);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected character is</para>
        /// <para>proofed.</para>
        /// </summary>
        public override void PutIsProofed(bool Value)
        {
            // Slot 25, offset 200. This is the last of the boolean getter and setter pairs that
            // run without a break from slot 8.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 25 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Copies the character parameters as part of the copy operation.</para>
        /// </summary>
        public override void CopyFrom(ICharParams From)
        {
            // Slot 26, offset 208. The copy direction is from the argument into this object, which
            // is the one passed first.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 26 * 8)));
            // A null source is not rejected here but passed on as the zero pointer. Any handling
            // of it, and the status that results, come from the native side.
            var native_From = From == null ? global::System.IntPtr.Zero : From.__Instance;
            // Only the source's native address crosses over; the managed From wrapper itself is
            // neither changed nor released.
            var __result0 = ___ret(__Instance + __PointerAdjustment, native_From);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets the language that is associated with the selected text.</para>
        /// <para>See LanguageIdEnum for more information.</para>
        /// </summary>
        public override LanguageIdEnum GetLanguageId()
        {
            LanguageIdEnum __ret;
            // The enum local is unassigned when its address is taken; the callee fills it, and on
            // failure the throw keeps that unfilled value from being returned.
            LanguageIdEnum* pU__ret = &__ret;
            // Slot 27, offset 216.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_LanguageIdEnumPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 27 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, pU__ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>Gets and sets the language that is associated with the selected text.</para>
        /// <para>See LanguageIdEnum for more information.</para>
        /// </summary>
        public override void PutLanguageId(LanguageIdEnum Value)
        {
            // Slot 28, offset 224. The enum goes across as its underlying value, so a value
            // outside the named members still reaches the engine unchecked here.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_LanguageIdEnum>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 28 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets the name of the language that is associated with the</para>
        /// <para>selected Text.</para>
        /// </summary>
        public override string GetLanguageName()
        {
            // The local gets an initial value only so it can be passed by ref; the delegate's
            // marshaling replaces it with the native result.
            string __ret = "";
            // Slot 29, offset 232.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 29 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>Gets and sets the name of the language that is associated with the</para>
        /// <para>selected Text.</para>
        /// </summary>
        public override void PutLanguageName(string Value)
        {
            // Slot 30, offset 240. The id and the name have separate setters, and nothing in this
            // class keeps the two consistent with each other.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 30 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets the font size [1/20 Point] of the selected text.</para>
        /// </summary>
        public override int GetFontSize()
        {
            // The unit is twentieths of a point, so a result of 240 means 240 / 20 = 12 pt.
            int @__ret = default(int);
            // Slot 31, offset 248.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 31 * 8)));
            // The address of a stack local is taken directly; a local cannot be moved by the
            // garbage collector, so no fixed block is needed.
            var __ret_ = &@__ret;
            var __result0 = ___ret(__Instance + __PointerAdjustment, __ret_);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets the font size [1/20 Point] of the selected text.</para>
        /// </summary>
        public override void PutFontSize(int Value)
        {
            // Slot 32, offset 256. To request 10.5 pt, pass 10.5 * 20 = 210; the value is not
            // range-checked here.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 32 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets the name of the font that is associated with the selected text.</para>
        /// </summary>
        public override string GetFontName()
        {
            string __ret = "";
            // Slot 33, offset 264. There is no separate name setter; the name changes only through
            // SetFont, together with the type.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 33 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>Gets the font type that is associated with the selected text. See</para>
        /// <para>FontTypeEnum for more information.</para>
        /// </summary>
        public override FontTypeEnum GetFontType()
        {
            FontTypeEnum __ret;
            FontTypeEnum* pU__ret = &__ret;
            // Slot 34, offset 272. As with the language id, the enum local is filled by the
            // callee, and a failure throws before the return.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_FontTypeEnumPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 34 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, pU__ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>Sets the font name and type of the selected text.</para>
        /// </summary>
        public override void SetFont(string FontName, FontTypeEnum FontType)
        {
            // Slot 35, offset 280. Name and type go across in one call, so they are set together
            // rather than in two separate steps.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr_FREngine_FontTypeEnum>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 35 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, FontName, FontType);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets the horizontal scaling factor [Percent 0-400] of the</para>
        /// <para>selected text.</para>
        /// </summary>
        public override int GetHorizontalScale()
        {
            // The value is a percentage: 100 keeps the normal width and 200 doubles it, within the
            // documented range of 0 to 400.
            int @__ret = default(int);
            // Slot 36, offset 288.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 36 * 8)));
            var __ret_ = &@__ret;
            var __result0 = ___ret(__Instance + __PointerAdjustment, __ret_);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets the horizontal scaling factor [Percent 0-400] of the</para>
        /// <para>selected text.</para>
        /// </summary>
        public override void PutHorizontalScale(int Value)
        {
            // Slot 37, offset 296. Values outside 0 to 400 are not rejected here; whether the call
            // fails depends on the returned status.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 37 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets the spacing [1/20 Point] between characters of the</para>
        /// <para>selected text.</para>
        /// </summary>
        public override int GetSpacing()
        {
            // Also in twentieths of a point: a result of 40 means 40 / 20 = 2 pt of spacing.
            int @__ret = default(int);
            // Slot 38, offset 304.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 38 * 8)));
            var __ret_ = &@__ret;
            var __result0 = ___ret(__Instance + __PointerAdjustment, __ret_);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets the spacing [1/20 Point] between characters of the</para>
        /// <para>selected text.</para>
        /// </summary>
        public override void PutSpacing(int Value)
        {
            // Slot 39, offset 312.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 39 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets the font baseline [1/20 Point] positioning of the</para>
        /// <para>selected text.</para>
        /// </summary>
        public override int GetBaseLine()
        {
            int @__ret = default(int);
            // Slot 40, offset 320. The value is in twentieths of a point, like font size and
            // spacing.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 40 * 8)));
            var __ret_ = &@__ret;
            var __result0 = ___ret(__Instance + __PointerAdjustment, __ret_);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets the font baseline [1/20 Point] positioning of the</para>
        /// <para>selected text.</para>
        /// </summary>
        public override void PutBaseLine(int Value)
        {
            // Slot 41, offset 328.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 41 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets the shade of gray as a percentage [0.100] for the</para>
        /// <para>selected text. 0 is white and 100 is black.</para>
        /// </summary>
        public override int GetColor()
        {
            // This is a gray percentage, not a color triple: 0 is white, 100 is black and 50 is a
            // mid gray.
            int @__ret = default(int);
            // Slot 42, offset 336.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 42 * 8)));
            var __ret_ = &@__ret;
            var __result0 = ___ret(__Instance + __PointerAdjustment, __ret_);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets the shade of gray as a percentage [0.100] for the</para>
        /// <para>selected text. 0 is white and 100 is black.</para>
        /// </summary>
        public override void PutColor(int Value)
        {
            // Slot 43, offset 344. The value is not clamped to 0 through 100 before it is sent.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 43 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets the coordinate of the left edge of the selected character's</para>
        /// <para>bounding box [Pixel].</para>
        /// </summary>
        public override int GetLeft()
        {
            int @__ret = default(int);
            // Slot 44, offset 352. The four edge getters occupy slots 44 to 47 in the order left,
            // top, right, bottom, which is also SetRect's argument order.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 44 * 8)));
            var __ret_ = &@__ret;
            var __result0 = ___ret(__Instance + __PointerAdjustment, __ret_);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets the coordinate of the top edge of the selected character's</para>
        /// <para>bounding box [Pixel].</para>
        /// </summary>
        public override int GetTop()
        {
            int @__ret = default(int);
            // Slot 45, offset 360. Each edge is a separate native call, so reading the whole box
            // takes four calls and four status checks.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 45 * 8)));
            var __ret_ = &@__ret;
            var __result0 = ___ret(__Instance + __PointerAdjustment, __ret_);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets the coordinate of the right edge of the selected character's</para>
        /// <para>bounding box [Pixel].</para>
        /// </summary>
        public override int GetRight()
        {
            int @__ret = default(int);
            // Slot 46, offset 368.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 46 * 8)));
            var __ret_ = &@__ret;
            var __result0 = ___ret(__Instance + __PointerAdjustment, __ret_);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets the coordinate of the bottom edge of the selected character's</para>
        /// <para>bounding box [Pixel].</para>
        /// </summary>
        public override int GetBottom()
        {
            int @__ret = default(int);
            // Slot 47, offset 376.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 47 * 8)));
            var __ret_ = &@__ret;
            var __result0 = ___ret(__Instance + __PointerAdjustment, __ret_);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Sets the bounding box for the selected character.</para>
        /// </summary>
        public override void SetRect(int Left, int Top, int Right, int Bottom)
        {
            // Slot 48, offset 384. This single setter replaces all four edges at once; there are
            // no per-edge setters.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int_int_int_int>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 48 * 8)));
            // Nothing here checks that left is at most right or that top is at most bottom; the
            // four values go across exactly as given.
            var __result0 = ___ret(__Instance + __PointerAdjustment, Left, Top, Right, Bottom);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Retrieves the collection of alternative recognitions for the</para>
        /// <para>selected character.</para>
        /// </summary>
        public override ICharacterRecognitionVariants GetCharacterRecognitionVariants()
        {
            FREngine.ICharacterRecognitionVariants @__ret = null;
            // Slot 49, offset 392.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 49 * 8)));
            var native__ret = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var pNative__ret = new IntPtr(&native__ret);
            var __result0 = ___ret(__Instance + __PointerAdjustment, pNative__ret);
            Marshal.ThrowExceptionForHR(__result0);
            // A zero pointer yields null, so a caller must handle a character that has no variant
            // collection.
            @__ret = native__ret == global::System.IntPtr.Zero ? null : ICharacterRecognitionVariants.__CreateInstance(native__ret);
            return @__ret;
        }

        /// <summary>
        /// <para>Retrieves a collection of the word recognitions that contains the</para>
        /// <para>selected character.</para>
        /// </summary>
        public override IWordRecognitionVariants GetWordRecognitionVariants()
        {
            FREngine.IWordRecognitionVariants @__ret = null;
            // Slot 50, offset 400. The result is wrapped by
            // IWordRecognitionVariants.__CreateInstance only when the pointer is nonzero.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 50 * 8)));
            var native__ret = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var pNative__ret = new IntPtr(&native__ret);
            var __result0 = ___ret(__Instance + __PointerAdjustment, pNative__ret);
            Marshal.ThrowExceptionForHR(__result0);
            @__ret = native__ret == global::System.IntPtr.Zero ? null : IWordRecognitionVariants.__CreateInstance(native__ret);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets the index of the character recognition variant object that is</para>
        /// <para>associated with the selected character within the recognition engines</para>
        /// <para>proposed alternatives. Zero-based.</para>
        /// </summary>
        public override int GetCharacterRecognitionVariantIndex()
        {
            int @__ret = default(int);
            // Slot 51, offset 408. The index is zero-based, so 0 refers to the first entry of the
            // collection that GetCharacterRecognitionVariants returns.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 51 * 8)));
            var __ret_ = &@__ret;
            var __result0 = ___ret(__Instance + __PointerAdjustment, __ret_);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Retrieves the character recognition variant object that is</para>
        /// <para>associated with the selected character.</para>
        /// </summary>
        public override ICharacterRecognitionVariant GetSelectedCharacterRecognitionVariant()
        {
            FREngine.ICharacterRecognitionVariant @__ret = null;
            // Slot 52, offset 416. This returns the selected variant object itself, while the
            // previous getter returns only its position.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 52 * 8)));
            var native__ret = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var pNative__ret = new IntPtr(&native__ret);
            var __result0 = ___ret(__Instance + __PointerAdjustment, pNative__ret);
            Marshal.ThrowExceptionForHR(__result0);
            @__ret = native__ret == global::System.IntPtr.Zero ? null : ICharacterRecognitionVariant.__CreateInstance(native__ret);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets the region within which character recognition occurred.</para>
        /// </summary>
        public override IRegion GetCharacterRegion()
        {
            FREngine.IRegion @__ret = null;
            // Slot 53, offset 424.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 53 * 8)));
            var native__ret = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var pNative__ret = new IntPtr(&native__ret);
            var __result0 = ___ret(__Instance + __PointerAdjustment, pNative__ret);
            Marshal.ThrowExceptionForHR(__result0);
            @__ret = native__ret == global::System.IntPtr.Zero ? null : IRegion.__CreateInstance(native__ret);
            return @__ret;
        }

        /// <summary>
        /// <para>Sets the region in which to invoke the character recognition</para>
        /// <para>algorithm.</para>
        /// </summary>
        public override void PutCharacterRegion(IRegion Result)
        {
            // Slot 54, offset 432. The setter takes the same IRegion type that the getter returns.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 54 * 8)));
            // A null region goes across as the zero pointer; this class does not reject it.
            var native_Result = Result == null ? global::System.IntPtr.Zero : Result.__Instance;
            var __result0 = ___ret(__Instance + __PointerAdjustment, native_Result);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Gets and sets the font style for the selected text.</para>
        /// </summary>
        public override IFontStyle GetFontStyle()
        {
            FREngine.IFontStyle @__ret = null;
            // Slot 55, offset 440.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 55 * 8)));
            var native__ret = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var pNative__ret = new IntPtr(&native__ret);
            var __result0 = ___ret(__Instance + __PointerAdjustment, pNative__ret);
            Marshal.ThrowExceptionForHR(__result0);
            @__ret = native__ret == global::System.IntPtr.Zero ? null : IFontStyle.__CreateInstance(native__ret);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets the font style for the selected text.</para>
        /// </summary>
        public override void PutFontStyle(IFontStyle Value)
        {
            // Slot 56, offset 448.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 56 * 8)));
            // A null style is passed on as the zero pointer, just as in PutCharacterRegion and
            // CopyFrom.
            var native_Value = Value == null ? global::System.IntPtr.Zero : Value.__Instance;
            var __result0 = ___ret(__Instance + __PointerAdjustment, native_Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Retrieves a value indicating whether the selected character was</para>
        /// <para>recognized from a source content object.</para>
        /// </summary>
        public override bool GetIsFromSourceContent()
        {
            bool @__ret = false;
            // Slot 57, offset 456. This flag is read-only: the next slot belongs to
            // GetIsWordLeftmost, so no setter sits between them.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 57 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref @__ret);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text is at the</para>
        /// <para>left side of a word.</para>
        /// </summary>
        public override bool GetIsWordLeftmost()
        {
            bool @__ret = false;
            // Slot 58, offset 464.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 58 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref @__ret);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Gets and sets a value indicating whether the selected text is at the</para>
        /// <para>left side of a word.</para>
        /// </summary>
        public override void PutIsWordLeftmost(bool Value)
        {
            // Slot 59, offset 472.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 59 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Retrieves a value indicating whether the selected text is the first</para>
        /// <para>character of a word.</para>
        /// </summary>
        public override bool GetIsWordFirst()
        {
            bool @__ret = false;
            // Slot 60, offset 480.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 60 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref @__ret);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Sets a value indicating whether the selected text is the first</para>
        /// <para>character of a word.</para>
        /// </summary>
        public override void PutIsWordFirst(bool Value)
        {
            // Slot 61, offset 488.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 61 * 8)));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>Retrieves the probability that the recognized item is in error.</para>
        /// </summary>
        public override int GetErrorProbability()
        {
            int @__ret = default(int);
            // Slot 62, offset 496, the highest slot this class uses. The value is read-only, with
            // no matching setter.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 62 * 8)));
            var __ret_ = &@__ret;
            var __result0 = ___ret(__Instance + __PointerAdjustment, __ret_);
            Marshal.ThrowExceptionForHR(__result0);
            return @__ret;
        }

        /// <summary>
        /// <para>Increments the reference count for an interface on an object. This</para>
        /// <para>method should be called for every new copy of a reference to an</para>
        /// <para>interface.</para>
        /// </summary>
        public virtual uint AddRef()
        {
            // Slot 1 at offset 8, following the standard COM layout in which QueryInterface is
            // slot 0. There is no status check because this function returns the new count rather
            // than a status code.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8)));
            var __result0 = ___ret(__Instance);
            // Returns the count exactly as the native side reports it.
            return __result0;
        }

        /// <summary>
        /// <para>Decrements the reference count for an interface on an object.</para>
        /// </summary>
        public virtual uint Release()
        {
            // Slot 2, offset 16. Each Release should balance one reference the wrapper holds;
            // calling it more often than that drops references the wrapper does not own.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 2 * 8)));
            // Passes __Instance without the adjustment, which reaches the same object while the
            // adjustment stays zero.
            var __result0 = ___ret(__Instance);
            return __result0;
        }

        public override void Dispose()
        {
            // Goes through the shared Dispose(bool) path, so explicit disposal and finalization
            // run the same Release step.
            Dispose(disposing: true);
            // Suppressing finalization after disposal keeps the finalizer from running Release a
            // second time for the same reference.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs first on both paths, at most once per wrapper, whatever disposing says,
            // and only then does the base class do its own cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ICharParamsInternal()
        {
            // Runs when the object was not disposed and finalization was not suppressed, and
            // passes false so the base class can tell this path from an explicit Dispose.
            Dispose(disposing: false);
        }
    }
}
