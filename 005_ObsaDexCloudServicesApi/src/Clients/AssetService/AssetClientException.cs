/*
 * Exception type AssetClient throws when a create or delete is attempted without a token provider;
 * its constructors follow the standard exception pattern.
 */
using System;

namespace ObsaDex.CloudServices.Api.Clients.AssetService
{
    public class AssetClientException : Exception
    {
        public AssetClientException()
        {
        }

        public AssetClientException(string message)
            : base(message)
        {
        }

        public AssetClientException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
