namespace SnagitCommonDotNet.Utilities.Wrappers
{
    /// <summary>
    /// The parts of a file's information that callers read.
    /// </summary>
    public interface IFileInfo
    {
        string Name { get; }
        string FullName { get; }
    }

    /// <summary>
    /// Passes through to a <see cref="System.IO.FileInfo"/>.
    /// </summary>
    public sealed class FileInfoWrapper : IFileInfo
    {
        private readonly System.IO.FileInfo _fileInfo;

        public FileInfoWrapper(System.IO.FileInfo fileInfo)
        {
            _fileInfo = fileInfo;
        }

        public string Name => _fileInfo.Name;
        public string FullName => _fileInfo.FullName;
    }
}
