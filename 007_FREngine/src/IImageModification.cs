/*
 * Wraps two native engine interfaces, image modification and image, as abstract managed classes
 * whose public properties forward to abstract getters and setters. A wrapper is either built
 * around an existing native pointer through __CreateInstance, or allocates its own 8-byte native
 * object in a protected constructor. That constructor records the object in a per-class
 * NativeToManagedMap and calls SetupVTables. SetupVTables builds one static table of
 * native-callable function pointers per class and points the object's first word at that table.
 * Equality and hashing for both classes go by the native pointer, not by managed object identity.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IImageModification : IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout: 8 bytes holding only the table pointer at offset 0,
        /// so the size must stay 8 for the explicit layout to line up with native memory.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Binds a native default constructor by its exported entry point; the caller passes
            /// the memory the constructor runs on, and the same pointer is returned.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IImageModification@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            /// <summary>
            /// Binds the native copy constructor, which takes the new object's memory and a pointer
            /// to the source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IImageModification@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Maps a native object address to the managed wrapper that owns it; only the two
        /// allocating constructors add entries, so wrappers made from an existing pointer are not
        /// found here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<System.IntPtr, IImageModification> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<System.IntPtr, IImageModification>();

        /// <summary>
        /// Address of the native object this wrapper stands for; the equality operators and
        /// GetHashCode compare and hash this value.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Wraps an existing native pointer without registering it in NativeToManagedMap; the
        /// pointer goes to IImageModificationInternal, which receives it as a raw pointer.
        /// </summary>
        internal static global::FREngine.IImageModification __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IImageModificationInternal((native).ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Takes the native struct by value, so the wrapper is built from a copy of the 8-byte
        /// layout rather than a pointer into native memory.
        /// </summary>
        internal static global::FREngine.IImageModification __CreateInstance(global::FREngine.IImageModification.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IImageModificationInternal(native, skipVTables);
        }
        
        /// <summary>
        /// Holds the table pointer the object had before replacement; when it is non-null,
        /// SetupVTables returns at once, which keeps the table from being swapped twice.
        /// </summary>
        private protected void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;

        /// <summary>
        /// With a zero pointer the constructor returns early, leaving __Instance zero and
        /// __OriginalVTables null. Otherwise it records the current table pointer, so SetupVTables
        /// will not replace this object's table later.
        /// </summary>
        private protected IImageModification(void* native, bool skipVTables = false)
        {
            if ((global::System.IntPtr) native == global::System.IntPtr.Zero)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (this.__Instance + 0) };
        }

        public abstract global::FREngine.IEngine GetApplication();

        public abstract double GetStretchRatio();

        public abstract void PutStretchRatio(double Value);

        public abstract void AddClipRegion(global::FREngine.IRegion Region);

        public abstract void AddInvertRegion(global::FREngine.IRegion Region);

        public abstract void AddPaintRegion(global::FREngine.IRegion Region, int Color);

        /// <summary>
        /// StrokesExpansion defaults to 0 on the managed side; the native hook receives it as a
        /// separate int argument.
        /// </summary>
        public abstract void AddReplaceBlackPixelsRegion(global::FREngine.IRegion Region, int Color, int StrokesExpansion = 0);

        public abstract void AddReplaceWhitePixelsRegion(global::FREngine.IRegion Region, int Color, int StrokesExpansion = 0);

        public abstract void CopyFrom(global::FREngine.IImageModification From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        public abstract global::FREngine.IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        public abstract void ClearClipRegions();

        public abstract void ClearInvertRegions();

        public abstract void ClearPaintRegions();

        public abstract void ClearReplaceBlackPixelsRegions();

        public abstract void ClearReplaceWhitePixelsRegions();

        /// <summary>
        /// Disposal runs through the Dispose(bool) overload with true, the path for an explicit
        /// call as opposed to a finalizer.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Each read calls GetApplication again; nothing is cached in the wrapper.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Getter and setter forward straight to GetStretchRatio and PutStretchRatio; no value is
        /// kept in managed state, so every read and write reaches the implementation.
        /// </summary>
        public double StretchRatio
        {
            get
            {
                return GetStretchRatio();
            }

            set
            {
                PutStretchRatio(value);
            }
        }

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
           return 0;
        }
        /// <summary>
        /// Kept in a static field so the delegate stays reachable, and its function pointer valid,
        /// for as long as native code may call through the table built from it.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetStretchRatioDelegateHook(global::System.IntPtr __instance, double* Result)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_doublePtr _GetStretchRatioDelegateInstance;

        private static int _PutStretchRatioDelegateHook(global::System.IntPtr __instance, double Value)
        {
           return 0;
        }
        /// <summary>
        /// The native signature passes the ratio as a plain double by value, while the getter's
        /// hook receives a double pointer for its result.
        /// </summary>
        private static Delegates.Func_int_IntPtr_double _PutStretchRatioDelegateInstance;

        private static int _ClearClipRegionsDelegateHook(global::System.IntPtr __instance)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr _ClearClipRegionsDelegateInstance;

        private static int _AddClipRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Region)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _AddClipRegionDelegateInstance;

        private static int _ClearInvertRegionsDelegateHook(global::System.IntPtr __instance)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr _ClearInvertRegionsDelegateInstance;

        private static int _AddInvertRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Region)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _AddInvertRegionDelegateInstance;

        private static int _ClearPaintRegionsDelegateHook(global::System.IntPtr __instance)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr _ClearPaintRegionsDelegateInstance;

        private static int _AddPaintRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Region, int Color)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr_int _AddPaintRegionDelegateInstance;

        private static int _ClearReplaceBlackPixelsRegionsDelegateHook(global::System.IntPtr __instance)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr _ClearReplaceBlackPixelsRegionsDelegateInstance;

        private static int _AddReplaceBlackPixelsRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Region, int Color, int StrokesExpansion)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr_int_int _AddReplaceBlackPixelsRegionDelegateInstance;

        private static int _ClearReplaceWhitePixelsRegionsDelegateHook(global::System.IntPtr __instance)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr _ClearReplaceWhitePixelsRegionsDelegateInstance;

        private static int _AddReplaceWhitePixelsRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Region, int Color, int StrokesExpansion)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr_int_int _AddReplaceWhitePixelsRegionDelegateInstance;

        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        /// <summary>
        /// The string parameter is marshalled to a native character pointer by the delegate type
        /// used for this hook.
        /// </summary>
        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        /// <summary>
        /// The memory handle arrives as a 64-bit integer, matching the long parameter of
        /// LoadFromMemory.
        /// </summary>
        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        /// <summary>
        /// One table shared by every instance of this class; it is built on the first SetupVTables
        /// call that gets past the early returns, and every later object points at the same memory.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Native-callable entry points made from the static hook delegates, indexed in the order
        /// the table slots expect, not in method declaration order.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        
        /// <summary>
        /// Replaces the object's first word, its table pointer, with the shared managed table so
        /// native calls on this object reach the managed hooks. The original pointer is saved
        /// first. When destructorOnly is true, only that save happens and the table is left as it
        /// was.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            // Saved before the overwrite at the end of the method, so the old table pointer is
            // still known afterwards.
            __OriginalVTables = new void*[] { *(void**) (this.__Instance + 0) };
            if (destructorOnly)
                return;

            // Thunks are made only once per class because the array is static; later objects reuse
            // the same function pointers.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // 18 entries, one for each hook from GetApplication through LoadFromMemory.
                _Thunks = new void*[18];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // GetFunctionPointerForDelegate gives an unmanaged entry point whose calls enter
                // the managed hook; the delegate must stay alive, which the static field ensures.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetStretchRatioDelegateInstance += _GetStretchRatioDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetStretchRatioDelegateInstance).ToPointer();
                _PutStretchRatioDelegateInstance += _PutStretchRatioDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutStretchRatioDelegateInstance).ToPointer();
                // Clear comes before Add here and in the table (thunk 3 clear, thunk 4 add),
                // unlike the abstract method declarations; table order must follow the native slot
                // layout.
                _ClearClipRegionsDelegateInstance += _ClearClipRegionsDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_ClearClipRegionsDelegateInstance).ToPointer();
                _AddClipRegionDelegateInstance += _AddClipRegionDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_AddClipRegionDelegateInstance).ToPointer();
                _ClearInvertRegionsDelegateInstance += _ClearInvertRegionsDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_ClearInvertRegionsDelegateInstance).ToPointer();
                _AddInvertRegionDelegateInstance += _AddInvertRegionDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_AddInvertRegionDelegateInstance).ToPointer();
                _ClearPaintRegionsDelegateInstance += _ClearPaintRegionsDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_ClearPaintRegionsDelegateInstance).ToPointer();
                _AddPaintRegionDelegateInstance += _AddPaintRegionDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_AddPaintRegionDelegateInstance).ToPointer();
                _ClearReplaceBlackPixelsRegionsDelegateInstance += _ClearReplaceBlackPixelsRegionsDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_ClearReplaceBlackPixelsRegionsDelegateInstance).ToPointer();
                _AddReplaceBlackPixelsRegionDelegateInstance += _AddReplaceBlackPixelsRegionDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_AddReplaceBlackPixelsRegionDelegateInstance).ToPointer();
                _ClearReplaceWhitePixelsRegionsDelegateInstance += _ClearReplaceWhitePixelsRegionsDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_ClearReplaceWhitePixelsRegionsDelegateInstance).ToPointer();
                _AddReplaceWhitePixelsRegionDelegateInstance += _AddReplaceWhitePixelsRegionDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_AddReplaceWhitePixelsRegionDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
            }

            // The table is also built once per class; after this block, each new object's first
            // word is pointed at __ManagedVTables[0].
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 200 bytes hold 25 pointer slots of 8 bytes: slots 0 to 6 copied, slots 7 to 24
                // filled with the 18 thunks (7 + 18 = 25).
                var vfptrs1 = Marshal.AllocHGlobal(200);
                __ManagedVTables[0] = vfptrs1.ToPointer();
                // The first seven slots are copied from the table the instance currently points
                // at, so those entries keep their native behaviour; only slots 7 onward are routed
                // to managed hooks.
                for (int j = 0; j < 7; ++j)
                    ((void**) vfptrs1)[j] = ((void**) new IntPtr(*(void**)__Instance) + 0)[j];
                ((void**) vfptrs1)[7] = (void*) _Thunks[0];
                ((void**) vfptrs1)[8] = (void*) _Thunks[1];
                ((void**) vfptrs1)[9] = (void*) _Thunks[2];
                ((void**) vfptrs1)[10] = (void*) _Thunks[3];
                ((void**) vfptrs1)[11] = (void*) _Thunks[4];
                ((void**) vfptrs1)[12] = (void*) _Thunks[5];
                ((void**) vfptrs1)[13] = (void*) _Thunks[6];
                ((void**) vfptrs1)[14] = (void*) _Thunks[7];
                ((void**) vfptrs1)[15] = (void*) _Thunks[8];
                ((void**) vfptrs1)[16] = (void*) _Thunks[9];
                ((void**) vfptrs1)[17] = (void*) _Thunks[10];
                ((void**) vfptrs1)[18] = (void*) _Thunks[11];
                ((void**) vfptrs1)[19] = (void*) _Thunks[12];
                ((void**) vfptrs1)[20] = (void*) _Thunks[13];
                ((void**) vfptrs1)[21] = (void*) _Thunks[14];
                ((void**) vfptrs1)[22] = (void*) _Thunks[15];
                ((void**) vfptrs1)[23] = (void*) _Thunks[16];
                ((void**) vfptrs1)[24] = (void*) _Thunks[17];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Allocates 8 bytes, exactly the size of __Internal, so the wrapper owns memory for one
        /// table pointer; __ownsNativeInstance marks it as owned by this wrapper.
        /// </summary>
        private protected IImageModification()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name equals the base class
            // name; any subclass gets the full managed table.
            SetupVTables(GetType().FullName == "FREngine.IImageModification");
        }

        /// <summary>
        /// Checks the argument first, and only then allocates and registers its own native object
        /// just as the default constructor does. A null source therefore throws before the map
        /// holds an entry for the new pointer.
        /// </summary>
        private protected IImageModification(global::FREngine.IImageModification _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IImageModification.__Internal*) __Instance) = *((IImageModification.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IImageModification");
        }

        /// <summary>
        /// Equality is by native address. Two nulls are equal, exactly one null is unequal, and
        /// otherwise the __Instance pointers are compared, so two wrappers over the same object are
        /// equal.
        /// </summary>
        public static bool operator ==(IImageModification obj1, IImageModification obj2)
        {
            if ((object) obj1 == null && (object) obj2 == null)
            {
                return true;
            }
            else if ((object) obj1 == null != ((object) obj2 == null))
            {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }
        
        /// <summary>
        /// Defined as the negation of == so both operators always agree, including for null
        /// operands.
        /// </summary>
        public static bool operator !=(IImageModification obj1, IImageModification obj2)
        {
            return !(obj1 == obj2);
        }
        
        /// <summary>
        /// A null argument or one that is not an IImageModification yields false; the as cast gives
        /// null for other types, and the != check catches it.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }
            var inst = obj as global::FREngine.IImageModification;
            return inst != (global::FREngine.IImageModification) null && inst == this;
        }
        
        /// <summary>
        /// Hashes the native pointer, the value == compares, so wrappers that compare equal hash
        /// the same.
        /// </summary>
        public override int GetHashCode()
        {
            return (int) __Instance.GetHashCode();
        }
    }

    public unsafe abstract partial class IImage : IDisposable
    {
        /// <summary>
        /// Same single-pointer layout as the other class's __Internal: 8 bytes with the table
        /// pointer at offset 0.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Native default constructor bound by its exported entry point; it runs on
            /// caller-supplied memory.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IImage@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            /// <summary>
            /// Native copy constructor: new object's memory first, source object second.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IImage@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Per-class registry from native address to wrapper; it is separate from the image
        /// modification map because each class declares its own static field.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<System.IntPtr, IImage> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<System.IntPtr, IImage>();

        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Builds an IImageInternal around an existing native pointer; the result is not added to
        /// NativeToManagedMap.
        /// </summary>
        internal static global::FREngine.IImage __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IImageInternal((native).ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Takes the 8-byte native layout by value and passes it to IImageInternal.
        /// </summary>
        internal static global::FREngine.IImage __CreateInstance(global::FREngine.IImage.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IImageInternal(native, skipVTables);
        }
        
        /// <summary>
        /// A non-null value makes SetupVTables return immediately, so a wrapper around an existing
        /// native object keeps its own table.
        /// </summary>
        private protected void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;

        /// <summary>
        /// A zero pointer leaves the wrapper empty, with __Instance zero and no saved table;
        /// otherwise the current table pointer is saved.
        /// </summary>
        private protected IImage(void* native, bool skipVTables = false)
        {
            if ((global::System.IntPtr) native == global::System.IntPtr.Zero)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (this.__Instance + 0) };
        }

        /// <summary>
        /// Returns an int rather than void. The modification argument is passed as a managed
        /// IImageModification object and the extra parameters as an untyped object.
        /// </summary>
        public abstract int WriteToFile(string FileName, global::FREngine.ImageFileFormatEnum Format, global::FREngine.IImageModification Modification, object ExterndedParams);

        public abstract global::FREngine.IEngine GetApplication();

        public abstract int GetWidth();

        public abstract int GetHeight();

        public abstract int GetXResolution();

        public abstract int GetYResolution();

        public abstract global::FREngine.ImageColorTypeEnum GetImageColorType();

        /// <summary>
        /// Takes an IImageModification, so a bitmap can be requested with stretch or region changes
        /// described by that object.
        /// </summary>
        public abstract global::FREngine.IHandle GetBitmap(global::FREngine.IImageModification Modification);

        /// <summary>
        /// Receives the same kind of modification object as GetBitmap; the result is an int.
        /// </summary>
        public abstract int EstimateBitmapSize(global::FREngine.IImageModification Modification);

        /// <summary>
        /// Calls the Dispose(bool) overload with true, the explicit-disposal path.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Width, Height and both resolutions call their getters on every read; nothing is cached.
        /// </summary>
        public int Width
        {
            get
            {
                return GetWidth();
            }
        }

        public int Height
        {
            get
            {
                return GetHeight();
            }
        }

        public int XResolution
        {
            get
            {
                return GetXResolution();
            }
        }

        public int YResolution
        {
            get
            {
                return GetYResolution();
            }
        }

        /// <summary>
        /// Forwards to GetImageColorType; the native hook writes the value through an
        /// ImageColorTypeEnum pointer.
        /// </summary>
        public global::FREngine.ImageColorTypeEnum ImageColorType
        {
            get
            {
                return GetImageColorType();
            }
        }

        /// <summary>
        /// Table hooks for this class follow the same pattern as the other class's hooks: the
        /// instance pointer comes first and results go out through a pointer argument.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetWidthDelegateHook(global::System.IntPtr __instance, int* Result)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_intPtr _GetWidthDelegateInstance;

        private static int _GetHeightDelegateHook(global::System.IntPtr __instance, int* Result)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_intPtr _GetHeightDelegateInstance;

        private static int _GetXResolutionDelegateHook(global::System.IntPtr __instance, int* Result)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_intPtr _GetXResolutionDelegateInstance;

        private static int _GetYResolutionDelegateHook(global::System.IntPtr __instance, int* Result)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_intPtr _GetYResolutionDelegateInstance;

        private static int _GetImageColorTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.ImageColorTypeEnum* Result)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_FREngine_ImageColorTypeEnumPtr _GetImageColorTypeDelegateInstance;

        /// <summary>
        /// Takes the modification as a raw pointer plus an out pointer for the resulting handle.
        /// </summary>
        private static int _GetBitmapDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Modification, global::System.IntPtr Result)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr _GetBitmapDelegateInstance;

        private static int _EstimateBitmapSizeDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Modification, int* Result)
        {
           return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr_intPtr _EstimateBitmapSizeDelegateInstance;

        /// <summary>
        /// Static, so one managed table serves every instance of this class, separate from the
        /// image modification table.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Eight thunks, GetApplication through EstimateBitmapSize; no thunk is made for
        /// WriteToFile.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        
        /// <summary>
        /// Works like the image modification version: save the table pointer, stop if
        /// destructorOnly, build the thunks and shared table once, then point the object's first
        /// word at that table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**) (this.__Instance + 0) };
            if (destructorOnly)
                return;

            // The thunk array is created once per class; later calls reuse the cached function
            // pointers.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Indices 0 to 7 match the hook order GetApplication, width, height, X and Y
                // resolution, colour type, bitmap, size estimate.
                _Thunks = new void*[8];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetWidthDelegateInstance += _GetWidthDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetWidthDelegateInstance).ToPointer();
                _GetHeightDelegateInstance += _GetHeightDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetHeightDelegateInstance).ToPointer();
                _GetXResolutionDelegateInstance += _GetXResolutionDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetXResolutionDelegateInstance).ToPointer();
                _GetYResolutionDelegateInstance += _GetYResolutionDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetYResolutionDelegateInstance).ToPointer();
                _GetImageColorTypeDelegateInstance += _GetImageColorTypeDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetImageColorTypeDelegateInstance).ToPointer();
                _GetBitmapDelegateInstance += _GetBitmapDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetBitmapDelegateInstance).ToPointer();
                _EstimateBitmapSizeDelegateInstance += _EstimateBitmapSizeDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_EstimateBitmapSizeDelegateInstance).ToPointer();
            }

            // The layout differs from the image modification table: slots 7 to 12 get thunks 0 to
            // 5, slot 13 is copied from the native table, and slots 14 and 15 get thunks 6 and 7.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 128 bytes give 16 pointer slots (16 × 8), exactly slots 0 through 15 as filled
                // below.
                var vfptrs1 = Marshal.AllocHGlobal(128);
                __ManagedVTables[0] = vfptrs1.ToPointer();
                // Copies native slots 0 to 6 unchanged from the instance's current table; slot 13
                // is copied the same way further on, so those eight entries keep native behaviour.
                for (int j = 0; j < 7; ++j)
                    ((void**) vfptrs1)[j] = ((void**) new IntPtr(*(void**)__Instance) + 0)[j];
                ((void**) vfptrs1)[7] = (void*) _Thunks[0];
                ((void**) vfptrs1)[8] = (void*) _Thunks[1];
                ((void**) vfptrs1)[9] = (void*) _Thunks[2];
                ((void**) vfptrs1)[10] = (void*) _Thunks[3];
                ((void**) vfptrs1)[11] = (void*) _Thunks[4];
                ((void**) vfptrs1)[12] = (void*) _Thunks[5];
                ((void**) vfptrs1)[13] = ((void**) new IntPtr(*(void**)__Instance) + 0)[13];
                ((void**) vfptrs1)[14] = (void*) _Thunks[6];
                ((void**) vfptrs1)[15] = (void*) _Thunks[7];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Owns an 8-byte native object sized to __Internal, registers it, then installs the shared
        /// managed table.
        /// </summary>
        private protected IImage()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The full managed table is installed for every subclass; only an instance whose
            // runtime type is named exactly like the base class would skip it.
            SetupVTables(GetType().FullName == "FREngine.IImage");
        }

        /// <summary>
        /// Allocates and registers its own native object after the null check, so a null source
        /// throws before the map holds an entry for this object.
        /// </summary>
        private protected IImage(global::FREngine.IImage _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IImage.__Internal*) __Instance) = *((IImage.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IImage");
        }

        /// <summary>
        /// Equal when both are null, unequal when exactly one is, otherwise equal only if both wrap
        /// the same native address.
        /// </summary>
        public static bool operator ==(IImage obj1, IImage obj2)
        {
            if ((object) obj1 == null && (object) obj2 == null)
            {
                return true;
            }
            else if ((object) obj1 == null != ((object) obj2 == null))
            {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }
        
        /// <summary>
        /// Negates == so the operators cannot disagree.
        /// </summary>
        public static bool operator !=(IImage obj1, IImage obj2)
        {
            return !(obj1 == obj2);
        }
        
        /// <summary>
        /// Returns false for null or for any object that is not an IImage, since the as cast then
        /// gives null; otherwise it uses the address comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }
            var inst = obj as global::FREngine.IImage;
            return inst != (global::FREngine.IImage) null && inst == this;
        }
        
        /// <summary>
        /// Hashes the native pointer, so wrappers that == treats as equal share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return (int) __Instance.GetHashCode();
        }
    }
}
