namespace SnagitCommonDotNet.OfflineActivation.Wrappers
{
    /// <summary>
    /// A file dialog that asks where to save.
    /// </summary>
    public interface ISaveFileDialogWrapper : IFileDialogWrapper
    {
    }
}
