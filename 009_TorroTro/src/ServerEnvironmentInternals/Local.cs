/*
 * Environment that points at a local file URI instead of a server.
 */
using System;

namespace TorroTro.ServerEnvironmentInternals
{
    class Local : IServerEnvironment
    {
        private readonly Uri _localFile;

        internal Local(string filePath)
        {
            // A null path throws here. A malformed path throws UriFormatException from the Uri
            // constructor.
            if (filePath == null)
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            _localFile = new Uri(filePath);
        }

        Uri IServerEnvironment.GetServerUri()
        {
            return _localFile;
        }
    }
}
