/*
 * Sort keys with fixed numeric values for share history: date, name or destination.
 */
namespace SnagitCommonDotNet.ShareHistory
{
	internal enum SortingType
	{
		Date = 0,
		Name = 1,
		Destination = 2
	}
}
