/*
 * Event data for StorageClient.UploadCompleted, raised after the storage complete call succeeds;
 * only code in this assembly can construct it.
 */
using System;
namespace ObsaDex.CloudServices.Api.Clients.Upload
{
    public class UploadCompletedEventArgs : EventArgs
    {
        internal UploadCompletedEventArgs(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }
}
