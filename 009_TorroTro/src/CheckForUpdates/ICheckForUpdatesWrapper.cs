/*
 * Fetches a product's update responses from the given server or local response file, cancellable
 * by the token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TorroTro.CheckForUpdates
{
    internal interface ICheckForUpdatesWrapper
    {
        Task<IReadOnlyList<UpdateResponse>> SendCheckForUpdatesRequestAsync(ProductInfo productInfo,
            CancellationToken cancellationToken, Uri serverUri);
    }
}
