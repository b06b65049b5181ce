namespace SnagitBA
{
    /// <summary>
    /// The chain package whose failure the error page reports; None when the error is not a package's.
    /// </summary>
    public enum ErrorInPackage
    {
        None = 0,
        DotNet,
        WebView2Runtime,
        UninstallerTool
    }
}
