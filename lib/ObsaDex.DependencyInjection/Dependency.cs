/*
 * The process-wide container; the program sets it once at start.
 */
namespace ObsaDex.DependencyInjection
{
  public static class Dependency
  {
    public static IDependencyContainer DependencyContainer { get; set; }
  }
}
