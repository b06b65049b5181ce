/*
 * Shows the account controller's three fixed messages as native Win32 message boxes. Each public
 * method passes its text and button set to Show, which asks the parent-window delegate for an
 * owner handle, uses the product name as the caption and adds the information icon. Only the
 * key-not-found question returns an answer, which is true when Yes was pressed.
 */
using System;
using System.Runtime.InteropServices;
using Identity.Product.Services.Model;
using Identity.Product.UI.Interfaces;

namespace Identity.Product.Services.Impl
{
    /// <summary>
    /// Message boxes of the account controller, owned by the window the provider names and titled
    /// with the product name.
    /// </summary>
    internal sealed class MessageDisplayer : IMessageDisplayer
    {
        /// <summary>
        /// Win32 MessageBox flags keep the button set in the low bits and the icon in 0x40, so they
        /// combine with bitwise OR; for example, MB_YESNO | MB_ICONINFORMATION is 0x44.
        /// </summary>
        private const uint MB_OK = 0x0, MB_YESNO = 0x4, MB_ICONINFORMATION = 0x40;
        /// <summary>
        /// MessageBox return code for the Yes button; any other result, including No or a failure
        /// return of 0, counts as no.
        /// </summary>
        private const int IDYES = 6;

        private readonly IContentProvider _provider;
        private readonly Func<IntPtr> _parentWindowProvider;
        private readonly ProductData _product;

        public MessageDisplayer(IContentProvider provider, Func<IntPtr> parentWindowProvider, ProductData product)
        {
            _provider = provider;
            _parentWindowProvider = parentWindowProvider;
            _product = product;
        }

        public bool ShowKeyNotFoundMessage()
        {
            return Show("No software key for this version was found in your account. Do you want to enter a key?", MB_YESNO) == IDYES;
        }

        public void ShowNoInternetMessage()
        {
            Show("No internet connection. Connect to the internet and try again.", MB_OK);
        }

        public void ShowOfflineActivationDisabledMessage()
        {
            Show("Offline activation is only available while this computer is offline. Sign in to activate.", MB_OK);
        }

        private int Show(string text, uint buttons)
        {
            // A null window provider or a null product falls back to no owner and an empty
            // caption, so the box still appears; the result is the Win32 button id.
            return MessageBox(_parentWindowProvider?.Invoke() ?? IntPtr.Zero, text, _product?.Name ?? string.Empty, buttons | MB_ICONINFORMATION);
        }

        /// <summary>
        /// CharSet.Unicode binds to MessageBoxW, so the .NET strings pass as UTF-16.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int MessageBox(IntPtr hWnd, string text, string caption, uint type);
    }
}
