/*
 * Wraps a native settings object behind the abstract HTMLExportParams class by calling its
 * functions directly through the object's function table. Construction either copies a native
 * struct into newly allocated unmanaged memory or adopts an existing pointer. In both cases it
 * caches the table pointer found at the object's first word. Every getter, setter and save/load
 * method then takes a fixed table slot, calls it with the object pointer, and turns a failing
 * result code into an exception before returning. Disposal and finalization drop one native
 * reference through slot 2 and then hand over to the base class.
 */
namespace FREngine {
	using System;
	using System.Runtime.InteropServices;
	using FREngine;

	// <IHTMLExportParams>
	internal unsafe class IHTMLExportParamsInternal : global::FREngine.HTMLExportParams, System.IDisposable
	{
		/// <summary>
		/// Moves a native struct that arrives by value into a heap block of exactly its size, so
		/// the wrapper gets a stable address instead of pointing at a parameter copy that
		/// disappears when the constructor returns. Marshal.AllocHGlobal throws
		/// OutOfMemoryException rather than returning zero when the allocation fails, so the struct
		/// write never targets address zero.
		/// </summary>
		static unsafe void* __CopyValue(FREngine.IHTMLExportParams.__Internal native)
		{
			var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IHTMLExportParams.__Internal));
			*(global::FREngine.IHTMLExportParams.__Internal*) ret = native;
			return ret.ToPointer();
		}

		/// <summary>
		/// The value-taking constructor chains to the pointer constructor with the copied block. It
		/// then marks the instance as owning that block and records it in the shared
		/// native-to-managed map, so a later lookup by the same address finds this object.
		/// </summary>
		internal unsafe IHTMLExportParamsInternal(global::FREngine.IHTMLExportParams.__Internal native, bool skipVTables = false)
			: this(__CopyValue(native), skipVTables)
		{
			__ownsNativeInstance = true;
			// The indexer assigns rather than adds, so a second wrapper created over the same
			// address replaces this entry instead of throwing.
			global::FREngine.IHTMLExportParams.NativeToManagedMap[__Instance] = (global::FREngine.IHTMLExportParams) (object) this;
		}

		/// <summary>
		/// Adopts an existing native object without copying it. It passes null to the base
		/// constructor and fills the wrapper's pointer fields itself; ownership is not set on this
		/// path.
		/// </summary>
		internal unsafe IHTMLExportParamsInternal(void* native, bool skipVTables = false)
			: base(null)
		{
			// The adjustment stays zero, so every call below hands the native side exactly
			// __Instance as its object pointer.
			__PointerAdjustment = 0;
			__Instance = new global::System.IntPtr(native);
			// Reads the first pointer-sized word of the object, where a COM-style object keeps its
			// function table, and caches it. Every method below indexes this cached copy rather
			// than rereading the object. The pointer must therefore refer to a live object here,
			// or the dereference faults during construction.
			__OriginalVTables = new void*[] {
				*(void**) __Instance
			};
		}

		/// <summary>
		/// Slot 7 holds the engine getter. The native function writes an interface pointer into the
		/// local through its address. After a success code, zero becomes null and any other value
		/// is wrapped through IEngine.__CreateInstance.
		/// </summary>
		public override unsafe global::FREngine.IEngine GetApplication()
		{
			var __ret = IntPtr.Zero;
			// Worked offset: the table is read as an array of pointers, so adding 7 moves 7
			// entries, which is 56 bytes in a 64-bit process or 28 in a 32-bit one. Slots 1 and 2
			// are the IUnknown AddRef and Release, and the settings begin at 7 with each
			// getter/setter pair on consecutive slots. Changing an index calls a different native
			// function whose signature the delegate may not match.
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 7);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, new IntPtr(&__ret));
			// ThrowExceptionForHR does nothing for success codes (zero or positive) and throws a
			// mapped exception for negative ones. The written-out value is therefore returned only
			// after the native side has reported success.
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			var ____Result = __ret == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ret, false);
			return ____Result;
		}

		/// <summary>
		/// Booleans come back through a reference to a local that starts as false. The same pattern
		/// repeats for every boolean getter below, differing only in slot.
		/// </summary>
		public override unsafe bool GetKeepLines()
		{
			var __ret = new bool();
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 8);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, ref __ret);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			return __ret;
		}

		/// <summary>
		/// Setters use the slot right after their getter (here 9 after 8) and pass the value
		/// directly. A value the native side rejects surfaces only as the exception raised from its
		/// failure code.
		/// </summary>
		public override unsafe void PutKeepLines(bool Value)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 9);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		public override unsafe bool GetWritePictures()
		{
			var __ret = new bool();
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 10);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, ref __ret);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			return __ret;
		}

		public override unsafe void PutWritePictures(bool Value)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 11);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		/// <summary>
		/// Text and background colour form the pair at slots 12 and 13, using the same boolean
		/// delegate shapes as the line-keeping pair.
		/// </summary>
		public override unsafe bool GetKeepTextAndBackgroundColor()
		{
			var __ret = new bool();
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 12);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, ref __ret);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			return __ret;
		}

		public override unsafe void PutKeepTextAndBackgroundColor(bool Value)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 13);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		/// <summary>
		/// Enum results are written straight into the address of a default-initialised local. The
		/// delegate's pointer type must match the enum's underlying size, or the native write would
		/// spill past the local.
		/// </summary>
		public override unsafe global::FREngine.HTMLSynthesisModeEnum GetHTMLSynthesisMode()
		{
			var __ret = default(global::FREngine.HTMLSynthesisModeEnum);
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 14);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_HTMLSynthesisModeEnumPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, &__ret);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			return __ret;
		}

		/// <summary>
		/// The synthesis mode and format mode setters (slots 15 and 17) pass the enum by value. The
		/// managed side does no range check, so any cast integer reaches the native call.
		/// </summary>
		public override unsafe void PutHTMLSynthesisMode(global::FREngine.HTMLSynthesisModeEnum Value)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 15);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_HTMLSynthesisModeEnum>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		public override unsafe global::FREngine.HTMLFormatModeEnum GetHTMLFormatMode()
		{
			var __ret = default(global::FREngine.HTMLFormatModeEnum);
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 16);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_HTMLFormatModeEnumPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, &__ret);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			return __ret;
		}

		public override unsafe void PutHTMLFormatMode(global::FREngine.HTMLFormatModeEnum Value)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 17);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_HTMLFormatModeEnum>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		/// <summary>
		/// Encoding type and code page occupy slots 18 to 21. Each is set independently here, with
		/// no cross-check between the two on the managed side.
		/// </summary>
		public override unsafe global::FREngine.TextEncodingTypeEnum GetEncodingType()
		{
			var __ret = default(global::FREngine.TextEncodingTypeEnum);
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 18);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_TextEncodingTypeEnumPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, &__ret);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			return __ret;
		}

		public override unsafe void PutEncodingType(global::FREngine.TextEncodingTypeEnum Value)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 19);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_TextEncodingTypeEnum>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		public override unsafe global::FREngine.CodePageEnum GetCodePage()
		{
			var __ret = default(global::FREngine.CodePageEnum);
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 20);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_CodePageEnumPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, &__ret);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			return __ret;
		}

		public override unsafe void PutCodePage(global::FREngine.CodePageEnum Value)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 21);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_CodePageEnum>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		/// <summary>
		/// Passes the other wrapper's raw __Instance, without its pointer adjustment, or zero when
		/// From is null. Whatever the native function does with zero then decides the outcome,
		/// which is reported only through the result code.
		/// </summary>
		public override unsafe void CopyFrom(global::FREngine.HTMLExportParams From)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 22);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, From is null ? IntPtr.Zero : From.__Instance);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		/// <summary>
		/// Path strings go to the delegate unchanged, and their conversion to native characters
		/// follows that delegate's declaration. File save and load use slots 23 and 24; XML save
		/// and load use 27 and 28 with the same shape.
		/// </summary>
		public override unsafe void SaveToFile(string Path)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 23);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Path);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		public override unsafe void LoadFromFile(string Path)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 24);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Path);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		/// <summary>
		/// Returns the saved settings as a handle object. The native side writes a pointer into the
		/// local; zero maps to null, and any other value is wrapped through
		/// IHandle.__CreateInstance.
		/// </summary>
		public override unsafe global::FREngine.IHandle SaveToMemory()
		{
			var __ret = IntPtr.Zero;
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 25);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, new IntPtr(&__ret));
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			var ____Result = __ret == IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__ret, false);
			return ____Result;
		}

		/// <summary>
		/// The handle is passed unchanged as a 64-bit integer. Nothing here checks that it refers
		/// to data produced by SaveToMemory.
		/// </summary>
		public override unsafe void LoadFromMemory(long HGlobal)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 26);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_long>(new IntPtr(__slot))(__Instance + __PointerAdjustment, HGlobal);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		public override unsafe void SaveToXML(string Path)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 27);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Path);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		public override unsafe void LoadFromXML(string Path)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 28);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Path);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		/// <summary>
		/// Running titles use the boolean pair at slots 29 and 30.
		/// </summary>
		public override unsafe bool GetWriteRunningTitles()
		{
			var __ret = new bool();
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 29);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, ref __ret);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			return __ret;
		}

		public override unsafe void PutWriteRunningTitles(bool Value)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 30);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		/// <summary>
		/// The splitting mode is an enum pair at slots 31 and 32. It is followed by the
		/// separate-pages boolean pair at 33 and 34 and the document-structure pair at 35 and 36.
		/// </summary>
		public override unsafe global::FREngine.HTMLDocumentSplittingModeEnum GetSplitDocumentToFiles()
		{
			var __ret = default(global::FREngine.HTMLDocumentSplittingModeEnum);
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 31);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_HTMLDocumentSplittingModeEnumPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, &__ret);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			return __ret;
		}

		public override unsafe void PutSplitDocumentToFiles(global::FREngine.HTMLDocumentSplittingModeEnum Value)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 32);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_HTMLDocumentSplittingModeEnum>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		public override unsafe bool GetSeparatePages()
		{
			var __ret = new bool();
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 33);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, ref __ret);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			return __ret;
		}

		public override unsafe void PutSeparatePages(bool Value)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 34);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		public override unsafe bool GetUseDocumentStructure()
		{
			var __ret = new bool();
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 35);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, ref __ret);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			return __ret;
		}

		public override unsafe void PutUseDocumentStructure(bool Value)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 36);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		/// <summary>
		/// Returns a wrapper over the nested picture settings object, or null when the native side
		/// writes zero. The result of IPictureExportParams.__CreateInstance is cast through object
		/// to PictureExportParams. That cast throws InvalidCastException at runtime if the created
		/// type does not derive from it.
		/// </summary>
		public override unsafe global::FREngine.PictureExportParams GetPictureExportParams()
		{
			var __ret = IntPtr.Zero;
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 37);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, new IntPtr(&__ret));
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			var ____Result = __ret == IntPtr.Zero ? null : (global::FREngine.PictureExportParams) (object) global::FREngine.IPictureExportParams.__CreateInstance(__ret, false);
			return ____Result;
		}

		/// <summary>
		/// Follows the same pattern and cast for the metadata writing settings at slot 38.
		/// </summary>
		public override unsafe global::FREngine.DocumentContentInfoWritingParams GetMetaDataWritingParams()
		{
			var __ret = IntPtr.Zero;
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 38);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, new IntPtr(&__ret));
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			var ____Result = __ret == IntPtr.Zero ? null : (global::FREngine.DocumentContentInfoWritingParams) (object) global::FREngine.IDocumentContentInfoWritingParams.__CreateInstance(__ret, false);
			return ____Result;
		}

		/// <summary>
		/// The CSS pair at slots 39 and 40 is the highest slot used here. A native table shorter
		/// than 41 entries would make these reads run past its end.
		/// </summary>
		public override unsafe bool GetUseCss()
		{
			var __ret = new bool();
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 39);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(__slot))(__Instance + __PointerAdjustment, ref __ret);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
			return __ret;
		}

		public override unsafe void PutUseCss(bool Value)
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 40);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
		}

		/// <summary>
		/// Calls slot 1 with the unadjusted __Instance and returns the native count as given.
		/// Unlike the other methods, it has no result code to check.
		/// </summary>
		public virtual unsafe uint AddRef()
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 1);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot))(__Instance);
			return ___retval;
		}

		/// <summary>
		/// Slot 2 decrements the native reference count, and the returned value is the count
		/// reported by the native object.
		/// </summary>
		public virtual unsafe uint Release()
		{
			var __slot = *(void**) (((void**) __OriginalVTables[0]) + 2);
			var ___retval = global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot))(__Instance);
			return ___retval;
		}

		/// <summary>
		/// Suppressing finalization after the explicit dispose stops the finalizer from running
		/// Dispose(false) and calling Release a second time.
		/// </summary>
		public override void Dispose()
		{
			Dispose(disposing: true);
			global::System.GC.SuppressFinalize(this);
		}

		private bool __released;

		/// <summary>
		/// Release runs on both the disposing and finalizer paths before the base class cleans up
		/// its own state. The native reference is therefore dropped while __Instance and the cached
		/// table are still intact.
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
		/// On the finalizer path, Dispose(false) runs on the finalizer thread and still calls
		/// Release through the cached table.
		/// </summary>
		~IHTMLExportParamsInternal()
		{
			Dispose(disposing: false);
		}
	}
	// </IHTMLExportParams>
}
