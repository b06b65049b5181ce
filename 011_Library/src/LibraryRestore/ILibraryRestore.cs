/*
 * Declares the prompt through which the user restores a library; its result comes back as a
 * string.
 */
namespace Library.LibraryRestore
{
    public interface ILibraryRestore
    {
        string PromptForLibraryRestore();
    }
}
