/*
 * Supplies one of three fixed address strings for each AccountController.ServerEnum value through
 * IServerUri, from a single instance that Instance creates on first read, since the constructor is
 * private. GetServerUriFromSettings chooses the key from Settings.Server and hands the built Uri
 * to Settings.Resolve.
 */
using Identity.Product.Services.Interfaces;
using System;
using System.Collections.Generic;


namespace Identity.Product.Services.Impl.ServerUri
{
    internal sealed class Library : IServerUri
    {
        private static Library _instance;

        /// <summary>
        /// Filled once in the constructor and never changed afterwards, so every lookup sees
        /// exactly the Development, Live and Stage entries.
        /// </summary>
        private readonly Dictionary<AccountController.ServerEnum, string> _serverMapping;

        public static IServerUri Instance
        {
            get
            {
                return _instance ?? (_instance = new Library());
            }
        }

        public Uri GetUri(AccountController.ServerEnum server)
        {
            return new Uri(this._serverMapping[server]);
        }

        public Uri GetServerUriFromSettings()
        {
            return Settings.Resolve(GetUri(Settings.Server));
        }

        private Library()
        {
            this._serverMapping = new Dictionary<AccountController.ServerEnum, string>{
                {AccountController.ServerEnum.Development, NeverTranslateNS.NeverTranslateClass.NeverTranslate("https://library.cloud.vendor-dev.example")},
                {AccountController.ServerEnum.Live, NeverTranslateNS.NeverTranslateClass.NeverTranslate("https://library.cloud.vendor.example")},
                {AccountController.ServerEnum.Stage, NeverTranslateNS.NeverTranslateClass.NeverTranslate("https://library.cloud.vendor-stage.example")}
            };
        }

    }
}
