namespace SnagitCommonDotNet.Utilities
{
    /// <summary>
    /// Methods to manage IPC Notifications.
    /// </summary>
    public interface IIPCNotifyController
    {
        /// <summary>
        /// Tell a process that a notify event occurred.
        /// </summary>
        /// <param name="process">The process to notify</param>
        void SendIPCNotify(SnagitProcess process, IPCNotifyWhich notify, string data, SendIPCNotifyParameters parameters);

        /// <summary>
        /// Tell a process that a notify event occurred.
        /// </summary>
        /// <param name="process">The process to notify</param>
        void SendIPCNotify(SnagitProcess process, IPCNotifyWhich notify, int data, SendIPCNotifyParameters parameters);

        /// <summary>
        /// Test if a process is running.
        /// </summary>
        /// <param name="process">The process</param>
        /// <returns>True if the process is currently running, False otherwise</returns>
        bool IsOtherProcessRunning(SnagitProcess process);

        /// <summary>
        /// Starts a process.
        /// </summary>
        /// <param name="process">The actual process</param>
        /// <param name="startProcessHidden">Should the process be started hidden?</param>
        void StartProcess(SnagitProcess process, bool startProcessHidden);
    }
}
