/*
 * Passes chunk reads through to the wrapped stream, whose position advances with each read; this
 * class never seeks or disposes that stream.
 */
namespace ObsaDex.CloudServices.Api.SystemWrapper
{
    using System.IO;

    /// <summary>
    /// IReadOnlyStreamWrap over a stream held in memory.
    /// </summary>
    public class MemoryStreamWrap : IReadOnlyStreamWrap
    {
        private readonly Stream _stream;

        public MemoryStreamWrap(Stream stream)
        {
            _stream = stream;
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            return _stream.Read(buffer, offset, count);
        }
    }
}
