/*
 * Event arguments that carry whether a product update is available, set once at construction and
 * read-only afterwards.
 */
using System;

namespace Identity.Product.Services.Interfaces
{
	public sealed class ProductUpdateAvailableChangedEventArgs : EventArgs
	{
		public bool UpdateAvailable { get; }

		public ProductUpdateAvailableChangedEventArgs(bool updateAvailable)
		{
			UpdateAvailable = updateAvailable;
		}
	}
}
