namespace TorroTro
{
    /// <summary>
    /// The release ring whose updates a product receives.
    /// </summary>
    public enum Ring
    {
        Production,
        Beta
    }
}
