/*
 * A mutable struct of three doubles, H, S and L, all zero by default.
 */
namespace SnagitCommonDotNet.Utilities
{
    public struct HSL
    {
        public double H, S, L;
    }
}
