/*
 * Wraps a native table block in a managed abstract class and gives that block a managed virtual
 * table. Constructors either adopt an existing native pointer or allocate a small native shell.
 * For an allocated shell, SetupVTables records the shell's current table pointer and builds, once
 * per process, a 35-slot table that mixes copied entries with function pointers to the static hook
 * methods. It then points the shell at that table. Table-specific operations are abstract and are
 * left to a subclass. The Cells, VSeparators and HSeparators properties forward to them, and
 * equality is decided by the native pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine;

/// <summary>
/// Derives from IBlock, which supplies the __Instance, __OriginalVTables, __ownsNativeInstance and
/// NativeToManagedMap members used throughout; every managed view of the same native object
/// compares equal because only that pointer is compared.
/// </summary>
public unsafe abstract class ITableBlock : IBlock, IDisposable
{
    #region Delegates and callback methods

    /// <summary>
    /// Each hook pairs with the static delegate field that follows it; SetupVTables turns that
    /// delegate into an unmanaged function pointer and puts it in one slot of the shared table.
    /// </summary>
    private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
    {
        return 0;
    }

    /// <summary>
    /// Kept in a static field so the delegate stays reachable for the whole process; the function
    /// pointer made from it stays valid only while the delegate is alive, and native code may call
    /// it at any time.
    /// </summary>
    private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

    private static int _GetTypeDelegateHook(IntPtr __instance, BlockTypeEnum* Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr _GetTypeDelegateInstance;

    private static int _GetRegionDelegateHook(IntPtr __instance, IntPtr Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr _GetRegionDelegateInstance;

    private static int _PutRegionDelegateHook(IntPtr __instance, IntPtr Value)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr _PutRegionDelegateInstance;

    private static int _GetBackgroundColorDelegateHook(IntPtr __instance, int* Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_intPtr _GetBackgroundColorDelegateInstance;

    private static int _GetNameDelegateHook(IntPtr __instance, ref string Result)
    {
        return 0;
    }

    /// <summary>
    /// Name and description getters use a char-pointer-pointer delegate shape, while their setters
    /// use a single char-pointer shape.
    /// </summary>
    private static Delegates.Func_int_IntPtr_charPtrPtr _GetNameDelegateInstance;

    private static int _PutNameDelegateHook(IntPtr __instance, string Value)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_charPtr _PutNameDelegateInstance;

    private static int _GetDescriptionDelegateHook(IntPtr __instance, ref string Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_charPtrPtr _GetDescriptionDelegateInstance;

    private static int _PutDescriptionDelegateHook(IntPtr __instance, string Value)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_charPtr _PutDescriptionDelegateInstance;

    private static int _GetBlockLayerTypeDelegateHook(IntPtr __instance, BlockLayerTypeEnum* Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr _GetBlockLayerTypeDelegateInstance;

    private static int _MoveDelegateHook(IntPtr __instance, int DeltaX, int DeltaY)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_int_int _MoveDelegateInstance;

    private static int _GetAsTextBlockDelegateHook(IntPtr __instance, IntPtr Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr _GetAsTextBlockDelegateInstance;

    private static int _GetAsBarcodeBlockDelegateHook(IntPtr __instance, IntPtr Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr _GetAsBarcodeBlockDelegateInstance;

    private static int _GetAsRasterPictureBlockDelegateHook(IntPtr __instance, IntPtr Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr _GetAsRasterPictureBlockDelegateInstance;

    private static int _GetAsTableBlockDelegateHook(IntPtr __instance, IntPtr Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr _GetAsTableBlockDelegateInstance;

    private static int _GetAsCheckmarkBlockDelegateHook(IntPtr __instance, IntPtr Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkBlockDelegateInstance;

    private static int _GetAsCheckmarkGroupDelegateHook(IntPtr __instance, IntPtr Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkGroupDelegateInstance;

    private static int _GetAsSeparatorBlockDelegateHook(IntPtr __instance, IntPtr Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorBlockDelegateInstance;

    private static int _GetAsSeparatorGroupDelegateHook(IntPtr __instance, IntPtr Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorGroupDelegateInstance;

    private static int _GetAsVectorPictureBlockDelegateHook(IntPtr __instance, IntPtr Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr _GetAsVectorPictureBlockDelegateInstance;

    private static int _GetAsAutoAnalysisBlockDelegateHook(IntPtr __instance, IntPtr Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr _GetAsAutoAnalysisBlockDelegateInstance;

    /// <summary>
    /// Receives the two separator collections as raw native pointers; the managed InitializeGrid
    /// overload takes them as IIntsCollection wrappers instead.
    /// </summary>
    private static int _InitializeGridDelegateHook(IntPtr __instance, IntPtr HorzSeparators, IntPtr VertSeparators)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr_IntPtr _InitializeGridDelegateInstance;

    private static int _GetCellsDelegateHook(IntPtr __instance, IntPtr Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr _GetCellsDelegateInstance;

    private static int _GetVSeparatorsDelegateHook(IntPtr __instance, IntPtr Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr _GetVSeparatorsDelegateInstance;

    private static int _GetHSeparatorsDelegateHook(IntPtr __instance, IntPtr Result)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_IntPtr _GetHSeparatorsDelegateInstance;

    /// <summary>
    /// The base cell coordinates are passed back through the two int pointers, matching the two ref
    /// parameters of the managed FindBaseCellFromPoint.
    /// </summary>
    private static int _FindBaseCellFromPointDelegateHook(IntPtr __instance, int X, int Y, int* BaseX, int* BaseY)
    {
        return 0;
    }

    private static Delegates.Func_int_IntPtr_int_int_intPtr_intPtr _FindBaseCellFromPointDelegateInstance;

    #endregion

    #region Virtual table and pointers

    /// <summary>
    /// Holds one managed table shared by every instance; it is allocated on first setup and never
    /// rebuilt.
    /// </summary>
    private static void*[] __ManagedVTables;
    /// <summary>
    /// Thunk slots follow declaration order: 0 to 20 are the general block hooks, and 21 to 25 are
    /// InitializeGrid, GetCells, GetVSeparators, GetHSeparators and FindBaseCellFromPoint.
    /// </summary>
    private static void*[] _Thunks;
    private static readonly object __VTablesLock = new object();

    /// <summary>
    /// Runs at most once per instance, because the first run sets __OriginalVTables and later runs
    /// return at the guard. The pointer-adopting constructor sets __OriginalVTables itself, so
    /// adopted objects never get their table replaced here.
    /// </summary>
    private void SetupVTables(bool destructorOnly = false)
    {
        if (__OriginalVTables is not null)
            return;

        // Records the table pointer found in the first word of the instance before it is
        // overwritten at the end, so the earlier table stays known.
        __OriginalVTables = new void*[] {
            ((void**) __Instance)[0],
        };

        // When true, only that original pointer is recorded and the instance keeps its current
        // table.
        if (destructorOnly)
            return;

        lock (__VTablesLock)
        {
        // Thunks are built only for the first instance set up in the process; later instances
        // reuse the same pointers.
        if (_Thunks is null)
        {
            _Thunks = new void*[26];
            // The += on a null static field simply assigns the hook, giving a delegate that
            // GetFunctionPointerForDelegate can convert.
            _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
            _Thunks[0] = Marshal.GetFunctionPointerForDelegate(
                _GetApplicationDelegateInstance).ToPointer();
            _GetTypeDelegateInstance += _GetTypeDelegateHook;
            _Thunks[1] = Marshal.GetFunctionPointerForDelegate(
                _GetTypeDelegateInstance).ToPointer();
            _GetRegionDelegateInstance += _GetRegionDelegateHook;
            _Thunks[2] = Marshal.GetFunctionPointerForDelegate(
                _GetRegionDelegateInstance).ToPointer();
            _PutRegionDelegateInstance += _PutRegionDelegateHook;
            _Thunks[3] = Marshal.GetFunctionPointerForDelegate(
                _PutRegionDelegateInstance).ToPointer();
            _GetBackgroundColorDelegateInstance += _GetBackgroundColorDelegateHook;
            _Thunks[4] = Marshal.GetFunctionPointerForDelegate(
                _GetBackgroundColorDelegateInstance).ToPointer();
            _GetNameDelegateInstance += _GetNameDelegateHook;
            _Thunks[5] = Marshal.GetFunctionPointerForDelegate(
                _GetNameDelegateInstance).ToPointer();
            _PutNameDelegateInstance += _PutNameDelegateHook;
            _Thunks[6] = Marshal.GetFunctionPointerForDelegate(
                _PutNameDelegateInstance).ToPointer();
            _GetDescriptionDelegateInstance += _GetDescriptionDelegateHook;
            _Thunks[7] = Marshal.GetFunctionPointerForDelegate(
                _GetDescriptionDelegateInstance).ToPointer();
            _PutDescriptionDelegateInstance += _PutDescriptionDelegateHook;
            _Thunks[8] = Marshal.GetFunctionPointerForDelegate(
                _PutDescriptionDelegateInstance).ToPointer();
            _GetBlockLayerTypeDelegateInstance += _GetBlockLayerTypeDelegateHook;
            _Thunks[9] = Marshal.GetFunctionPointerForDelegate(
                _GetBlockLayerTypeDelegateInstance).ToPointer();
            _MoveDelegateInstance += _MoveDelegateHook;
            _Thunks[10] = Marshal.GetFunctionPointerForDelegate(
                _MoveDelegateInstance).ToPointer();
            _GetAsTextBlockDelegateInstance += _GetAsTextBlockDelegateHook;
            _Thunks[11] = Marshal.GetFunctionPointerForDelegate(
                _GetAsTextBlockDelegateInstance).ToPointer();
            _GetAsBarcodeBlockDelegateInstance += _GetAsBarcodeBlockDelegateHook;
            _Thunks[12] = Marshal.GetFunctionPointerForDelegate(
                _GetAsBarcodeBlockDelegateInstance).ToPointer();
            _GetAsRasterPictureBlockDelegateInstance += _GetAsRasterPictureBlockDelegateHook;
            _Thunks[13] = Marshal.GetFunctionPointerForDelegate(
                _GetAsRasterPictureBlockDelegateInstance).ToPointer();
            _GetAsTableBlockDelegateInstance += _GetAsTableBlockDelegateHook;
            _Thunks[14] = Marshal.GetFunctionPointerForDelegate(
                _GetAsTableBlockDelegateInstance).ToPointer();
            _GetAsCheckmarkBlockDelegateInstance += _GetAsCheckmarkBlockDelegateHook;
            _Thunks[15] = Marshal.GetFunctionPointerForDelegate(
                _GetAsCheckmarkBlockDelegateInstance).ToPointer();
            _GetAsCheckmarkGroupDelegateInstance += _GetAsCheckmarkGroupDelegateHook;
            _Thunks[16] = Marshal.GetFunctionPointerForDelegate(
                _GetAsCheckmarkGroupDelegateInstance).ToPointer();
            _GetAsSeparatorBlockDelegateInstance += _GetAsSeparatorBlockDelegateHook;
            _Thunks[17] = Marshal.GetFunctionPointerForDelegate(
                _GetAsSeparatorBlockDelegateInstance).ToPointer();
            _GetAsSeparatorGroupDelegateInstance += _GetAsSeparatorGroupDelegateHook;
            _Thunks[18] = Marshal.GetFunctionPointerForDelegate(
                _GetAsSeparatorGroupDelegateInstance).ToPointer();
            _GetAsVectorPictureBlockDelegateInstance += _GetAsVectorPictureBlockDelegateHook;
            _Thunks[19] = Marshal.GetFunctionPointerForDelegate(
                _GetAsVectorPictureBlockDelegateInstance).ToPointer();
            _GetAsAutoAnalysisBlockDelegateInstance += _GetAsAutoAnalysisBlockDelegateHook;
            _Thunks[20] = Marshal.GetFunctionPointerForDelegate(
                _GetAsAutoAnalysisBlockDelegateInstance).ToPointer();
            _InitializeGridDelegateInstance += _InitializeGridDelegateHook;
            _Thunks[21] = Marshal.GetFunctionPointerForDelegate(
                _InitializeGridDelegateInstance).ToPointer();
            _GetCellsDelegateInstance += _GetCellsDelegateHook;
            _Thunks[22] = Marshal.GetFunctionPointerForDelegate(
                _GetCellsDelegateInstance).ToPointer();
            _GetVSeparatorsDelegateInstance += _GetVSeparatorsDelegateHook;
            _Thunks[23] = Marshal.GetFunctionPointerForDelegate(
                _GetVSeparatorsDelegateInstance).ToPointer();
            _GetHSeparatorsDelegateInstance += _GetHSeparatorsDelegateHook;
            _Thunks[24] = Marshal.GetFunctionPointerForDelegate(
                _GetHSeparatorsDelegateInstance).ToPointer();
            _FindBaseCellFromPointDelegateInstance += _FindBaseCellFromPointDelegateHook;
            _Thunks[25] = Marshal.GetFunctionPointerForDelegate(
                _FindBaseCellFromPointDelegateInstance).ToPointer();
        }

        // Built only once, so every later instance gets the same table contents, copied from the
        // table of whichever instance ran first.
        if (__ManagedVTables is null)
        {
            __ManagedVTables = new void*[1];

            // 280 bytes hold 35 pointer slots of 8 bytes each (indices 0 to 34), which matches the
            // 8-byte pointer field in __Internal.
            var vfptr0 = Marshal.AllocHGlobal(280);
            __ManagedVTables[0] = vfptr0.ToPointer();
            // Slots 0 to 6 are copied unchanged from the table the instance points to. Slots 7 to
            // 10 then take thunks 0 to 3.
            for (int i = 0; i < 7; i++)
                ((void**) vfptr0)[i] = ((void**) *(void**) __Instance)[i];
            ((void**) vfptr0)[7] = _Thunks[0];
            ((void**) vfptr0)[8] = _Thunks[1];
            ((void**) vfptr0)[9] = _Thunks[2];
            ((void**) vfptr0)[10] = _Thunks[3];
            // Slots 11 and 12 are also copied unchanged. Slots 13 to 34 take thunks 4 to 25 in
            // order, so slot index minus 9 gives the thunk index in that range; for example, slot
            // 30 gets thunk 21, which is InitializeGrid.
            for (int i = 11; i < 13; i++)
                ((void**) vfptr0)[i] = ((void**) *(void**) __Instance)[i];
            ((void**) vfptr0)[13] = _Thunks[4];
            ((void**) vfptr0)[14] = _Thunks[5];
            ((void**) vfptr0)[15] = _Thunks[6];
            ((void**) vfptr0)[16] = _Thunks[7];
            ((void**) vfptr0)[17] = _Thunks[8];
            ((void**) vfptr0)[18] = _Thunks[9];
            ((void**) vfptr0)[19] = _Thunks[10];
            ((void**) vfptr0)[20] = _Thunks[11];
            ((void**) vfptr0)[21] = _Thunks[12];
            ((void**) vfptr0)[22] = _Thunks[13];
            ((void**) vfptr0)[23] = _Thunks[14];
            ((void**) vfptr0)[24] = _Thunks[15];
            ((void**) vfptr0)[25] = _Thunks[16];
            ((void**) vfptr0)[26] = _Thunks[17];
            ((void**) vfptr0)[27] = _Thunks[18];
            ((void**) vfptr0)[28] = _Thunks[19];
            ((void**) vfptr0)[29] = _Thunks[20];
            ((void**) vfptr0)[30] = _Thunks[21];
            ((void**) vfptr0)[31] = _Thunks[22];
            ((void**) vfptr0)[32] = _Thunks[23];
            ((void**) vfptr0)[33] = _Thunks[24];
            ((void**) vfptr0)[34] = _Thunks[25];
        }
        }

        *(void**) __Instance = __ManagedVTables[0];
    }

    #endregion

    /// <summary>
    /// The native layout is just one pointer at offset 0 to the virtual table, so an allocated
    /// shell of sizeof(__Internal) is 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal struct __Internal
    {
        [FieldOffset(0)]
        internal global::System.IntPtr vfptr_IUnknown;

        /// <summary>
        /// Native default constructor imported by its decorated export name from the FREngine
        /// library with the Cdecl convention.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0ITableBlock@@QEAA@XZ")]
        internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

        /// <summary>
        /// Native copy constructor; it takes the destination instance and the source object's
        /// pointer.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0ITableBlock@@QEAA@AEBU0@@Z")]
        internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
    }

    /// <summary>
    /// Abstract, so the grid is set up by whatever subclass supplies the body; the two collections
    /// carry horizontal and vertical separator positions respectively.
    /// </summary>
    public abstract void InitializeGrid(IIntsCollection HorzSeparators, IIntsCollection VertSeparators);

    public abstract ITableCells GetCells();

    public abstract ITableSeparators GetVSeparators();

    public abstract ITableSeparators GetHSeparators();

    /// <summary>
    /// X and Y name a point. The covering cell's base coordinates come back through BaseX and
    /// BaseY, so callers must pass assignable variables.
    /// </summary>
    public abstract void FindBaseCellFromPoint(int X, int Y, ref int BaseX, ref int BaseY);

    /// <summary>
    /// Both factory overloads return an ITableBlockInternal, since ITableBlock itself is abstract
    /// and cannot be created directly.
    /// </summary>
    internal new static ITableBlock __CreateInstance(System.IntPtr native, bool skipVTables = false)
    {
        return new ITableBlockInternal((void*) native, skipVTables);
    }

    internal new static ITableBlock __CreateInstance(__Internal native, bool skipVTables = false)
    {
        return new ITableBlockInternal(native, skipVTables);
    }

    /// <summary>
    /// The base constructor gets null so that this constructor alone sets __Instance. With a null
    /// pointer it stops early and leaves __Instance and __OriginalVTables unset for the chained
    /// constructors to fill in.
    /// </summary>
    private protected ITableBlock(void* native, bool skipVTables = false) : base((void*) null)
    {
        __PointerAdjustment = 0;
        if (native == null)
            return;
        __Instance = new global::System.IntPtr(native);
        // Setting __OriginalVTables here makes any later SetupVTables call on an adopted pointer
        // return at once, so the native object's own table is left in place.
        __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
    }

    private protected ITableBlock() : this((void*) null)
    {
        // Allocates only the 8-byte shell described by __Internal, whose first word SetupVTables
        // then points at the shared managed table.
        __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
        // Marks the native memory as owned by this wrapper, unlike the pointer-adopting
        // constructor, which leaves the flag at its default.
        __ownsNativeInstance = true;
        // Registers the new pointer in NativeToManagedMap, keyed by the native address, so the
        // address can be mapped back to this wrapper.
        NativeToManagedMap[__Instance] = this;
        SetupVTables(GetType().FullName == "FREngine.ITableBlock");
    }

    private protected ITableBlock(ITableBlock _0) : this((void*) null)
    {
        // The source must be non-null because it stands for a C++ reference; the null case throws
        // ArgumentNullException naming _0.
        if (ReferenceEquals(_0, null))
            throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
        __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
        __ownsNativeInstance = true;
        NativeToManagedMap[__Instance] = this;
        var __arg0 = _0.__Instance;
        *((ITableBlock.__Internal*) __Instance) = *((ITableBlock.__Internal*) __arg0);
        SetupVTables(GetType().FullName == "FREngine.ITableBlock");
    }

    /// <summary>
    /// Each read calls the abstract GetCells again, so nothing is cached and every access reaches
    /// the subclass.
    /// </summary>
    public ITableCells Cells
    {
        get
        {
            return GetCells();
        }
    }

    public ITableSeparators VSeparators
    {
        get
        {
            return GetVSeparators();
        }
    }

    public ITableSeparators HSeparators
    {
        get
        {
            return GetHSeparators();
        }
    }

    /// <summary>
    /// Two nulls are equal, and one null against a non-null is not equal. Otherwise wrappers are
    /// equal exactly when they hold the same native pointer, even if they are different managed
    /// objects.
    /// </summary>
    public static bool operator==(ITableBlock obj1, ITableBlock obj2)
    {
        if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            return true;
        if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            return false;

        return obj1.__Instance == obj2.__Instance;
    }

    public static bool operator!=(ITableBlock obj1, ITableBlock obj2)
    {
        return !(obj1 == obj2);
    }

    /// <summary>
    /// Any object that is not an ITableBlock, including null, gives false; otherwise the check
    /// falls through to the pointer comparison in operator==.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (ReferenceEquals(obj, null))
            return false;

        var __other = obj as ITableBlock;
        return !ReferenceEquals(__other, null) && __other == this;
    }

    /// <summary>
    /// Hashing the native pointer keeps hash codes in line with operator==, so two wrappers of one
    /// native object fall into the same hash bucket.
    /// </summary>
    public override int GetHashCode()
    {
        return __Instance.GetHashCode();
    }
}
