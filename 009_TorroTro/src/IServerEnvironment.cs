using System;

namespace TorroTro
{
    /// <summary>
    /// Where the update responses come from: a server or a local response file.
    /// </summary>
    public interface IServerEnvironment
    {
        Uri GetServerUri();
    }
}
