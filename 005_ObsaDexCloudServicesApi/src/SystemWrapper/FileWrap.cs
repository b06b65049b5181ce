/*
 * Serves IFile straight from System.IO: both calls run synchronously and return completed tasks,
 * and the opened stream is left to the caller to dispose.
 */
namespace ObsaDex.CloudServices.Api.SystemWrapper
{
    using System.IO;
    using System.Threading.Tasks;

    /// <summary>
    /// IFile on the local file system.
    /// </summary>
    public class FileWrap : IFile
    {
        public Task<bool> ExistsAsync(string path)
        {
            return Task.FromResult(File.Exists(path));
        }

        public Task<Stream> OpenReadAsync(string path)
        {
            return Task.FromResult<Stream>(File.OpenRead(path));
        }
    }
}
