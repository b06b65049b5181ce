namespace SnagitCommonDotNet.Commands
{
    /// <summary>
    /// The shared command store. It is registered for the host; nothing in this library asks it
    /// for a member yet.
    /// </summary>
    public interface ICommandStore
    {
    }

    public class CommandStoreImpl : ICommandStore
    {
    }

    /// <summary>
    /// The shared command history. It is registered for the host; nothing in this library asks
    /// it for a member yet.
    /// </summary>
    public interface ICommandHistory
    {
    }

    public class CommandHistory : ICommandHistory
    {
    }
}
