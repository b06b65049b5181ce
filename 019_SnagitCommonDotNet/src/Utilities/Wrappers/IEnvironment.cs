using System;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    /// <summary>
    /// Environment look-ups that tests can replace.
    /// </summary>
    public interface IEnvironment
    {
        string GetFolderPath(Environment.SpecialFolder folder);
        string GetEnvironmentVariable(string variable, EnvironmentVariableTarget target);
    }

    /// <summary>
    /// Passes through to <see cref="Environment"/>.
    /// </summary>
    public sealed class EnvironmentWrapper : IEnvironment
    {
        public string GetFolderPath(Environment.SpecialFolder folder) => Environment.GetFolderPath(folder);

        public string GetEnvironmentVariable(string variable, EnvironmentVariableTarget target) => Environment.GetEnvironmentVariable(variable, target);
    }
}
