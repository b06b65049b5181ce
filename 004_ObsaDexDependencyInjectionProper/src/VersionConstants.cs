/*
 * Compile-time strings naming this component's company, product and version.
 */
namespace ObsaDex.DependencyInjection.Properties
{
  internal class VersionConstants
  {
    public const string CompanyName = "ObsaDex Corporation";
    public const string ProductName = "ObsaDex.DependencyInjection.DryIoc";
    /// <summary>
    /// Callers embed const values when compiled, so changing one means recompiling them.
    /// </summary>
    public const string CurrentVersion = "1.0.0.9849";
  }
}
