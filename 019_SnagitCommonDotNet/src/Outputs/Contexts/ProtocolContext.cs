using System;

using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Plugins;

using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.Outputs.Contexts
{
    /// <summary>
    /// Context for handling protocol activations.
    /// </summary>
    internal sealed class ProtocolContext : IProtocolContextInterop, IProtocolContext
    {
        /// <summary>
        /// The scheme for this protocol in all lower case (obsadexsnagit).
        /// </summary>
        public string ProtocolScheme
        {
            // This is a constant, so every instance reports the same lower-case scheme.
            get => "obsadexsnagit";
        }

        /// <summary>
        /// Gets fired when the protocol context is activated.
        /// </summary>
        public event EventHandler<ProtocolEventArgs> ProtocolStringReceived;

        /// <summary>
        /// Fires a protocol send event.
        /// </summary>
        /// <param name="protocolStr">The event send to as parameter.</param>
        public void FireProtocolEvent(string protocolStr)
        {
            // Subscribers get the protocol string exactly as it was passed in.
            ProtocolStringReceived.SafeRaise(this, new ProtocolEventArgs(protocolStr));
        }
    }
}
