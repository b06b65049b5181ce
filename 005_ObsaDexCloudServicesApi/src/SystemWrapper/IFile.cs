namespace ObsaDex.CloudServices.Api.SystemWrapper
{
    using System.IO;
    using System.Threading.Tasks;

    /// <summary>
    /// The file system calls the storage client makes, so that callers can hand in their own.
    /// </summary>
    public interface IFile
    {
        Task<bool> ExistsAsync(string path);

        Task<Stream> OpenReadAsync(string path);
    }
}
