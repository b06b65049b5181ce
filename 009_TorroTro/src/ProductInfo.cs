/*
 * Identifies what to check for updates: a product name, the installed version, a release ring and
 * a server environment. The constructor validates them all before assigning any property.
 */
using System;

namespace TorroTro
{
    public class ProductInfo
    {
        public string Product { get; }

        public Version CurrentVersion { get; }

        public Ring Ring { get; }
        
        public IServerEnvironment ServerEnvironment { get; }

        /// <summary>
        /// Defaults to the shared Live environment.
        /// </summary>
        public ProductInfo(string product, Version currentVersion, Ring ring) : this(product, currentVersion, ring, TorroTro.ServerEnvironment.Live())
        {
        }

        public ProductInfo(string product, Version currentVersion, Ring ring, IServerEnvironment serverEnvironment)
        {
            if (string.IsNullOrWhiteSpace(product)) throw new ArgumentException(nameof(product));
            // Enum.IsDefined rejects integers cast to Ring that match no named member, for example
            // (Ring)99.
            if (!Enum.IsDefined(typeof(Ring), ring))
            {
                throw new ArgumentOutOfRangeException(nameof(ring), ring,
                    "Invalid ring value. Please choose a valid " + typeof(Ring).FullName + ".");
            }

            CurrentVersion = currentVersion ?? throw new ArgumentNullException(nameof(currentVersion));
            ServerEnvironment = serverEnvironment ?? throw new ArgumentNullException(nameof(serverEnvironment));
            Product = product;
            Ring = ring;
        }
    }
}
