/*
 * 011 imports ObsaDex.Utilities.Extensions; none of its files calls a member of it yet.
 */
namespace ObsaDex.Utilities.Extensions
{
    internal static class ExtensionsNamespace
    {
    }
}
