/*
 * Stand-in for the SystemWrapper and SystemInterface packages (wrappers around System.IO.File).
 * 019 only registers IFile with FileWrap and never calls a member, so both are empty.
 */
namespace SystemInterface.IO
{
    public interface IFile
    {
    }
}

namespace SystemWrapper.IO
{
    public class FileWrap : SystemInterface.IO.IFile
    {
    }
}
