/*
 * Gives a full endpoint address for each of the three AccountController.ServerEnum values, from a
 * dictionary built once in the private constructor of the single instance that Instance creates on
 * first read. GetServerUriFromSettings applies GetUri to Settings.Server and passes the Uri to
 * Settings.Resolve.
 */
using Identity.Product.Services.Interfaces;
using System;
using System.Collections.Generic;

namespace Identity.Product.Services.Impl.ServerUri
{
    internal sealed class Signout : IServerUri
    {
        private static Signout _instance;

        private readonly Dictionary<AccountController.ServerEnum, string> _serverMapping;

        public static IServerUri Instance
        {
            get
            {
                // The ?? assignment builds the instance only while _instance is null, so later
                // reads return the same object and the same mapping.
                return _instance ?? (_instance = new Signout());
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

        private Signout()
        {
            this._serverMapping = new Dictionary<AccountController.ServerEnum, string>{
                {AccountController.ServerEnum.Development, NeverTranslateNS.NeverTranslateClass.NeverTranslate("https://login.vendor-dev.example/v2/logout")},
                {AccountController.ServerEnum.Live, NeverTranslateNS.NeverTranslateClass.NeverTranslate("https://login.vendor.example/v2/logout")},
                {AccountController.ServerEnum.Stage, NeverTranslateNS.NeverTranslateClass.NeverTranslate("https://login.vendor-stage.example/v2/logout")}
            };
        }

    }
}
