/*
 * Declares FireProtocolEvent, which passes along one protocol string.
 */
namespace SnagitCommonDotNet.Outputs
{
    public interface IProtocolContextInterop
    {
        void FireProtocolEvent(string protocolStr);
    }
}
