namespace SnagitCommonDotNet.OfflineActivation.Wrappers
{
}
