/*
 * Defines one fixed version string for use inside this assembly.
 */
namespace Selection
{
  internal static class VersionConstants
  {
    /// <summary>
    /// Const, so referencing code embeds this value when compiled.
    /// </summary>
    public const string CurrentVersion = "24.0.6.9849";
  }
}
