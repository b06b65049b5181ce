using System;

namespace PluginCommon.Utils
{
    /// <summary>
    /// A plug-in's HTTP helper; disposing it cancels the requests in flight.
    /// </summary>
    public interface IRequestHelper : IDisposable
    {
    }
}
