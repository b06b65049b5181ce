/*
 * Defines the managed side of a native block collection: abstract methods read, add, find and
 * remove blocks, and the indexer, Application and Count properties forward to them. SetupVTables
 * builds one 16-slot function table for the whole process. Its first seven entries are copied from
 * the native object's own table and the other nine point at static delegate thunks. It then points
 * the native object at that table. Delegates, thunks and table are static and shared by every
 * instance, and equality goes by native pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    public unsafe abstract partial class ILayoutBlocks
    {
        #region Delegate types

        /// <summary>
        /// Each delegate stays in a static field for the life of the process, because a function
        /// pointer made from a delegate stays valid only while the delegate is reachable.
        /// </summary>
        static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;
        static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;
        static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;
        static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;
        static Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;
        static Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;
        static Delegates.Func_int_IntPtr_FREngine_BlockTypeEnum_IntPtr_int_IntPtr _AddNewDelegateInstance;
        static Delegates.Func_int_IntPtr_IntPtr_intPtr _IndexOfDelegateInstance;

        #endregion

        #region Virtual table interop

        /// <summary>
        /// The single shared function table, in unmanaged memory; there is one entry because the
        /// native object has one table pointer.
        /// </summary>
        static void*[] __ManagedVTables;
        /// <summary>
        /// Nine native-callable entry points, in the order of the slots 7 to 15 they fill.
        /// </summary>
        static void*[] _Thunks = null;
        private static readonly object __VTablesLock = new object();

        public abstract IBlock GetElement(int Index);

        public abstract IEngine GetApplication();

        public abstract int GetCount();

        public abstract IBlock Item(int Index);

        public abstract void DeleteAt(int Index);

        public abstract void DeleteAll();

        public abstract IBlock AddNew(BlockTypeEnum BlockType, IRegion BlockRegion = null, int Position = -1);

        public abstract int IndexOf(IBlock Block);

        #endregion

        /// <summary>
        /// Renames the compiled indexer from the default Item to Element, so it does not clash with
        /// the Item method.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public IBlock this[int Index]
        {
            get { return GetElement(Index); }
        }
        public IEngine Application
        {
            get { return GetApplication(); }
        }
        public int Count
        {
            get { return GetCount(); }
        }

        #region Virtual tables and thunks

        /// <summary>
        /// Each hook takes the native slot's shape: the instance pointer first, then the arguments,
        /// any result through a trailing pointer, and an int status returned.
        /// </summary>
        static int _GetEnumeratorDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        static int _GetElementDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }

        static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        static int _GetCountDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        static int _ItemDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }

        static int _DeleteAtDelegateHook(IntPtr __instance, int Index)
        {
            return 0;
        }

        static int _DeleteAllDelegateHook(IntPtr __instance)
        {
            return 0;
        }

        static int _AddNewDelegateHook(IntPtr __instance, BlockTypeEnum BlockType, IntPtr BlockRegion, int Position, IntPtr Result)
        {
            return 0;
        }

        static int _IndexOfDelegateHook(IntPtr __instance, IntPtr Block, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// A non-null __OriginalVTables means the table was already saved, which the pointer-taking
        /// constructor also does, so a wrapped native object keeps its own table.
        /// </summary>
        void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            var native = __Instance;


            // Saves the object's current table pointer before the final statement overwrites it.
            __OriginalVTables = new void*[] {
                ((void**) native)[0]
            };

            // destructorOnly is true when the exact type is FREngine.ILayoutBlocks; then only the
            // original pointer is saved.
            if (destructorOnly) return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[9];
                // Adding a hook to a null delegate field yields the hook itself, and this block
                // runs only while _Thunks is null, so each field holds one hook.
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
                _DeleteAtDelegateInstance += _DeleteAtDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_DeleteAtDelegateInstance).ToPointer();
                _DeleteAllDelegateInstance += _DeleteAllDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_DeleteAllDelegateInstance).ToPointer();
                _AddNewDelegateInstance += _AddNewDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_AddNewDelegateInstance).ToPointer();
                _IndexOfDelegateInstance += _IndexOfDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_IndexOfDelegateInstance).ToPointer();
            }

            // The table is built on the first call only, and the final statement installs it
            // whether or not it was just built.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Sixteen eight-byte slots, 128 bytes, which assumes 64-bit pointers.
                var vfptr0 = (void**)Marshal.AllocHGlobal(16 * 8).ToPointer();
                __ManagedVTables[0] = vfptr0;
                // Slots 0 to 6 are copied from the first instance's table so those calls still
                // reach native code; later instances share that copy.
                vfptr0[0] = ((void**)Marshal.ReadIntPtr(native, 0))[0];
                vfptr0[1] = ((void**)Marshal.ReadIntPtr(native, 0))[1];
                vfptr0[2] = ((void**)Marshal.ReadIntPtr(native, 0))[2];
                vfptr0[3] = ((void**)Marshal.ReadIntPtr(native, 0))[3];
                vfptr0[4] = ((void**)Marshal.ReadIntPtr(native, 0))[4];
                vfptr0[5] = ((void**)Marshal.ReadIntPtr(native, 0))[5];
                vfptr0[6] = ((void**)Marshal.ReadIntPtr(native, 0))[6];
                // Slot 7 + i takes _Thunks[i]: for example, slot 10 gets GetCount and slot 15 gets
                // IndexOf.
                vfptr0[7] = (void*)_Thunks[0];
                vfptr0[8] = (void*)_Thunks[1];
                vfptr0[9] = (void*)_Thunks[2];
                vfptr0[10] = (void*)_Thunks[3];
                vfptr0[11] = (void*)_Thunks[4];
                vfptr0[12] = (void*)_Thunks[5];
                vfptr0[13] = (void*)_Thunks[6];
                vfptr0[14] = (void*)_Thunks[7];
                vfptr0[15] = (void*)_Thunks[8];
            }
            *((void**)native) = __ManagedVTables[0];
            }
        }
        #endregion

        #region Equality
        /// <summary>
        /// Wrappers are equal when they hold the same native address, even as distinct managed
        /// objects; two nulls are equal, and null never equals a non-null wrapper.
        /// </summary>
        public static bool operator ==(ILayoutBlocks obj1, ILayoutBlocks obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(ILayoutBlocks obj1, ILayoutBlocks obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null)) return false;
            var ptr = obj as ILayoutBlocks;
            return ptr != null && this == ptr;
        }

        /// <summary>
        /// Hashes the native pointer, so wrappers that are equal under == hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return ((IntPtr)__Instance).GetHashCode();
        }
        #endregion
    }
}
