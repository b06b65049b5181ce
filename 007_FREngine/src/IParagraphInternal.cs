/*
 * Wraps a native paragraph object by calling through its function table: each member reads a
 * function pointer at a fixed byte offset in the table saved at construction, turns it into a
 * delegate, and calls it with the instance pointer plus the adjustment. Each native call returns a
 * status code, and Marshal.ThrowExceptionForHR turns a failure code into an exception before any
 * result is read. Results come back through out-pointers as plain ints, strings, or interface
 * pointers wrapped by the matching type's __CreateInstance. Entries are read 8 bytes apart, so the
 * layout assumes pointer-sized 8-byte slots. Both disposal and finalization end in Release, which
 * gives up this wrapper's reference on the native object.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class IParagraphInternal : global::FREngine.IParagraph, IDisposable
    {
        /// <summary>
        /// Copies the struct into unmanaged memory from AllocHGlobal, sized by sizeof of that
        /// struct, so the pointer constructor gets a stable address that the garbage collector
        /// never moves; the copy is a plain bitwise store of the whole value.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IParagraph.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IParagraph.__Internal));
            *(global::FREngine.IParagraph.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Wraps a private unmanaged copy of the struct. Chaining to the pointer constructor first
        /// means __Instance and the table snapshot exist before this body runs, so the map entry is
        /// keyed by the copied address rather than by anything the caller holds.
        /// </summary>
        internal IParagraphInternal(global::FREngine.IParagraph.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // The memory came from __CopyValue in this constructor, so this wrapper is flagged as
            // its owner, unlike wrappers built from the pointer constructor alone.
            __ownsNativeInstance = true;
            // Registers this wrapper under its native address so a later lookup by that address
            // finds this same object.
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native pointer as it stands: nothing is copied, no ownership flag is
        /// set and no map entry is written.
        /// </summary>
        internal IParagraphInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // With a zero adjustment, every call below passes __Instance itself as the native
            // instance argument.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized word at the native object's address, its function
            // table pointer, and keeps it as the only snapshot; every later call looks slots up in
            // this saved table, so a table swapped in on the native side afterwards is not seen.
            __OriginalVTables = new void*[] {*(void**) ((long) __Instance + 0)};
        }

        /// <summary>
        /// Looks up the entry at byte offset 56 (index 7 when entries are 8 bytes, counting from
        /// zero). __ptr0 starts at zero because __result0 is still null; its address is passed to
        /// native code, which writes the returned interface pointer into it.
        /// </summary>
        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __result0 = default(global::FREngine.IEngine);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 56);
            var __ptr0 = (__result0 is null) ? global::System.IntPtr.Zero : __result0.__Instance;
            var __ptr1 = new IntPtr((void*) &__ptr0);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, __ptr1);
            // ThrowExceptionForHR throws only for failure codes, so __ptr0 is read only after a
            // successful call.
            Marshal.ThrowExceptionForHR(__ret);
            // A zero pointer after success gives null rather than a wrapper, so callers must check
            // the result.
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ptr0);
            return __result0;
        }

        /// <summary>
        /// Same out-pointer pattern at offset 64; the pointer is wrapped by
        /// IParagraphParams.__CreateInstance and returned through the declared ParagraphParams
        /// type.
        /// </summary>
        public override global::FREngine.ParagraphParams GetExtendedParams()
        {
            global::FREngine.ParagraphParams __result0 = default(global::FREngine.ParagraphParams);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 64);
            var __ptr0 = (__result0 is null) ? global::System.IntPtr.Zero : __result0.__Instance;
            var __ptr1 = new IntPtr((void*) &__ptr0);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : (ParagraphParams) global::FREngine.IParagraphParams.__CreateInstance(__ptr0);
            return __result0;
        }

        /// <summary>
        /// A setter passes the caller's object as its own native pointer instead of an out-pointer;
        /// a null Value is sent as a zero pointer, and any failure code the native method returns
        /// for it becomes an exception.
        /// </summary>
        public override void PutExtendedParams(global::FREngine.ParagraphParams Value)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 72);
            var __ptr0 = (Value is null) ? global::System.IntPtr.Zero : Value.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, __ptr0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Offset 80; yields null when native code leaves the out-pointer at zero.
        /// </summary>
        public override global::FREngine.IParagraphLines GetLines()
        {
            global::FREngine.IParagraphLines __result0 = default(global::FREngine.IParagraphLines);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 80);
            var __ptr0 = (__result0 is null) ? global::System.IntPtr.Zero : __result0.__Instance;
            var __ptr1 = new IntPtr((void*) &__ptr0);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.IParagraphLines.__CreateInstance(__ptr0);
            return __result0;
        }

        /// <summary>
        /// Offset 88; the written pointer is wrapped by IWords.__CreateInstance.
        /// </summary>
        public override global::FREngine.IWords GetWords()
        {
            global::FREngine.IWords __result0 = default(global::FREngine.IWords);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 88);
            var __ptr0 = (__result0 is null) ? global::System.IntPtr.Zero : __result0.__Instance;
            var __ptr1 = new IntPtr((void*) &__ptr0);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.IWords.__CreateInstance(__ptr0);
            return __result0;
        }

        /// <summary>
        /// The four edge getters (offsets 96, 104, 112 and 120) pass the address of a stack local,
        /// which needs no pinning because locals do not move; the result stays 0 if native code
        /// succeeds without writing it.
        /// </summary>
        public override int GetLeft()
        {
            int Result = default(int);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 96);
            // __ptr0 and __ptr1 hold the same address; only __ptr1 is passed.
            var __ptr0 = &Result;
            var __ptr1 = __ptr0;
            var __ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            return Result;
        }

        public override int GetTop()
        {
            int Result = default(int);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 104);
            var __ptr0 = &Result;
            var __ptr1 = __ptr0;
            var __ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            return Result;
        }

        public override int GetRight()
        {
            int Result = default(int);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 112);
            var __ptr0 = &Result;
            var __ptr1 = __ptr0;
            var __ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            return Result;
        }

        public override int GetBottom()
        {
            int Result = default(int);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 120);
            var __ptr0 = &Result;
            var __ptr1 = __ptr0;
            var __ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            return Result;
        }

        /// <summary>
        /// The text comes back through a ref string seeded with an empty string at offset 128; how
        /// it crosses the boundary is set by the Func_int_IntPtr_charPtrPtr delegate type, and the
        /// value is returned only after the status check passes.
        /// </summary>
        public override string GetText()
        {
            var __text0 = "";
            var __slot = *(void**) ((long) __OriginalVTables[0] + 128);
            var __ret = ((Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref __text0);
            Marshal.ThrowExceptionForHR(__ret);
            var __result0 = __text0;
            return __result0;
        }

        /// <summary>
        /// Offset 136; same int out-pointer pattern as the edge getters.
        /// </summary>
        public override int GetLength()
        {
            int __result0 = default(int);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 136);
            var __ptr0 = &__result0;
            var __ptr1 = __ptr0;
            var __ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        /// <summary>
        /// Returns void, so output can only land in the ICharParams object the caller supplies; its
        /// native pointer goes in after Position, and a null Result is sent as a zero pointer.
        /// </summary>
        public override void GetCharParams(int Position, global::FREngine.ICharParams Result)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 144);
            var __ptr0 = (Result is null) ? global::System.IntPtr.Zero : Result.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Position, __ptr0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Forwards Position, Count, the params pointer and both masks unchanged, in the order the
        /// Func_int_IntPtr_int_int_IntPtr_int_int delegate declares; swapping any two ints would
        /// still compile but send them to the wrong native parameters.
        /// </summary>
        public override void SetCharParams(int Position, int Count, global::FREngine.ICharParams Params,
            int CharFlagMask, int StyleFlagMask)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 152);
            var __ptr0 = (Params is null) ? global::System.IntPtr.Zero : Params.__Instance;
            var __ret =
                ((Delegates.Func_int_IntPtr_int_int_IntPtr_int_int) Marshal.GetDelegateForFunctionPointer(
                    new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int_IntPtr_int_int)))(
                    __Instance + __PointerAdjustment, Position, Count, __ptr0, CharFlagMask, StyleFlagMask);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Passes Position and both masks as given; native code writes the result through a pointer
        /// to the stack local Count, which is then returned.
        /// </summary>
        public override int NextGroup(int Position, int CharFlagMask, int StyleFlagMask)
        {
            int Count = default(int);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 160);
            var __ptr0 = &Count;
            var __ptr1 = __ptr0;
            var __ret =
                ((Delegates.Func_int_IntPtr_int_int_int_intPtr) Marshal.GetDelegateForFunctionPointer(
                    new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int_int_intPtr)))(
                    __Instance + __PointerAdjustment, Position, CharFlagMask, StyleFlagMask, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            return Count;
        }

        /// <summary>
        /// The managed string goes straight to the delegate, so its conversion follows that
        /// delegate's declared marshalling; Params may be null and is then sent as a zero pointer.
        /// </summary>
        public override void Insert(int Position, string String, global::FREngine.ICharParams Params)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 168);
            var __ptr0 = (Params is null) ? global::System.IntPtr.Zero : Params.__Instance;
            var __ret =
                ((Delegates.Func_int_IntPtr_int_charPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                    new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_charPtr_IntPtr)))(
                    __Instance + __PointerAdjustment, Position, String, __ptr0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Despite its name, Result starts null and serves only as the out-slot: native code writes
        /// an interface pointer for Pos into __ptr0, and a new ICharParams wrapper is built from it
        /// only when that pointer is nonzero.
        /// </summary>
        public override global::FREngine.ICharParams GetDropCapCharParams(int Pos)
        {
            global::FREngine.ICharParams Result = default(global::FREngine.ICharParams);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 176);
            var __ptr0 = (Result is null) ? global::System.IntPtr.Zero : Result.__Instance;
            var __ptr1 = new IntPtr((void*) &__ptr0);
            var __ret =
                ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Pos, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            Result = __ptr0 == IntPtr.Zero ? null : global::FREngine.ICharParams.__CreateInstance(__ptr0);
            return Result;
        }

        /// <summary>
        /// Getter at offset 184; it pairs with the setter at offset 192 below.
        /// </summary>
        public override int GetDropCapCharsCount()
        {
            int __result0 = default(int);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 184);
            var __ptr0 = &__result0;
            var __ptr1 = __ptr0;
            var __ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        /// <summary>
        /// Passes Value by value; no out-pointer is involved.
        /// </summary>
        public override void PutDropCapCharsCount(int Value)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 192);
            var __ret = ((Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_int)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// When ToPos is omitted, -1 is forwarded unchanged; only the native method gives it
        /// meaning.
        /// </summary>
        public override void Remove(int FromPos, int ToPos = -1)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 200);
            var __ret =
                ((Delegates.Func_int_IntPtr_int_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(Delegates.Func_int_IntPtr_int_int)))(__Instance + __PointerAdjustment, FromPos, ToPos);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Same ref-string pattern as GetText, with FromPos and ToPos placed before the ref
        /// argument.
        /// </summary>
        public override string Range(int FromPos, int ToPos)
        {
            var __text0 = "";
            var __slot = *(void**) ((long) __OriginalVTables[0] + 208);
            var __ret =
                ((Delegates.Func_int_IntPtr_int_int_charPtrPtr) Marshal.GetDelegateForFunctionPointer(
                    new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int_charPtrPtr)))(
                    __Instance + __PointerAdjustment, FromPos, ToPos, ref __text0);
            Marshal.ThrowExceptionForHR(__ret);
            var __result0 = __text0;
            return __result0;
        }

        /// <summary>
        /// Offset 216; the written pointer is wrapped by ITabPositions.__CreateInstance.
        /// </summary>
        public override global::FREngine.ITabPositions GetTabPositions()
        {
            global::FREngine.ITabPositions __result0 = default(global::FREngine.ITabPositions);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 216);
            var __ptr0 = (__result0 is null) ? global::System.IntPtr.Zero : __result0.__Instance;
            var __ptr1 = new IntPtr((void*) &__ptr0);
            var __ret =
                ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.ITabPositions.__CreateInstance(__ptr0);
            return __result0;
        }

        /// <summary>
        /// Position precedes the out-pointer; null comes back when native code leaves that pointer
        /// zero, so callers must check before use.
        /// </summary>
        public override global::FREngine.IHyperlink get_Hyperlink(int Position)
        {
            global::FREngine.IHyperlink __result0 = default(global::FREngine.IHyperlink);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 224);
            var __ptr0 = (__result0 is null) ? global::System.IntPtr.Zero : __result0.__Instance;
            var __ptr1 = new IntPtr((void*) &__ptr0);
            var __ret =
                ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Position, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.IHyperlink.__CreateInstance(__ptr0);
            return __result0;
        }

        /// <summary>
        /// Position and Count are forwarded as given; a null Value is sent as a zero pointer.
        /// </summary>
        public override void SetHyperlink(int Position, int Count, global::FREngine.IHyperlink Value)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 232);
            var __ptr0 = (Value is null) ? global::System.IntPtr.Zero : Value.__Instance;
            var __ret =
                ((Delegates.Func_int_IntPtr_int_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(Delegates.Func_int_IntPtr_int_int_IntPtr)))(__Instance + __PointerAdjustment, Position, Count,
                    __ptr0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// StartPos and Count are ref parameters that may live inside movable heap objects, so both
        /// are pinned with nested fixed blocks for the whole call; native code writes through those
        /// pointers, and the caller sees the new values on return.
        /// </summary>
        public override void GetHyperlinkRange(int Position, ref int StartPos, ref int Count)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 240);
            fixed (int* __ref1 = &StartPos)
            {
                fixed (int* __ref2 = &Count)
                {
                    var __ret = ((Delegates.Func_int_IntPtr_int_intPtr_intPtr) Marshal.GetDelegateForFunctionPointer(
                        new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_intPtr_intPtr)))(
                        __Instance + __PointerAdjustment, Position, __ref1, __ref2);
                    // The throw sits inside both fixed scopes, so the pins are released as the
                    // exception unwinds.
                    Marshal.ThrowExceptionForHR(__ret);
                }
            }
        }

        /// <summary>
        /// Index goes before the ref string; the text is returned only after the status check.
        /// </summary>
        public override string get_Bookmark(int Index)
        {
            var __text0 = "";
            var __slot = *(void**) ((long) __OriginalVTables[0] + 248);
            var __ret =
                ((Delegates.Func_int_IntPtr_int_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(Delegates.Func_int_IntPtr_int_charPtrPtr)))(__Instance + __PointerAdjustment, Index,
                    ref __text0);
            Marshal.ThrowExceptionForHR(__ret);
            var __result0 = __text0;
            return __result0;
        }

        /// <summary>
        /// Offset 256; the count is written into a stack local through its address.
        /// </summary>
        public override int GetBookmarkCount()
        {
            int __result0 = default(int);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 256);
            var __ptr0 = &__result0;
            var __ptr1 = __ptr0;
            var __ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        /// <summary>
        /// Position, Count and the bookmark string are forwarded in that order; the string uses the
        /// delegate's declared marshalling.
        /// </summary>
        public override void SetBookmark(int Position, int Count, string Bookmark)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 264);
            var __ret =
                ((Delegates.Func_int_IntPtr_int_int_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(Delegates.Func_int_IntPtr_int_int_charPtr)))(__Instance + __PointerAdjustment, Position,
                    Count, Bookmark);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Identifies the bookmark by its string, not by an index or position.
        /// </summary>
        public override void DeleteBookmark(string Bookmark)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 272);
            var __ret =
                ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, Bookmark);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Pins StartPos and Count in the same way as GetHyperlinkRange, with the bookmark string
        /// passed ahead of them.
        /// </summary>
        public override void GetBookmarkRange(string Bookmark, ref int StartPos, ref int Count)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 280);
            fixed (int* __ref1 = &StartPos)
            {
                fixed (int* __ref2 = &Count)
                {
                    var __ret = ((Delegates.Func_int_IntPtr_charPtr_intPtr_intPtr) Marshal.GetDelegateForFunctionPointer(
                        new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_intPtr_intPtr)))(
                        __Instance + __PointerAdjustment, Bookmark, __ref1, __ref2);
                    Marshal.ThrowExceptionForHR(__ret);
                }
            }
        }

        /// <summary>
        /// Offset 288; null when the out-pointer stays zero for that Position.
        /// </summary>
        public override global::FREngine.IWordRecognitionVariants GetWordRecognitionVariants(int Position)
        {
            global::FREngine.IWordRecognitionVariants __result0 = default(global::FREngine.IWordRecognitionVariants);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 288);
            var __ptr0 = (__result0 is null) ? global::System.IntPtr.Zero : __result0.__Instance;
            var __ptr1 = new IntPtr((void*) &__ptr0);
            var __ret =
                ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Position, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero
                ? null
                : global::FREngine.IWordRecognitionVariants.__CreateInstance(__ptr0);
            return __result0;
        }

        /// <summary>
        /// Position and the optional char params pointer are passed; null becomes a zero pointer.
        /// </summary>
        public override void InsertParagraphBreak(int Position, global::FREngine.ICharParams CharParams)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 296);
            var __ptr0 = (CharParams is null) ? global::System.IntPtr.Zero : CharParams.__Instance;
            var __ret =
                ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Position, __ptr0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Passes the native pointer of the IText object; null becomes a zero pointer.
        /// </summary>
        public override void InsertText(int Pos, global::FREngine.IText Text)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 304);
            var __ptr0 = (Text is null) ? global::System.IntPtr.Zero : Text.__Instance;
            var __ret =
                ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Pos, __ptr0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Getter at offset 312, paired with the setter at 320; the result is wrapped by
        /// IParagraphStyle.__CreateInstance.
        /// </summary>
        public override global::FREngine.IParagraphStyle GetParagraphStyle()
        {
            global::FREngine.IParagraphStyle __result0 = default(global::FREngine.IParagraphStyle);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 312);
            var __ptr0 = (__result0 is null) ? global::System.IntPtr.Zero : __result0.__Instance;
            var __ptr1 = new IntPtr((void*) &__ptr0);
            var __ret =
                ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.IParagraphStyle.__CreateInstance(__ptr0);
            return __result0;
        }

        /// <summary>
        /// Sends the style's native pointer, or zero for null.
        /// </summary>
        public override void PutParagraphStyle(global::FREngine.IParagraphStyle Value)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 320);
            var __ptr0 = (Value is null) ? global::System.IntPtr.Zero : Value.__Instance;
            var __ret =
                ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, __ptr0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Wrapped by IListParams.__CreateInstance and returned as ListParams.
        /// </summary>
        public override global::FREngine.ListParams GetListParams()
        {
            global::FREngine.ListParams __result0 = default(global::FREngine.ListParams);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 328);
            var __ptr0 = (__result0 is null) ? global::System.IntPtr.Zero : __result0.__Instance;
            var __ptr1 = new IntPtr((void*) &__ptr0);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : (ListParams) global::FREngine.IListParams.__CreateInstance(__ptr0);
            return __result0;
        }

        /// <summary>
        /// Position is passed before the int out-pointer.
        /// </summary>
        public override int get_ColumnNumber(int Position)
        {
            int __result0 = default(int);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 336);
            var __ptr0 = &__result0;
            var __ptr1 = __ptr0;
            var __ret = ((Delegates.Func_int_IntPtr_int_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_int_intPtr)))(__Instance + __PointerAdjustment, Position, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        /// <summary>
        /// Converts both object arguments separately, each null becoming a zero pointer, and passes
        /// them in the order Tabulation then CharParams.
        /// </summary>
        public override void InsertTab(int Position, global::FREngine.ITabPosition Tabulation,
            global::FREngine.ICharParams CharParams)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 344);
            var __ptr0 = (Tabulation is null) ? global::System.IntPtr.Zero : Tabulation.__Instance;
            var __ptr1 = (CharParams is null) ? global::System.IntPtr.Zero : CharParams.__Instance;
            var __ret =
                ((Delegates.Func_int_IntPtr_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                    new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr_IntPtr)))(
                    __Instance + __PointerAdjustment, Position, __ptr0, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Uses offset 352, separate from the get_Bookmark entry at 248, with the same index and
        /// ref-string pattern.
        /// </summary>
        public override string get_UserBookmark(int Index)
        {
            var __text0 = "";
            var __slot = *(void**) ((long) __OriginalVTables[0] + 352);
            var __ret =
                ((Delegates.Func_int_IntPtr_int_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(Delegates.Func_int_IntPtr_int_charPtrPtr)))(__Instance + __PointerAdjustment, Index,
                    ref __text0);
            Marshal.ThrowExceptionForHR(__ret);
            var __result0 = __text0;
            return __result0;
        }

        /// <summary>
        /// Offset 360; separate from GetBookmarkCount at 256.
        /// </summary>
        public override int GetUserBookmarkCount()
        {
            int __result0 = default(int);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 360);
            var __ptr0 = &__result0;
            var __ptr1 = __ptr0;
            var __ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        /// <summary>
        /// Offset 8, the second entry. It passes __Instance without the adjustment, which is the
        /// same address while __PointerAdjustment is 0. The returned count is handed back
        /// unchecked.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 8);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        /// <summary>
        /// Offset 16, the third entry; same unadjusted call and unchecked return as AddRef.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 16);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        /// <summary>
        /// Suppressing finalization after disposing means the finalizer does not run Dispose(false)
        /// again, so this path calls Release once.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release runs whether disposing is true or false, so the reference is also given up when
        /// reached from the finalizer; it runs before base.Dispose.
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

        /// <summary>
        /// Runs only when Dispose was never called, since Dispose suppresses finalization.
        /// </summary>
        ~IParagraphInternal()
        {
            Dispose(false);
        }
    }
}
