/*
 * Wraps a native checkbox-group block behind the ICheckmarkGroup abstract type, so managed callers
 * can list, count, add and delete its checkbox blocks, read and set the least and greatest number
 * that may be ticked, and use the general block members it shares with other block kinds. Every
 * method follows one pattern: read a function pointer at a fixed byte offset in the function table
 * captured at construction, turn it into a delegate, call it with the native object pointer, and
 * turn a failing status code into an exception. Pointers the engine writes back are wrapped by the
 * matching type's __CreateInstance, and a zero pointer becomes null. The native reference this
 * wrapper holds is dropped through Release when it is disposed or finalized.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal class ICheckmarkGroupInternal : ICheckmarkGroup, IDisposable
    {
        /// <summary>
        /// Copies the struct into a newly allocated unmanaged block of exactly its size and returns
        /// that block's address, so the wrapper points at memory that outlives the by-value
        /// argument it was given.
        /// </summary>
        private static unsafe void* __CopyValue(ICheckmarkGroup.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ICheckmarkGroup.__Internal));
            *(ICheckmarkGroup.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds a wrapper around a private unmanaged copy of a by-value struct, not around an
        /// existing native pointer; the chained constructor runs first and sets __Instance to the
        /// copy's address.
        /// </summary>
        internal unsafe ICheckmarkGroupInternal(ICheckmarkGroup.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // This wrapper owns the copied block, since it made the copy itself.
            __ownsNativeInstance = true;
            // Registering under the copy's address lets a later lookup by that same address find
            // this object instead of building a second wrapper; it must come after the chained
            // constructor, which is what gives __Instance its value.
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object at the given address without copying it; skipVTables is
        /// accepted but not read in this constructor.
        /// </summary>
        internal unsafe ICheckmarkGroupInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // Kept at zero, so the group methods that add __PointerAdjustment pass the same
            // address as the block methods that pass __Instance alone.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first pointer-sized word at the object's address is the address of its function
            // table; it is read once here, and every call in this class indexes into this snapshot
            // rather than rereading the object.
            __OriginalVTables = new void*[]
            {
              *(void**) ((IntPtr) __Instance + 0)
            };
        }

        /// <summary>
        /// Fetches the checkbox block at Index through the table entry 240 bytes from its start,
        /// the first of the group's own entries, which run from 240 to 320 in steps of 8.
        /// </summary>
        public override unsafe ICheckmarkBlock GetElement(int Index)
        {
            ICheckmarkBlock @return = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 240);
            Delegates.Func_int_IntPtr_int_IntPtr func1 = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_int_IntPtr));
            // Because @return is still null here, the out-slot always starts at zero, so a
            // successful call that writes nothing yields null rather than a stale pointer.
            IntPtr @return1 = (object) @return == null ? IntPtr.Zero : @return.__Instance;
            IntPtr num = new IntPtr(&@return1);
            // The third argument is the address of @return1; the engine writes the block pointer
            // there, and it is only wrapped after the status check on the next line passes.
            int hr = func1((IntPtr) __Instance + __PointerAdjustment, Index, num);
            Marshal.ThrowExceptionForHR(hr);
            @return = @return1 == IntPtr.Zero ? null : ICheckmarkBlock.__CreateInstance(@return1);
            return @return;
        }

        /// <summary>
        /// Obtains a native enumerator over the group's blocks from entry 248 and wraps it with
        /// IEnumerator.__CreateInstance.
        /// </summary>
        public override unsafe IEnumerator GetEnumerator()
        {
            IEnumerator @return = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 248);
            Delegates.Func_int_IntPtr_IntPtr func1 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_IntPtr));
            IntPtr @return1 = (object) @return == null ? IntPtr.Zero : @return.__Instance;
            IntPtr num = new IntPtr(&@return1);
            int hr = func1((IntPtr) __Instance + __PointerAdjustment, num);
            Marshal.ThrowExceptionForHR(hr);
            @return = @return1 == IntPtr.Zero ? null : IEnumerator.__CreateInstance(@return1);
            ((IEnumeratorInternal) (object) @return).CollectionElementType = typeof (ICheckmarkBlock);
            ((IEnumeratorInternal) (object) @return).UnknownOffset = 0;
            return @return;
        }

        public override unsafe int GetCount()
        {
            int @return = 0;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 256);
            Delegates.Func_int_IntPtr_intPtr func1 = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_intPtr));
            int* num = &@return;
            int* @return1 = num;
            int hr = func1((IntPtr) __Instance + __PointerAdjustment, @return1);
            Marshal.ThrowExceptionForHR(hr);
            // Reached only when the status code did not throw; the local starts at 0, so that is
            // what comes back if the engine succeeds without writing.
            return @return;
        }

        /// <summary>
        /// Same out-pointer pattern as GetElement, but through entry 264; the two index lookups
        /// call separate native entries, so a change to one does not affect the other.
        /// </summary>
        public override unsafe ICheckmarkBlock Item(int Index)
        {
            ICheckmarkBlock @return = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 264);
            Delegates.Func_int_IntPtr_int_IntPtr func1 = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_int_IntPtr));
            IntPtr @return1 = (object) @return == null ? IntPtr.Zero : @return.__Instance;
            IntPtr num = new IntPtr(&@return1);
            int hr = func1((IntPtr) __Instance + __PointerAdjustment, Index, num);
            Marshal.ThrowExceptionForHR(hr);
            @return = @return1 == IntPtr.Zero ? null : ICheckmarkBlock.__CreateInstance(@return1);
            return @return;
        }

        /// <summary>
        /// Asks the engine to remove the block at Index through entry 272; nothing is returned, so
        /// an index the engine refuses shows up only as the exception from the status code.
        /// </summary>
        public override unsafe void DeleteAt(int Index)
        {
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 272);
            Delegates.Func_int_IntPtr_int func1 = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_int));
            int hr = func1((IntPtr) __Instance + __PointerAdjustment, Index);
            Marshal.ThrowExceptionForHR(hr);
        }

        /// <summary>
        /// Removes every block in a single call through entry 280, passing only the object pointer;
        /// a failing status is raised by the next line.
        /// </summary>
        public override unsafe void DeleteAll()
        {
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 280);
            Delegates.Func_int_IntPtr func1 = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr));
            int hr = func1((IntPtr) __Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(hr);
        }

        /// <summary>
        /// Creates a block at Position through entry 288 and returns its wrapper; Position is
        /// passed on unchanged, with no range check on the managed side.
        /// </summary>
        public override unsafe ICheckmarkBlock AddNew(int Position, IRegion BlockRegion = null)
        {
            ICheckmarkBlock ppBlock = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 288);
            Delegates.Func_int_IntPtr_int_IntPtr_IntPtr func1 = (Delegates.Func_int_IntPtr_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_int_IntPtr_IntPtr));
            // Leaving the optional BlockRegion out, or passing null, sends a zero pointer to the
            // engine instead of a region.
            IntPtr blockRegion1 = (object) BlockRegion == null ? IntPtr.Zero : BlockRegion.__Instance;
            IntPtr num1 = (object) ppBlock == null ? IntPtr.Zero : ppBlock.__Instance;
            // num2 holds the address of num1, which starts at zero because ppBlock is null; the
            // engine writes the new block's pointer into num1, and the wrapper is built from it
            // only after the status check.
            IntPtr num2 = new IntPtr(&num1);
            int hr = func1((IntPtr) __Instance + __PointerAdjustment, Position, blockRegion1, num2);
            Marshal.ThrowExceptionForHR(hr);
            ppBlock = num1 == IntPtr.Zero ? null : ICheckmarkBlock.__CreateInstance(num1);
            return ppBlock;
        }

        /// <summary>
        /// Reads the greatest number of ticked boxes from entry 296, using the same
        /// write-through-pointer pattern as GetCount.
        /// </summary>
        public override unsafe int GetMaximumCheckedInGroup()
        {
            int @return = 0;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 296);
            Delegates.Func_int_IntPtr_intPtr func1 = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_intPtr));
            int* num = &@return;
            int* @return1 = num;
            int hr = func1((IntPtr) __Instance + __PointerAdjustment, @return1);
            Marshal.ThrowExceptionForHR(hr);
            return @return;
        }

        /// <summary>
        /// Sends Value unchanged to entry 304; the managed side makes no range check and no
        /// comparison with the minimum, and a failing status code is raised as an exception.
        /// </summary>
        public override unsafe void PutMaximumCheckedInGroup(int Value)
        {
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 304);
            Delegates.Func_int_IntPtr_int func1 = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_int));
            int hr = func1((IntPtr) __Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(hr);
        }

        /// <summary>
        /// Reads the least number of ticked boxes from entry 312, by the same pattern as the
        /// maximum getter.
        /// </summary>
        public override unsafe int GetMinimumCheckedInGroup()
        {
            int @return = 0;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 312);
            Delegates.Func_int_IntPtr_intPtr func1 = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_intPtr));
            int* num = &@return;
            int* @return1 = num;
            int hr = func1((IntPtr) __Instance + __PointerAdjustment, @return1);
            Marshal.ThrowExceptionForHR(hr);
            return @return;
        }

        /// <summary>
        /// Mirrors PutMaximumCheckedInGroup through entry 320; since each bound is set by its own
        /// call, a pair such as minimum 2 and maximum 1 passes through this wrapper unchecked, and
        /// only the engine's status codes decide whether either call fails.
        /// </summary>
        public override unsafe void PutMinimumCheckedInGroup(int Value)
        {
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 320);
            Delegates.Func_int_IntPtr_int func1 = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_int));
            int hr = func1((IntPtr) __Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(hr);
        }

        /// <summary>
        /// From here the shared block members read lower entries, 56 through 232 in steps of 8, and
        /// pass __Instance without the adjustment, which is zero anyway; this one wraps the pointer
        /// written by entry 56 as an IEngine, or returns null for zero.
        /// </summary>
        public override unsafe IEngine GetApplication()
        {
            IEngine @return = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 56);
            Delegates.Func_int_IntPtr_IntPtr func1 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_IntPtr));
            IntPtr @return1 = (object) @return == null ? IntPtr.Zero : @return.__Instance;
            IntPtr num = new IntPtr(&@return1);
            int hr = func1(__Instance, num);
            Marshal.ThrowExceptionForHR(hr);
            @return = @return1 == IntPtr.Zero ? null : IEngine.__CreateInstance(@return1);
            return @return;
        }

        /// <summary>
        /// The engine writes the enum straight into pBlockType through its address; the local is
        /// left unassigned in C# because the native call fills it, and it is read only once the
        /// status check at 180 has passed.
        /// </summary>
        public override unsafe BlockTypeEnum getType()
        {
            BlockTypeEnum pBlockType;
            BlockTypeEnum* pBlockType1 = &pBlockType;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 64);
            Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr func1 = (Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr));
            int hr = func1(__Instance, pBlockType1);
            Marshal.ThrowExceptionForHR(hr);
            return pBlockType;
        }

        /// <summary>
        /// Returns the region wrapped from the pointer written by entry 72; a zero pointer yields
        /// null.
        /// </summary>
        public override unsafe IRegion GetRegion()
        {
            IRegion ppRegion = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 72);
            Delegates.Func_int_IntPtr_IntPtr func1 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_IntPtr));
            IntPtr ppRegion1 = (object) ppRegion == null ? IntPtr.Zero : ppRegion.__Instance;
            IntPtr num = new IntPtr(&ppRegion1);
            int hr = func1(__Instance, num);
            Marshal.ThrowExceptionForHR(hr);
            ppRegion = ppRegion1 == IntPtr.Zero ? null : IRegion.__CreateInstance(ppRegion1);
            return ppRegion;
        }

        /// <summary>
        /// Passes the region's native pointer, or zero when Value is null, to entry 80; this
        /// wrapper keeps no reference to the Value object.
        /// </summary>
        public override unsafe void PutRegion(IRegion Value)
        {
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 80);
            Delegates.Func_int_IntPtr_IntPtr func1 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_IntPtr));
            IntPtr value1 = (object) Value == null ? IntPtr.Zero : Value.__Instance;
            int hr = func1(__Instance, value1);
            Marshal.ThrowExceptionForHR(hr);
        }

        /// <summary>
        /// Returns the raw int written by entry 104 with no conversion; how the color is packed
        /// into it is decided natively.
        /// </summary>
        public override unsafe int GetBackgroundColor()
        {
            int @return = 0;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 104);
            Delegates.Func_int_IntPtr_intPtr func1 = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_intPtr));
            int* num = &@return;
            int* @return1 = num;
            int hr = func1(__Instance, @return1);
            Marshal.ThrowExceptionForHR(hr);
            return @return;
        }

        public override unsafe string GetName()
        {
            string @return = "";
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 112);
            Delegates.Func_int_IntPtr_charPtrPtr func1 = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_charPtrPtr));
            int hr = func1(__Instance, ref @return);
            Marshal.ThrowExceptionForHR(hr);
            return @return;
        }

        /// <summary>
        /// Value goes to entry 120 through the delegate's string parameter; a null Value is passed
        /// on without a managed check.
        /// </summary>
        public override unsafe void PutName(string Value)
        {
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 120);
            Delegates.Func_int_IntPtr_charPtr func1 = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_charPtr));
            int hr = func1(__Instance, Value);
            Marshal.ThrowExceptionForHR(hr);
        }

        /// <summary>
        /// Same by-ref string pattern as GetName, through entry 128.
        /// </summary>
        public override unsafe string GetDescription()
        {
            string @return = "";
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 128);
            Delegates.Func_int_IntPtr_charPtrPtr func1 = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_charPtrPtr));
            int hr = func1(__Instance, ref @return);
            Marshal.ThrowExceptionForHR(hr);
            return @return;
        }

        /// <summary>
        /// Same pattern as PutName, through entry 136.
        /// </summary>
        public override unsafe void PutDescription(string Value)
        {
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 136);
            Delegates.Func_int_IntPtr_charPtr func1 = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_charPtr));
            int hr = func1(__Instance, Value);
            Marshal.ThrowExceptionForHR(hr);
        }

        /// <summary>
        /// Like getType, the engine writes the enum into the local through its address, here from
        /// entry 144.
        /// </summary>
        public override unsafe BlockLayerTypeEnum GetBlockLayerType()
        {
            BlockLayerTypeEnum pType;
            BlockLayerTypeEnum* pType1 = &pType;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 144);
            Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr func1 = (Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr));
            int hr = func1(__Instance, pType1);
            Marshal.ThrowExceptionForHR(hr);
            return pType;
        }

        /// <summary>
        /// Shifts the block through entry 152, passing both deltas unchanged; for example Move(-5,
        /// 10) sends -5 and 10, with any sign or bound handling left to the engine.
        /// </summary>
        public override unsafe void Move(int DeltaX, int DeltaY)
        {
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 152);
            Delegates.Func_int_IntPtr_int_int func1 = (Delegates.Func_int_IntPtr_int_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_int_int));
            int hr = func1(__Instance, DeltaX, DeltaY);
            Marshal.ThrowExceptionForHR(hr);
        }

        /// <summary>
        /// The GetAs methods, entries 160 to 232, each ask the engine for this block as another
        /// kind and wrap the pointer it writes; a zero pointer gives null, while a failing status
        /// throws instead.
        /// </summary>
        public override unsafe ITextBlock GetAsTextBlock()
        {
            ITextBlock @return = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 160);
            Delegates.Func_int_IntPtr_IntPtr func1 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_IntPtr));
            IntPtr @return1 = (object) @return == null ? IntPtr.Zero : @return.__Instance;
            IntPtr num = new IntPtr(&@return1);
            int hr = func1(__Instance, num);
            Marshal.ThrowExceptionForHR(hr);
            @return = @return1 == IntPtr.Zero ? null : ITextBlock.__CreateInstance(@return1);
            return @return;
        }

        /// <summary>
        /// Entry 168, wrapped as IBarcodeBlock; same zero-to-null rule as GetAsTextBlock.
        /// </summary>
        public override unsafe IBarcodeBlock GetAsBarcodeBlock()
        {
            IBarcodeBlock @return = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 168);
            Delegates.Func_int_IntPtr_IntPtr func1 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_IntPtr));
            IntPtr @return1 = (object) @return == null ? IntPtr.Zero : @return.__Instance;
            IntPtr num = new IntPtr(&@return1);
            int hr = func1(__Instance, num);
            Marshal.ThrowExceptionForHR(hr);
            @return = @return1 == IntPtr.Zero ? null : IBarcodeBlock.__CreateInstance(@return1);
            return @return;
        }

        /// <summary>
        /// Entry 176, wrapped as IRasterPictureBlock.
        /// </summary>
        public override unsafe IRasterPictureBlock GetAsRasterPictureBlock()
        {
            IRasterPictureBlock @return = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 176);
            Delegates.Func_int_IntPtr_IntPtr func1 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_IntPtr));
            IntPtr @return1 = (object) @return == null ? IntPtr.Zero : @return.__Instance;
            IntPtr num = new IntPtr(&@return1);
            int hr = func1(__Instance, num);
            Marshal.ThrowExceptionForHR(hr);
            @return = @return1 == IntPtr.Zero ? null : IRasterPictureBlock.__CreateInstance(@return1);
            return @return;
        }

        /// <summary>
        /// Entry 184, wrapped as ITableBlock.
        /// </summary>
        public override unsafe ITableBlock GetAsTableBlock()
        {
            ITableBlock @return = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 184);
            Delegates.Func_int_IntPtr_IntPtr func1 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_IntPtr));
            IntPtr @return1 = (object) @return == null ? IntPtr.Zero : @return.__Instance;
            IntPtr num = new IntPtr(&@return1);
            int hr = func1(__Instance, num);
            Marshal.ThrowExceptionForHR(hr);
            @return = @return1 == IntPtr.Zero ? null : ITableBlock.__CreateInstance(@return1);
            return @return;
        }

        /// <summary>
        /// Entry 192, wrapped as ICheckmarkBlock, the same wrapper type that GetElement and Item
        /// return.
        /// </summary>
        public override unsafe ICheckmarkBlock GetAsCheckmarkBlock()
        {
            ICheckmarkBlock @return = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 192);
            Delegates.Func_int_IntPtr_IntPtr func1 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_IntPtr));
            IntPtr @return1 = (object) @return == null ? IntPtr.Zero : @return.__Instance;
            IntPtr num = new IntPtr(&@return1);
            int hr = func1(__Instance, num);
            Marshal.ThrowExceptionForHR(hr);
            @return = @return1 == IntPtr.Zero ? null : ICheckmarkBlock.__CreateInstance(@return1);
            return @return;
        }

        /// <summary>
        /// Entry 200; the result is wrapped through ICheckmarkGroup.__CreateInstance from the
        /// returned pointer instead of simply returning this object.
        /// </summary>
        public override unsafe ICheckmarkGroup GetAsCheckmarkGroup()
        {
            ICheckmarkGroup @return = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 200);
            Delegates.Func_int_IntPtr_IntPtr func1 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_IntPtr));
            IntPtr @return1 = (object) @return == null ? IntPtr.Zero : @return.__Instance;
            IntPtr num = new IntPtr(&@return1);
            int hr = func1(__Instance, num);
            Marshal.ThrowExceptionForHR(hr);
            @return = @return1 == IntPtr.Zero ? null : ICheckmarkGroup.__CreateInstance(@return1);
            return @return;
        }

        /// <summary>
        /// Entry 208, wrapped as ISeparatorBlock.
        /// </summary>
        public override unsafe ISeparatorBlock GetAsSeparatorBlock()
        {
            ISeparatorBlock @return = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 208);
            Delegates.Func_int_IntPtr_IntPtr func1 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_IntPtr));
            IntPtr @return1 = (object) @return == null ? IntPtr.Zero : @return.__Instance;
            IntPtr num = new IntPtr(&@return1);
            int hr = func1(__Instance, num);
            Marshal.ThrowExceptionForHR(hr);
            @return = @return1 == IntPtr.Zero ? null : ISeparatorBlock.__CreateInstance(@return1);
            return @return;
        }

        /// <summary>
        /// Entry 216, wrapped as ISeparatorGroup.
        /// </summary>
        public override unsafe ISeparatorGroup GetAsSeparatorGroup()
        {
            ISeparatorGroup @return = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 216);
            Delegates.Func_int_IntPtr_IntPtr func1 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_IntPtr));
            IntPtr @return1 = (object) @return == null ? IntPtr.Zero : @return.__Instance;
            IntPtr num = new IntPtr(&@return1);
            int hr = func1(__Instance, num);
            Marshal.ThrowExceptionForHR(hr);
            @return = @return1 == IntPtr.Zero ? null : ISeparatorGroup.__CreateInstance(@return1);
            return @return;
        }

        /// <summary>
        /// Entry 224, wrapped as IVectorPictureBlock.
        /// </summary>
        public override unsafe IVectorPictureBlock GetAsVectorPictureBlock()
        {
            IVectorPictureBlock @return = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 224);
            Delegates.Func_int_IntPtr_IntPtr func1 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_IntPtr));
            IntPtr @return1 = (object) @return == null ? IntPtr.Zero : @return.__Instance;
            IntPtr num = new IntPtr(&@return1);
            int hr = func1(__Instance, num);
            Marshal.ThrowExceptionForHR(hr);
            @return = @return1 == IntPtr.Zero ? null : IVectorPictureBlock.__CreateInstance(@return1);
            return @return;
        }

        /// <summary>
        /// Entry 232, the last of the shared block entries; the group's own entries continue at 240
        /// with GetElement.
        /// </summary>
        public override unsafe IAutoAnalysisBlock GetAsAutoAnalysisBlock()
        {
            IAutoAnalysisBlock @return = null;
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 232);
            Delegates.Func_int_IntPtr_IntPtr func1 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_int_IntPtr_IntPtr));
            IntPtr @return1 = (object) @return == null ? IntPtr.Zero : @return.__Instance;
            IntPtr num = new IntPtr(&@return1);
            int hr = func1(__Instance, num);
            Marshal.ThrowExceptionForHR(hr);
            @return = @return1 == IntPtr.Zero ? null : IAutoAnalysisBlock.__CreateInstance(@return1);
            return @return;
        }

        /// <summary>
        /// Calls entry 8 of the table directly and returns the count the native side reports;
        /// unlike the other calls it yields no status code, so nothing is thrown here.
        /// </summary>
        public virtual unsafe uint AddRef()
        {
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 8);
            Delegates.Func_uint_IntPtr func1 = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_uint_IntPtr));
            uint num = func1(__Instance);
            return num;
        }

        /// <summary>
        /// Entry 16 drops one native reference and returns the remaining count; Dispose(bool) below
        /// calls it once per wrapper.
        /// </summary>
        public virtual unsafe uint Release()
        {
            void* virtualCallAdjustedPtr = *(void**) ((IntPtr) __OriginalVTables[0] + 16);
            Delegates.Func_uint_IntPtr func1 = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(virtualCallAdjustedPtr), typeof (Delegates.Func_uint_IntPtr));
            uint num = func1(__Instance);
            return num;
        }

        /// <summary>
        /// Disposes with disposing true, then suppresses finalization so the finalizer cannot call
        /// Release a second time for this object.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release runs before base.Dispose on both the explicit and the finalizer paths, so the
        /// native call is made while the base class has not yet run its own cleanup.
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

        private bool __released;

        /// <summary>
        /// Runs only if Dispose was never called, since Dispose suppresses finalization; passing
        /// false marks this as the finalizer path.
        /// </summary>
        ~ICheckmarkGroupInternal()
        {
            Dispose(disposing: false);
        }
    }
}
