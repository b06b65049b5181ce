/*
 * Connects managed event handlers to the recognition engine's COM connection points and supplies
 * the native IDispatch object the engine calls back into. Each event provider finds its connection
 * point on the first add, advises one sink helper per added handler and keeps the returned cookie
 * so that handler can later be unadvised; removing the last handler releases the connection point.
 * A sink helper is an IDispatchImpl: its unmanaged block points at a shared vtable of static
 * thunks, and the Invoke thunk finds the managed object through a static map, converts the native
 * arguments and calls InvokeMethod with the dispatch id. The enumerations carry the engine's
 * numeric option, format and capability values.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;

#nullable disable

namespace FREngine
{
	#region Event providers

	/// <summary>
	/// Every add creates a separate sink with its own cookie, so adding the same handler twice
	/// advises twice and each removal detaches only one of them.
	/// </summary>
	internal sealed class DIImageDocumentEvents_EventProvider : DIImageDocumentEvents_Event, IDisposable
	{
		/// <summary>
		/// The constructor's cast throws InvalidCastException if the object passed in is not a
		/// ConnectionPointContainerWrapper.
		/// </summary>
		private ConnectionPointContainerWrapper m_ConnectionPointContainer;
		/// <summary>
		/// Null until the first add and reset to null when the last sink goes; Dispose reads null
		/// as nothing advised.
		/// </summary>
		private ConnectionPointWrapper m_ConnectionPoint;
		private List<DIImageDocumentEvents_SinkHelper> m_aEventSinkHelpers;
		private bool isDisposed = false;

		public DIImageDocumentEvents_EventProvider(object obj)
		{
			m_ConnectionPointContainer = (ConnectionPointContainerWrapper)obj;
		}

		event DIImageDocumentEvents_TransformationMadeEventHandler DIImageDocumentEvents_Event.TransformationMade
		{
			add
			{

				// Locking on this serializes add, remove and the finalizer over the shared list
				// and connection point.
				lock (this)
				{
					// The sink is advised before its delegate is set, so an event raised in that
					// gap reaches TransformationMade with a null delegate and is dropped.
					DIImageDocumentEvents_SinkHelper eventSink = AddNewSinkHelper();
					eventSink.m_TransformationMadeDelegate = value;
				}
			}
			remove
			{

				lock (this)
				{
					// Null here means no handler is attached, either never added or all removed,
					// so there is nothing to detach.
					if (m_aEventSinkHelpers == null)
						return;

					foreach (DIImageDocumentEvents_SinkHelper eventSink in m_aEventSinkHelpers)
					{
						// Delegate equality compares target and method; only the first matching
						// sink is removed, and a handler that was never added, or null, matches
						// nothing.
						if (eventSink.m_TransformationMadeDelegate != null && eventSink.m_TransformationMadeDelegate.Equals(value))
						{
							DeleleSinkHelper(eventSink);
							// The break is required: DeleleSinkHelper changes the list, and
							// continuing the foreach would throw InvalidOperationException.
							break;
						}
					}
				}
			}
		}

		private void Init()
		{
			// The interface GUID selects which of the container's connection points to use.
			Guid uuid = typeof(DIImageDocumentEvents).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref uuid, out m_ConnectionPoint);
			m_aEventSinkHelpers = new List<DIImageDocumentEvents_SinkHelper>();
		}

		private DIImageDocumentEvents_SinkHelper AddNewSinkHelper()
		{
			if (m_ConnectionPoint == null)
				Init();

			DIImageDocumentEvents_SinkHelper eventSink = new DIImageDocumentEvents_SinkHelper();

			int cookie = 0;
			// The engine receives the raw native block and calls QueryInterface and Invoke through
			// its vtable; the cookie is kept for Unadvise.
			m_ConnectionPoint.Advise(eventSink.__Instance, out cookie);
			eventSink.m_dwCookie = cookie;
			m_aEventSinkHelpers.Add(eventSink);

			return eventSink;
		}

		private void DeleleSinkHelper(DIImageDocumentEvents_SinkHelper sinkHelper)
		{
			m_aEventSinkHelpers.Remove(sinkHelper);
			m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
			sinkHelper.Dispose();

			// When the last sink is gone, both fields are nulled, so the next add runs Init again
			// and finds a fresh connection point.
			if (m_aEventSinkHelpers.Count == 0)
			{
				m_ConnectionPoint.Dispose();
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}

		private void Dispose(bool disposing)
		{
			if (isDisposed)
				return;

			// Only an explicit Dispose unadvises; the finalizer path just marks the object
			// disposed.
			if (disposing)
			{
				if (m_ConnectionPoint != null)
				{
					// Iterates backwards because each call removes the item at i; when the final
					// call empties and nulls the list, i becomes -1 and the loop ends before the
					// list is read again.
					for (int i = m_aEventSinkHelpers.Count - 1; i >= 0; i--)
						DeleleSinkHelper(m_aEventSinkHelpers[i]);
				}
			}

			isDisposed = true;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~DIImageDocumentEvents_EventProvider()
		{
			lock (this)
				Dispose(false);
		}
	}

	/// <summary>
	/// Same scheme as the image-document provider, but three events share one sink list: each add
	/// sets only that event's delegate on a new sink, and each remove searches only that event's
	/// field, so removing a handler from PageRemoved never detaches it from PageAdded.
	/// </summary>
	internal sealed class DIFRPagesEvents_EventProvider : DIFRPagesEvents_Event, IDisposable
	{
		private ConnectionPointContainerWrapper m_ConnectionPointContainer;
		private ConnectionPointWrapper m_ConnectionPoint;
		private List<DIFRPagesEvents_SinkHelper> m_aEventSinkHelpers;
		private bool isDisposed = false;

		public DIFRPagesEvents_EventProvider(object obj)
		{
			m_ConnectionPointContainer = (ConnectionPointContainerWrapper)obj;
		}

		event DIFRPagesEvents_PageAddedEventHandler DIFRPagesEvents_Event.PageAdded
		{
			add
			{

				lock (this)
				{
					DIFRPagesEvents_SinkHelper eventSink = AddNewSinkHelper();
					eventSink.m_PageAddedDelegate = value;
				}
			}
			remove
			{

				lock (this)
				{
					if (m_aEventSinkHelpers == null)
						return;

					foreach (DIFRPagesEvents_SinkHelper eventSink in m_aEventSinkHelpers)
					{
						if (eventSink.m_PageAddedDelegate != null && eventSink.m_PageAddedDelegate.Equals(value))
						{
							DeleleSinkHelper(eventSink);
							break;
						}
					}
				}
			}
		}

		event DIFRPagesEvents_PageRemovedEventHandler DIFRPagesEvents_Event.PageRemoved
		{
			add
			{

				lock (this)
				{
					DIFRPagesEvents_SinkHelper eventSink = AddNewSinkHelper();
					eventSink.m_PageRemovedDelegate = value;
				}
			}
			remove
			{

				lock (this)
				{
					if (m_aEventSinkHelpers == null)
						return;

					foreach (DIFRPagesEvents_SinkHelper eventSink in m_aEventSinkHelpers)
					{
						if (eventSink.m_PageRemovedDelegate != null && eventSink.m_PageRemovedDelegate.Equals(value))
						{
							DeleleSinkHelper(eventSink);
							break;
						}
					}
				}
			}
		}

		event DIFRPagesEvents_PagesRenumberedEventHandler DIFRPagesEvents_Event.PagesRenumbered
		{
			add
			{

				lock (this)
				{
					DIFRPagesEvents_SinkHelper eventSink = AddNewSinkHelper();
					eventSink.m_PagesRenumberedDelegate = value;
				}
			}
			remove
			{

				lock (this)
				{
					if (m_aEventSinkHelpers == null)
						return;

					foreach (DIFRPagesEvents_SinkHelper eventSink in m_aEventSinkHelpers)
					{
						if (eventSink.m_PagesRenumberedDelegate != null && eventSink.m_PagesRenumberedDelegate.Equals(value))
						{
							DeleleSinkHelper(eventSink);
							break;
						}
					}
				}
			}
		}

		private void Init()
		{
			// Init runs only from AddNewSinkHelper while no connection point is held.
			Guid uuid = typeof(DIFRPagesEvents).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref uuid, out m_ConnectionPoint);
			m_aEventSinkHelpers = new List<DIFRPagesEvents_SinkHelper>();
		}

		private DIFRPagesEvents_SinkHelper AddNewSinkHelper()
		{
			if (m_ConnectionPoint == null)
				Init();

			DIFRPagesEvents_SinkHelper eventSink = new DIFRPagesEvents_SinkHelper();

			int cookie = 0;
			m_ConnectionPoint.Advise(eventSink.__Instance, out cookie);
			eventSink.m_dwCookie = cookie;
			m_aEventSinkHelpers.Add(eventSink);

			return eventSink;
		}

		private void DeleleSinkHelper(DIFRPagesEvents_SinkHelper sinkHelper)
		{
			m_aEventSinkHelpers.Remove(sinkHelper);
			m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
			sinkHelper.Dispose();

			if (m_aEventSinkHelpers.Count == 0)
			{
				m_ConnectionPoint.Dispose();
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}

		private void Dispose(bool disposing)
		{
			if (!isDisposed)
			{
				if (disposing)
				{
					if (m_ConnectionPoint != null)
					{
						// Backwards for the same reason as above: every call shrinks the list by
						// one.
						for (int i = m_aEventSinkHelpers.Count - 1; i >= 0; i--)
							DeleleSinkHelper(m_aEventSinkHelpers[i]);
					}
				}

				isDisposed = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~DIFRPagesEvents_EventProvider()
		{
			lock (this)
				Dispose(false);
		}
	}

	#endregion

	#region Event sink helpers

	/// <summary>
	/// Engine calls arrive through the native Invoke thunk, which forwards the dispatch id and
	/// converted arguments to InvokeMethod.
	/// </summary>
	internal sealed class DIImageDocumentEvents_SinkHelper : IDispatchImpl, DIImageDocumentEvents
	{
		public DIImageDocumentEvents_TransformationMadeEventHandler m_TransformationMadeDelegate;
		/// <summary>
		/// Cookie returned by Advise; the provider passes it to Unadvise.
		/// </summary>
		public int m_dwCookie;

		internal override void InvokeMethod(int dispId, ref object[] paramsArray)
		{
			switch (dispId)
			{
				// Dispatch id 1 is the only one handled; any other id throws
				// NotSupportedException.
				case 1:

					// Native arguments are stored last-first, so index 2 holds the rotation, 1 the
					// mirrored flag and 0 the inverted flag; a call (rotation, true, false)
					// arrives as [false, true, rotation].
					TransformationMade((RotationTypeEnum)paramsArray[2], (bool)paramsArray[1], (bool)paramsArray[0]);
					return;
			}

			throw new NotSupportedException();
		}

		internal override bool NeedPatchInvokeParams(int dispId)
		{
			// Nothing is written back for this event, so the Invoke thunk skips the copy-back
			// step.
			return false;
		}

		internal DIImageDocumentEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_TransformationMadeDelegate = null;
		}

		public void TransformationMade(RotationTypeEnum rotationTypeEnum, bool wasMirrored, bool wasInverted)
		{
			if (m_TransformationMadeDelegate == null)
				return;

			m_TransformationMadeDelegate(rotationTypeEnum, wasMirrored, wasInverted);
		}
	}

	#endregion

	#region Helper classes for implementing COM interfaces

	/// <summary>
	/// A hand-built COM object: an unmanaged block whose first field points at a vtable of static
	/// hooks, with the managed subclass reached through NativeToManagedMap.
	/// </summary>
	internal abstract class IDispatchImpl : IDisposable
	{
		[StructLayout(LayoutKind.Explicit, Size = 8)]
		internal partial struct __Internal
		{
			[FieldOffset(0)]
			internal global::System.IntPtr vfptr_IUnknown;
		}

		private const int E_NOTIMPL = unchecked((int)0x80004001);

		/// <summary>
		/// Address handed to native code and the key into NativeToManagedMap; zero after Dispose.
		/// </summary>
		internal global::System.IntPtr __Instance { get; private protected set; }

		protected readonly int StandardUnknownOffset = 4 * global::System.IntPtr.Size;

		protected readonly int CollectionUnknownOffset = 5 * global::System.IntPtr.Size;

		/// <summary>
		/// The static hooks receive only the native pointer and use it to find the managed object;
		/// the strong reference also keeps the object alive while it is mapped.
		/// </summary>
		internal static readonly ConcurrentDictionary<IntPtr, IDispatchImpl> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IDispatchImpl>();

		internal IDispatchImpl()
		{
			unsafe
			{
				// SetupVTables must run after the allocation because it writes the vtable pointer
				// into this block.
				__Instance = Marshal.AllocHGlobal(sizeof(__Internal));
				NativeToManagedMap[__Instance] = this;
				SetupVTables();
			}
		}

		private static Delegates.Func_uint_IntPtr _AddRefDelegateInstance;
		/// <summary>
		/// AddRef and Release count nothing and always report 1; the block lives until Dispose
		/// frees it.
		/// </summary>
		private static uint _AddRefDelegateHook(global::System.IntPtr __instance)
		{
			return 1;
		}

		private static Delegates.Func_uint_IntPtr _ReleaseDelegateInstance;
		private static uint _ReleaseDelegateHook(global::System.IntPtr __instance)
		{
			return 1;
		}

		private static Delegates.Func_int_IntPtr_Guid_IntPtr _QueryInterfaceDelegateInstance;
		/// <summary>
		/// Any requested interface id succeeds: the same instance pointer is written to the out
		/// pointer with S_OK (0), so the engine gets this object whether it asks for IUnknown,
		/// IDispatch or the event interface.
		/// </summary>
		private static unsafe int _QueryInterfaceDelegateHook(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.LPStruct)] global::System.Guid riid, global::System.IntPtr obj)
		{
			void** objPtr = (void**)obj;
			*objPtr = (void*)__instance;
			return 0;
		}

		private static Delegates.Func_int_IntPtr_intPtr _GetTypeInfoCountDelegateInstance;
		/// <summary>
		/// No type information is offered, so callers must invoke by dispatch id.
		/// </summary>
		private static unsafe int _GetTypeInfoCountDelegateHook(global::System.IntPtr __instance, int* Count)
		{
			return E_NOTIMPL;
		}

		private static InvokeDelegates.Func_int_IntPtr_int_int_typeInfo _GetTypeInfoDelegateInstance;
		private static int _GetTypeInfoDelegateHook(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.U4)] int iTInfo, [MarshalAs(UnmanagedType.U4)] int lcid, out global::System.Runtime.InteropServices.ComTypes.ITypeInfo typeInfo)
		{
			typeInfo = null;
			return E_NOTIMPL;
		}

		private static InvokeDelegates.Func_int_IntPtr_Guid_LPArray_int_int_LPArray _GetIDsOfNamesDelegateInstance;
		private static int _GetIDsOfNamesDelegateHook(global::System.IntPtr __instance, ref Guid riid, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] global::System.String[] rgsNames, int cNames, int lcid, [MarshalAs(UnmanagedType.LPArray)][Out] global::System.Int32[] rgDispId)
		{
			return E_NOTIMPL;
		}

		private static InvokeDelegates.Func_int_IntPtr_int_Guid_uint_ushort_dispParams_IntPtr_IntPtr_UInt32Ptr _InvokeDelegateInstance;
		private static unsafe int _InvokeDelegateHook(global::System.IntPtr __instance, int dispIdMember, ref global::System.Guid riid, uint lcid, ushort wFlags, ref global::System.Runtime.InteropServices.ComTypes.DISPPARAMS pDispParams, global::System.IntPtr pVarResult, global::System.IntPtr pExcepInfo, uint* pArgErr)
		{
			// Converts cArgs native variants, still in last-first order, into managed objects;
			// interface pointers become runtime callable wrappers.
			var paramsArray = global::System.Runtime.InteropServices.Marshal.GetObjectsForNativeVariants(pDispParams.rgvarg, pDispParams.cArgs);

			try
			{
				// A pointer missing from the map throws KeyNotFoundException.
				NativeToManagedMap[__instance].InvokeMethod(dispIdMember, ref paramsArray);

				if (NativeToManagedMap[__instance].NeedPatchInvokeParams(dispIdMember))
				{
					// Treats data01 of the first native argument as a pointer to a bool and copies
					// paramsArray[0] back through it, so a value changed by the handler reaches
					// the caller.
					Variant* __pInvokeParams = (Variant*)pDispParams.rgvarg;
					bool* __ref = (bool*)__pInvokeParams[0].data01;
					*__ref = (bool)paramsArray[0];
				}
			}
			catch (Exception ex)
			{
				return Marshal.GetHRForException(ex);
			}
			finally
			{
				foreach (object paramObject in paramsArray)
				{
					// 如果是 COM 对象，Invoke 调用结束时释放托管对象的引用计数.
					// GetObjectsForNativeVariants 调用的 Marshal.GetObjectForIUnknown 对 IUnknown 指针会增加引用计数.
					if (Marshal.IsComObject(paramObject))
						Marshal.ReleaseComObject(paramObject);
				}
			}

			// An exception from InvokeMethod is returned as its HRESULT once the finally has run;
			// pVarResult, pExcepInfo and pArgErr are never written here.
			return 0;
		}

		/// <summary>
		/// Subclasses map the dispatch id to a handler; paramsArray stays in native last-first
		/// order.
		/// </summary>
		internal abstract void InvokeMethod(int dispId, ref object[] paramsArray);

		/// <summary>
		/// Returning true makes the Invoke thunk copy paramsArray[0] back into the first native
		/// argument.
		/// </summary>
		internal abstract bool NeedPatchInvokeParams(int dispId);

		private unsafe void SetupVTables()
		{
			lock (__VTablesLock)
			{
			// The thunks are built once and shared; the static delegate fields keep each delegate
			// reachable, because a pointer from GetFunctionPointerForDelegate stays valid only
			// while its delegate is alive.
			if (_Thunks == null)
			{
				_Thunks = new void*[7];

				// Slot order follows the IUnknown then IDispatch vtable layout: QueryInterface,
				// AddRef, Release, GetTypeInfoCount, GetTypeInfo, GetIDsOfNames, Invoke; native
				// callers index by position, so reordering breaks every call.
				_QueryInterfaceDelegateInstance += _QueryInterfaceDelegateHook;
				_Thunks[0] = Marshal.GetFunctionPointerForDelegate(_QueryInterfaceDelegateInstance).ToPointer();

				_AddRefDelegateInstance += _AddRefDelegateHook;
				_Thunks[1] = Marshal.GetFunctionPointerForDelegate(_AddRefDelegateInstance).ToPointer();

				_ReleaseDelegateInstance += _ReleaseDelegateHook;
				_Thunks[2] = Marshal.GetFunctionPointerForDelegate(_ReleaseDelegateInstance).ToPointer();

				_GetTypeInfoCountDelegateInstance += _GetTypeInfoCountDelegateHook;
				_Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetTypeInfoCountDelegateInstance).ToPointer();

				_GetTypeInfoDelegateInstance += _GetTypeInfoDelegateHook;
				_Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetTypeInfoDelegateInstance).ToPointer();

				_GetIDsOfNamesDelegateInstance += _GetIDsOfNamesDelegateHook;
				_Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetIDsOfNamesDelegateInstance).ToPointer();

				_InvokeDelegateInstance += _InvokeDelegateHook;
				_Thunks[6] = Marshal.GetFunctionPointerForDelegate(_InvokeDelegateInstance).ToPointer();
			}

			// One seven-slot table, 56 bytes in a 64-bit process, is allocated once and shared;
			// each instance's block is then pointed at it.
			if (__ManagedVTables == null)
			{
				__ManagedVTables = new void*[1];

				global::System.IntPtr vTablePtr = Marshal.AllocHGlobal(global::System.IntPtr.Size * 7);
				__ManagedVTables[0] = vTablePtr.ToPointer();
				*(void**)(vTablePtr + 0) = _Thunks[0];
				*(void**)(vTablePtr + global::System.IntPtr.Size) = _Thunks[1];
				*(void**)(vTablePtr + 2 * global::System.IntPtr.Size) = _Thunks[2];
				*(void**)(vTablePtr + 3 * global::System.IntPtr.Size) = _Thunks[3];
				*(void**)(vTablePtr + 4 * global::System.IntPtr.Size) = _Thunks[4];
				*(void**)(vTablePtr + 5 * global::System.IntPtr.Size) = _Thunks[5];
				*(void**)(vTablePtr + 6 * global::System.IntPtr.Size) = _Thunks[6];
			}

			}
			((__Internal*)__Instance)->vfptr_IUnknown = (global::System.IntPtr) __ManagedVTables[0];
		}

		/// <summary>
		/// Dispose(true) removes the map entry before freeing the block; the finalizer path frees
		/// the block but leaves the map untouched. Zeroing __Instance makes repeated calls return
		/// early.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (isDisposed)
				return;

			if (__Instance == IntPtr.Zero)
				return;

			if (disposing)
				NativeToManagedMap.TryRemove(__Instance, out _);

			Marshal.FreeHGlobal(__Instance);
			__Instance = IntPtr.Zero;
			isDisposed = true;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~IDispatchImpl()
		{
			this.Dispose(false);
		}

		private static unsafe void*[] __ManagedVTables;
		private static unsafe void*[] _Thunks;
		private static readonly object __VTablesLock = new object();

		private bool isDisposed = false;
	}

	#endregion

	#region Enums

	/// <summary>
	/// Sequential values from 0, passed to the engine as integers, e.g. AV_Version31 is 3.
	/// </summary>
	public enum AltoVersionEnum : int
	{
		AV_Version20 = 0,
		AV_Version21 = 1,
		AV_Version30 = 2,
		AV_Version31 = 3,
		AV_Version40 = 4,
		AV_Version41 = 5,
		AV_Version42 = 6,
	}

	/// <summary>
	/// Single-bit values that combine, e.g. ABM_PDF417 | ABM_QRCode is 10.
	/// </summary>
	[Flags]
	public enum AvailableBarcodeModulesFlags : int
	{
		ABM_1D = 1,
		ABM_PDF417 = 2,
		ABM_Aztec = 4,
		ABM_QRCode = 8,
		ABM_MaxiCode = 16,
		ABM_DataMatrix = 32,
		ABM_Autolocation = 64,
	}

	/// <summary>
	/// Each module is one bit; test a capability mask with &amp; or HasFlag.
	/// </summary>
	[Flags]
	public enum AvailableEngineModulesFlags
	{
		AEM_ProcessAsPlainText = 1,
		AEM_Process = 2,
		AEM_Analyze = 4,
		AEM_Recognize = 8,
		AEM_Synthesize = 16,
		AEM_OMR = 32,
		AEM_ExtendedCharacterInfo = 64,
		AEM_OpenPDF = 128,
		AEM_UserPatterns = 256,
		AEM_CameraOCR = 2048,
		AEM_ColorFiltering = 4096,
		AEM_BCR = 8192,
		AEM_Classification = 16384,
		AEM_MRZCapture = 32768,
		AEM_OpenOfficeFormats = 65536,
		AEM_Comparator = 131072,
	}

	/// <summary>
	/// Single bits that combine, e.g. AEF_PDF | AEF_PDFA is 520.
	/// </summary>
	[Flags]
	public enum AvailableExportFormatsFlags
	{
		AEF_RTF = 1,
		AEF_HTML = 2,
		AEF_XLS = 4,
		AEF_PDF = 8,
		AEF_Text = 32,
		AEF_PDFImageOnly = 64,
		AEF_XML = 128,
		AEF_PPT = 256,
		AEF_PDFA = 512,
		AEF_PDFMRC = 2048,
		AEF_ALTO = 4096,
		AEF_EPUB = 8192,
		AEF_FB2 = 16384,
		AEF_ODT = 32768,
		AEF_XPS = 65536,
	}

	[Flags]
	public enum AvailableLanguageSetsFlags
	{
		ALS_Standard = 1,
		ALS_DataCapture = 2,
		ALS_Artificial = 4,
		ALS_FineReaderXIX = 8,
		ALS_Programming = 16,
		ALS_User = 32,
		ALS_Chinese = 64,
		ALS_Hebrew = 128,
		ALS_Thai = 256,
		ALS_Vietnamese = 512,
		ALS_Arabic = 1024,
		ALS_Japanese = 2048,
		ALS_Korean = 4096,
		ALS_Burmese = 8192,
		ALS_Farsi = 16384,
	}

	[Flags]
	public enum AvailableTextTypesFlags
	{
		ATT_Normal = 1,
		ATT_Typewriter = 2,
		ATT_Matrix = 4,
		ATT_Index = 8,
		ATT_OCR_A = 16,
		ATT_OCR_B = 32,
		ATT_MICR_E13B = 64,
		ATT_Gothic = 128,
		ATT_MICR_CMC7 = 256,
		ATT_Advanced = 512,
		ATT_Receipt = 1024,
	}

	[Flags]
	public enum AvailableVisualComponentsFlags
	{
		AVC_ImageViewer = 1,
		AVC_DocumentViewer = 2,
		AVC_TextEditor = 4,
		AVC_TextValidator = 8,
		AVC_Scanning = 16,
		AVC_Training = 32,
	}

	public enum AveragingMethodEnum
	{
		AM_Macro,
		AM_Micro,
	}

	public enum BackgroundColorModeEnum
	{
		BCM_DontSave,
		BCM_BlackWhite,
		BCM_ColorForInverted,
		BCM_Color,
	}

	/// <summary>
	/// BO_Autodetect 15 is all four directions together: 1 | 2 | 4 | 8.
	/// </summary>
	public enum BarcodeOrientationEnum
	{
		BO_Unknown = 0,
		BO_LeftToRight = 1,
		BO_DownToTop = 2,
		BO_RightToLeft = 4,
		BO_TopToDown = 8,
		BO_Autodetect = 15,
	}
	
	/// <summary>
	/// BS_Autodetect 7 is 1 | 2 | 4, all three supplement kinds.
	/// </summary>
	public enum BarcodeSupplementTypeEnum
	{
		BS_Void = 1,
		BS_2Digits = 2,
		BS_5Digits = 4,
		BS_Autodetect = 7,
	}

	/// <summary>
	/// Though not marked Flags, each type is one bit. BT_Autodetect 134217727 is 2^27 - 1, every
	/// bit from BT_Code39 through BT_JapanPost; BT_AutodetectWithoutPostal 4190207 is 2^22 - 1 -
	/// 4096, BT_Code39 through BT_FullAscii without BT_PostNet.
	/// </summary>
	public enum BarcodeTypeEnum
	{
		BT_Unknown = 0,
		BT_Code39 = 1,
		BT_Interleaved25 = 2,
		BT_EAN13 = 4,
		BT_Code128 = 8,
		BT_EAN8 = 16,
		BT_PDF417 = 32,
		BT_Codabar = 64,
		BT_UPCE = 128,
		BT_Industrial25 = 256,
		BT_IATA25 = 512,
		BT_Matrix25 = 1024,
		BT_Code93 = 2048,
		BT_PostNet = 4096,
		BT_UCC128 = 8192,
		BT_Patch = 16384,
		BT_Aztec = 32768,
		BT_DataMatrix = 65536,
		BT_QRCode = 131072,
		BT_UPCA = 262144,
		BT_MaxiCode = 524288,
		BT_Code32 = 1048576,
		BT_FullAscii = 2097152,
		BT_IntelligentMail = 4194304,
		BT_RoyalMail4State = 8388608,
		BT_KIX = 16777216,
		BT_Australia4State = 33554432,
		BT_JapanPost = 67108864,
		BT_AutodetectWithoutPostal = 4190207,
		BT_Autodetect = 134217727,
	}
	
	/// <summary>
	/// Implicit values count up from 0, so BLLS_SuperscriptAlphabet is 5; inserting a member shifts
	/// every later value.
	/// </summary>
	public enum BaseLanguageLetterSetEnum
	{
		BLLS_Alphabet = 0,
		BLLS_Prefixes,
		BLLS_Suffixes,
		BLLS_IgnorableLetters,
		BLLS_SubscriptAlphabet,
		BLLS_SuperscriptAlphabet,
	}

	public enum BitmapBitsFormatEnum
	{
		BBF_BlackAndWhite,
		BBF_Gray,
		BBF_Color,
	}

	public enum BlockLayerTypeEnum
	{
		BLT_Background,
		BLT_Foreground,
		BLT_Hidden,
	}

	public enum BlockRoleEnum
	{
		BR_Unknown,
		BR_RunningTitle,
		BR_MainText,
		BR_IncutText,
		BR_Caption,
		BR_LineNumbers,
		BR_Artefact,
	}

	/// <summary>
	/// BT_Text is 0 here, while BarcodeTypeEnum's BT_Unknown is 0; names with the same prefix are
	/// told apart by enum type.
	/// </summary>
	public enum BlockTypeEnum
	{
		BT_Text = 0,
		BT_RasterPicture,
		BT_Table,
		BT_Barcode,
		BT_Checkmark,
		BT_CheckmarkGroup,
		BT_VectorPicture,
		BT_Separator,
		BT_SeparatorGroup,
		BT_AutoAnalysis,
	}

	public enum BusinessCardFieldComponentTypeEnum
	{
		BCFCT_FirstName,
		BCFCT_MiddleName,
		BCFCT_LastName,
		BCFCT_ExtraName,
		BCFCT_Title,
		BCFCT_Degree,
		BCFCT_PhonePrefix,
		BCFCT_PhoneCountryCode,
		BCFCT_PhoneCode,
		BCFCT_PhoneBody,
		BCFCT_PhoneExtension,
		BCFCT_ZipCode,
		BCFCT_Country,
		BCFCT_City,
		BCFCT_StreetAddress,
		BCFCT_Region,
		BCFCT_JobPosition,
		BCFCT_JobDepartment,
	}

	public enum BusinessCardFieldTypeEnum
	{
		BCFT_Phone,
		BCFT_Fax,
		BCFT_Mobile,
		BCFT_Email,
		BCFT_Web,
		BCFT_Address,
		BCFT_Name,
		BCFT_Company,
		BCFT_Job,
		BCFT_Text,
		BCFT_Unknown,
	}

	[Flags]
	public enum BwPictureFormatsEnum
	{
		BWPF_CCITT4 = 1,
		BWPF_JBIG2 = 2,
		BWPF_JBIG2Lossless = 4,
		BWPF_Auto = 8,
	}

	public enum CaseRecognitionModeEnum
	{
		CRM_AutoCase,
		CRM_SmallCase,
		CRM_CapitalCase,
	}

	/// <summary>
	/// Combinable bits, e.g. CFL_Superscript | CFL_Suspicious is 258.
	/// </summary>
	[Flags]
	public enum CharacterFlags
	{
		CFL_Subscript = 1,
		CFL_Superscript = 2,
		CFL_Suspicious = 256,
		CFL_Proofed = 2048,
		CFL_LanguageID = 65536,
		CFL_LanguageName = 131072,
	}
	
	public enum CheckingTextModeEnum
	{
		CTM_HasText,
		CTM_ReliableText,
	}

	public enum CheckmarkCheckStateEnum
	{
		CMCS_NotChecked,
		CMCS_Checked,
		CMCS_Corrected,
		CMCS_NotRecognized,
	}

	public enum CheckmarkTypeEnum
	{
		CMT_Square,
		CMT_Empty,
		CMT_Custom,
		CMT_Circle,
	}

	[Flags]
	public enum ClassifierTypeEnum
	{
		CT_Image = 1,
		CT_Text = 2,
		CT_Combined = 4,
	}

	/// <summary>
	/// Values are Windows code page numbers, e.g. CP_Latin is 1252; CP_Null is 0.
	/// </summary>
	public enum CodePageEnum
	{
		CP_Null = 0,
		CP_Latin = 1252,
		CP_Cyrillic = 1251,
		CP_EasternEuropean = 1250,
		CP_Baltic = 1257,
		CP_Turkish = 1254,
		CP_US_MSDOS = 437,
		CP_LatinI_MSDOS = 850,
		CP_RussianMSDOS = 866,
		CP_BalticMSDOS = 775,
		CP_TurkishIBM = 857,
		CP_SlavicMSDOS = 852,
		CP_Greek = 1253,
		CP_Greek737 = 737,
		CP_Greek869 = 869,
		CP_LatinISO = 28591,
		CP_EasternEuropeanISO = 28592,
		CP_TurkishISO = 28593,
		CP_BalticISO = 28594,
		CP_CyrillicISO = 28595,
		CP_GreekISO = 28597,
		CP_KOI8 = 20866,
		CP_Tatar = 5000,
		CP_TatarMSDOS = 5001,
		CP_RomanMacintosh = 10000,
		CP_GreekMacintosh = 10006,
		CP_CyrillicMacintosh = 10007,
		CP_UkrainianMacintosh = 10017,
		CP_Latin2Macintosh = 10029,
		CP_IcelandicMacintosh = 10079,
		CP_TurkishMacintosh = 10081,
		CP_CroatianMacintosh = 10082,
		CP_Armenian = 5002,
		CP_ArmenianMSDOS = 5003,
		CP_ArmenianMacintosh = 5004,
		CP_Hebrew = 1255,
		CP_HebrewMSDOS = 862,
		CP_HebrewMacintosh = 10005,
		CP_HebrewISO = 28598,
		CP_Latin5ISO = 28599,
		CP_CyrillicMSDOS = 855,
		CP_Bashkir = 5006,
		CP_ChineseSimplGB = 936,
		CP_ChineseSimplMac = 10008,
		CP_ChineseTradBig = 950,
		CP_ChineseTradMac = 10002,
		CP_JapanMac = 10001,
		CP_JapanSJIS = 932,
		CP_Korean = 949,
		CP_KoreanJohab = 1361,
		CP_KoreanMac = 10003,
		CP_Mathematical = 5007,
		CP_Digits = 5008,
		CP_Thai = 874,
		CP_ThaiMacintosh = 10021,
		CP_Vietnamese = 1258,
	}

	/// <summary>
	/// Combinable bits, e.g. CPF_Jpeg | CPF_Png is 17.
	/// </summary>
	[Flags]
	public enum ColorPictureFormatsEnum
	{
		CPF_Jpeg = 1,
		CPF_Zip = 2,
		CPF_LZW = 4,
		CPF_J2K = 8,
		CPF_Png = 16,
		CPF_Auto = 32,
	}

	public enum ComparatorExportFormatEnum
	{
		CEF_Xml,
		CEF_Json,
		CEF_WordTrackChanges,
	}

	public enum CompressImageModeEnum
	{
		CIM_Lossless,
		CIM_Auto,
		CIM_MaxCompression,
		CIM_NoCompression,
	}

	/// <summary>
	/// Implicit values from 0, so COM_Auto is 0 and COM_CounterClockwise is 4.
	/// </summary>
	public enum CorrectOrientationModeEnum
	{
		COM_Auto,
		COM_No,
		COM_Clockwise,
		COM_UpsideDown,
		COM_CounterClockwise,
	}

	public enum CorrectSkewModeEnum
	{
		CSM_Auto,
		CSM_Fast,
		CSM_Off,
	}

	#endregion
}
