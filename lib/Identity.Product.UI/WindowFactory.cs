/*
 * Maps each WindowType to a new instance of its WPF window class on every call; any value not
 * listed throws ArgumentOutOfRangeException.
 */
using System;
using Identity.Product.UI.Interfaces;
using Identity.Product.UI.Windows;

namespace Identity.Product.UI
{
	/// <summary>
	/// Makes a new identity, account or selection window.
	/// </summary>
	public class WindowFactory : IWindowFactory
	{
		public IWindow GetWindow(WindowType windowType)
		{
			switch (windowType)
			{
				case WindowType.Identity:
					return new IdentityWindow();
				case WindowType.Account:
					return new AccountWindow();
				case WindowType.ListSelection:
					return new SelectionWindow();
				default:
					throw new ArgumentOutOfRangeException(nameof(windowType));
			}
		}
	}
}
