/*
 * Read-only progress snapshot for StorageClient.UploadProgressChanged, compared by value. It is
 * raised once with BytesSent 0, then after each batch is scheduled with the running total.
 */
using System;

namespace ObsaDex.CloudServices.Api.Clients.Upload
{
    public class UploadProgressEventArgs : EventArgs, IEquatable<UploadProgressEventArgs>
    {
        public UploadProgressEventArgs(string fileName, long totalBytes, long bytesSent)
        {
            FileName = fileName;
            TotalBytes = totalBytes;
            BytesSent = bytesSent;
        }

        public string FileName { get; private set; }
        public long TotalBytes { get; private set; }
        public long BytesSent { get; private set; }

        public bool Equals(UploadProgressEventArgs other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(FileName, other.FileName) && TotalBytes == other.TotalBytes && BytesSent == other.BytesSent;
        }

        /// <summary>
        /// Equal instances hash alike because all three compared fields feed the hash. A null
        /// FileName contributes 0, and unchecked lets the multiply-by-397 steps wrap on overflow
        /// instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (FileName != null ? FileName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ TotalBytes.GetHashCode();
                hashCode = (hashCode * 397) ^ BytesSent.GetHashCode();
                return hashCode;
            }
        }
    }
}
