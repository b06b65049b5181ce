namespace TorroTro
{
    /// <summary>
    /// What an update can require of the machine it is installed on.
    /// </summary>
    public enum Requirement
    {
        OperatingSystemVersion
    }
}
