namespace ObsaDex.CloudServices.Api.SystemWrapper
{
    /// <summary>
    /// A stream that chunk data is read from.
    /// </summary>
    public interface IReadOnlyStreamWrap
    {
        int Read(byte[] buffer, int offset, int count);
    }
}
