/*
 * Implements IFile by passing existence checks straight to File.Exists.
 */
using System.IO;

namespace SnagitBA.Helpers
{
    public class FileWrapper : IFile
    {
        public bool Exists(string path)
        {
            return File.Exists(path);
        }
    }
}
