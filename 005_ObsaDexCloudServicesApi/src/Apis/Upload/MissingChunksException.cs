/*
 * Exception that carries the list of chunk descriptors still missing, plus a data-contract type
 * that holds the same kind of list under the serialized name missingChunks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ObsaDex.CloudServices.Api.Models;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public class MissingChunksException : Exception
    {
        /// <summary>
        /// Null when one of the first three constructors is used; only the overloads that take a
        /// list set it.
        /// </summary>
        public List<ChunkMetadata> MissingChunks { get; private set; }

        public MissingChunksException() { }

        public MissingChunksException(string message) : base(message) { }

        public MissingChunksException(string message, Exception exception) : base(message, exception) { }

        public MissingChunksException(List<ChunkMetadata> missingChunks)
        {
            MissingChunks = missingChunks;
        }

        public MissingChunksException(string message, List<ChunkMetadata> missingChunks) : base(message)
        {
            MissingChunks = missingChunks;
        }

        public MissingChunksException(string message, Exception exception, List<ChunkMetadata> missingChunks) : base(message, exception)
        {
            MissingChunks = missingChunks;
        }

    }

    /// <summary>
    /// The DataMember name maps this property to a missingChunks field in serialized form.
    /// </summary>
    [DataContract]
    public class MissingChunksResponse
    {
        [DataMember(Name = "missingChunks")]
        public List<ChunkMetadata> MissingChunks { get; set; }
    }
}
