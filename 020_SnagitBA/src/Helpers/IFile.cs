/*
 * A file-existence check behind an interface, so callers can be handed another implementation.
 */
namespace SnagitBA.Helpers
{
    public interface IFile
    {
        bool Exists(string path);
    }
}
