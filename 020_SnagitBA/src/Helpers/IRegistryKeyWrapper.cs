/*
 * Reads a named value from a registry key, falling back to a supplied default.
 */
namespace SnagitBA.Helpers
{
    public interface IRegistryKeyWrapper
    {
        object GetValue(string name, object defaultValue);
    }
}
