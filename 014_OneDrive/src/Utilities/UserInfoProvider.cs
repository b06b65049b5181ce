/*
 * Gets the id of the signed-in user's drive root. It returns an empty string when the request
 * returns no body, so callers must treat an empty result as "not found".
 */
using OneDrive.Authentication;
using OneDrive.FileManagement;
using PluginCommon.Utils;
using System.Threading.Tasks;

namespace OneDrive.Utilities
{
    internal sealed class UserInfoProvider
    {
        private readonly AuthenticationManager _authManager;

        public UserInfoProvider(AuthenticationManager authManager)
        {
            _authManager = authManager;
        }

        public async Task<string> GetRootFolderIdAsync()
        {
            RequestHelper requestHelper = _authManager.GetAuthenticatedRequestHelper();
            var json = await requestHelper.SendGetRequestAsync(Endpoints.RootDriveEndpoint);

            if (!string.IsNullOrEmpty(json))
            {
                var rootFolder = OneDriveFile.CreateFileObjectFromJson(json, out bool _);
                return rootFolder.Id;
            }

            return string.Empty;
        }
    }
}
