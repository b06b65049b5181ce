/*
 * Declares a single PrepareTour call that takes no arguments and returns nothing.
 */
namespace SnagitCommonDotNet.IUE.Interfaces
{
    public interface ITourPreparer
    {
        void PrepareTour();
    }
}
