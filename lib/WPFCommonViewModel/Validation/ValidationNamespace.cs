/*
 * The parts import WPFCommonViewModel.Validation; none of them calls a member of it yet.
 */
namespace WPFCommonViewModel.Validation
{
    internal static class ValidationNamespace
    {
    }
}
