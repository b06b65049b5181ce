/*
 * Declares the COM types the mover uses to move files through the Windows shell's IFileOperation.
 * Paths become IShellItem and IShellItemArray objects, moves are queued on the operation, a
 * progress sink receives callbacks, and PerformOperations runs the queue. Each method's position
 * after the IUnknown slots, not its name, picks the native slot that is called. Removing or
 * reordering a member therefore makes calls to every later member land on the wrong function.
 */
using System;
using System.Runtime.InteropServices;

namespace Library.Moving
{
    // The shell's file operation COM declarations the mover calls (shobjidl.h), in vtable order.

    [Flags]
    public enum FileOperationFlags : uint
    {
        /// <summary>
        /// FOF_NOCONFIRMATION answers yes to every confirmation and FOF_NOERRORUI suppresses error
        /// dialogs, so a move asks no questions. The FOFX_ flags skip copy hooks and leave out the
        /// progress window's minimize box.
        /// </summary>
        FOF_NOCONFIRMATION = 0x0010,
        FOF_NOERRORUI = 0x0400,
        FOFX_NOCOPYHOOKS = 0x00800000,
        FOFX_NOMINIMIZEBOX = 0x01000000
    }

    public enum SIGDN : uint
    {
        /// <summary>
        /// Asks GetDisplayName for the file system path of an item.
        /// </summary>
        SIGDN_FILESYSPATH = 0x80058000
    }

    /// <summary>
    /// The Guid must be the shell's interface id; InterfaceIsIUnknown means no IDispatch slots come
    /// before these methods.
    /// </summary>
    [ComImport, Guid("43826d1e-e718-42ee-bc55-a1e261c37bfe"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShellItem
    {
        void BindToHandler(IntPtr bindContext, ref Guid handler, ref Guid riid, out IntPtr result);
        void GetParent(out IShellItem parent);
        /// <summary>
        /// The name comes back as a native string pointer; the caller reads it with
        /// Marshal.PtrToStringUni and must free it with CoTaskMemFree.
        /// </summary>
        void GetDisplayName(SIGDN sigdnName, out IntPtr name);
        void GetAttributes(uint mask, out uint attributes);
        void Compare(IShellItem item, uint hint, out int order);
    }

    /// <summary>
    /// Declared without members, so managed code can hold the array and pass it on but cannot call
    /// any of its methods.
    /// </summary>
    [ComImport, Guid("b63ea76d-1f85-456f-a19c-48159efa858b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShellItemArray
    {
    }

    [ComImport, Guid("04b0f1a7-9490-44bc-96e1-4296a31252e2"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFileOperationProgressSink
    {
        void StartOperations();
        void FinishOperations(uint hr);
        void PreRenameItem(uint flags, IShellItem item, [MarshalAs(UnmanagedType.LPWStr)] string newName);
        void PostRenameItem(uint flags, IShellItem item, [MarshalAs(UnmanagedType.LPWStr)] string newName, uint hr, IShellItem newItem);
        void PreMoveItem(uint flags, IShellItem item, IShellItem dest, [MarshalAs(UnmanagedType.LPWStr)] string newName);
        void PostMoveItem(uint flags, IShellItem item, IShellItem dest, [MarshalAs(UnmanagedType.LPWStr)] string newName, uint hr, IShellItem newItem);
        void PreCopyItem(uint flags, IShellItem item, IShellItem dest, [MarshalAs(UnmanagedType.LPWStr)] string newName);
        void PostCopyItem(uint flags, IShellItem item, IShellItem dest, [MarshalAs(UnmanagedType.LPWStr)] string newName, uint hr, IShellItem newItem);
        void PreDeleteItem(uint flags, IShellItem item);
        void PostDeleteItem(uint flags, IShellItem item, uint hr, IShellItem newItem);
        void PreNewItem(uint flags, IShellItem dest, [MarshalAs(UnmanagedType.LPWStr)] string newName);
        void PostNewItem(uint flags, IShellItem dest, [MarshalAs(UnmanagedType.LPWStr)] string newName, [MarshalAs(UnmanagedType.LPWStr)] string templateName, uint fileAttributes, uint hr, IShellItem newItem);
        /// <summary>
        /// Reports the total work and the part done so far.
        /// </summary>
        void UpdateProgress(uint total, uint soFar);
        void ResetTimer();
        void PauseTimer();
        void ResumeTimer();
    }

    [ComImport, Guid("947aab5f-0a5c-4c13-b4d6-4bf7836fc9f8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IFileOperation
    {
        /// <summary>
        /// The cookie returned here is what Unadvise needs to detach the sink.
        /// </summary>
        uint Advise(IFileOperationProgressSink sink);
        void Unadvise(uint cookie);
        void SetOperationFlags(FileOperationFlags flags);
        void SetProgressMessage([MarshalAs(UnmanagedType.LPWStr)] string message);
        void SetProgressDialog(IntPtr progressDialog);
        void SetProperties(IntPtr propertyChangeArray);
        /// <summary>
        /// Owns the shell's progress and error windows to the given window handle.
        /// </summary>
        void SetOwnerWindow(IntPtr owner);
        void ApplyPropertiesToItem(IShellItem item);
        void ApplyPropertiesToItems(IntPtr items);
        void RenameItem(IShellItem item, [MarshalAs(UnmanagedType.LPWStr)] string newName, IFileOperationProgressSink sink);
        void RenameItems(IntPtr items, [MarshalAs(UnmanagedType.LPWStr)] string newName);
        void MoveItem(IShellItem item, IShellItem destinationFolder, [MarshalAs(UnmanagedType.LPWStr)] string newName, IFileOperationProgressSink sink);
        /// <summary>
        /// PreserveSig returns the HRESULT as an int instead of throwing, so a failed queueing
        /// shows up as a return code to test.
        /// </summary>
        [PreserveSig]
        int MoveItems(IShellItemArray items, IShellItem destinationFolder);
        void CopyItem(IShellItem item, IShellItem destinationFolder, [MarshalAs(UnmanagedType.LPWStr)] string copyName, IFileOperationProgressSink sink);
        void CopyItems(IntPtr items, IShellItem destinationFolder);
        void DeleteItem(IShellItem item, IFileOperationProgressSink sink);
        void DeleteItems(IntPtr items);
        void NewItem(IShellItem destinationFolder, uint fileAttributes, [MarshalAs(UnmanagedType.LPWStr)] string name, [MarshalAs(UnmanagedType.LPWStr)] string templateName, IFileOperationProgressSink sink);
        /// <summary>
        /// A failing or cancelled run also comes back as a non-zero HRESULT rather than an
        /// exception; GetAnyOperationsAborted then tells whether part of the work was stopped.
        /// </summary>
        [PreserveSig]
        int PerformOperations();
        [return: MarshalAs(UnmanagedType.Bool)]
        bool GetAnyOperationsAborted();
    }
}
