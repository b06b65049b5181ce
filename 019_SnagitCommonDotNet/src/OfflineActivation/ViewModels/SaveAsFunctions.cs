/*
 * Defines two delegate shapes: a parameterless dialog call, and a write of contents to a path.
 */
namespace SnagitCommonDotNet.OfflineActivation.ViewModels
{
    public delegate void ShowDialogFunction();
    public delegate void WriteAllTextFunction(string path, string contents);
}
