/*
 * Looks up a user by id by fetching the user's default profile through a profile API that is
 * either injected or created on first use. Unauthorized and profile-not-found failures, whether
 * thrown directly or wrapped one level deep, become ProfileApiException. The profile's activation
 * flag, display name and email then fill an ObsaDexUser. A missing required key becomes
 * AccountClientAccessException.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Apis.Errors;
using ObsaDex.CloudServices.Api.Apis.Profile;
using ObsaDex.CloudServices.Api.Models;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace ObsaDex.CloudServices.Api.Clients.Account
{
    public class AccountClient : IAccountClient
    {
        private readonly IOauth2AccessTokenProvider _accessTokenProvider;
        private readonly string _accountUrl;
        private IProfileApi _profileApi;
        private HttpClient _httpClient;
        public IProfileApi ProfileApi
        {
            // Created on first read from the constructor's token provider, URL and HttpClient.
            // Assigning HttpClient later does not change the client an already created instance
            // was given.
            get { return _profileApi ?? (_profileApi = new ProfileApi(_accessTokenProvider, _accountUrl, _httpClient)); }
            set
            {
                // Injection works only before first use: any earlier read of the getter or an
                // earlier set makes this throw.
                if (_profileApi != null)
                {
                    throw new InvalidOperationException("Cannot set the ProfileApi for this instance after it has already been set");
                }
                _profileApi = value ?? throw new ArgumentNullException(nameof(value));
            }
        }

        public HttpClient HttpClient
        {
            get { return _httpClient; }
            set { _httpClient = value ?? throw new ArgumentNullException(nameof(value)); }
        }

        public AccountClient(IOauth2AccessTokenProvider tokenProvider, string accountUrl, HttpClient httpClient)
        {
            _httpClient = httpClient;
            _accessTokenProvider = tokenProvider;
            _accountUrl = accountUrl;
        }

        public async Task<ObsaDexUser> GetUserForObsaDexIdAsync(string obsaDexId)
        {
            // Only exceptions that surface at the await below are translated; anything thrown
            // while the call is being started passes through unchanged.
            var profileTask = ProfileApi.GetProfileAsync(obsaDexId, UserProfile.DefaultProfileName);
            UserProfile defaultProfile = null;

            try
            {
                defaultProfile = await profileTask.ConfigureAwait(false);
            }
            catch (Exception ex) when (ex is UnauthorizedException || ex is ProfileNotFoundException)
            {
                throw new ProfileApiException($"Failed to get default profile for user {obsaDexId}", ex);
            }
            catch (Exception ex) when (ex.InnerException is UnauthorizedException || ex.InnerException is ProfileNotFoundException)
            {
                throw new ProfileApiException($"Failed to get default profile for user {obsaDexId}", ex.InnerException);
            }


            return ParseResultAndGetUser(obsaDexId, defaultProfile);
        }

        private static ObsaDexUser ParseResultAndGetUser(string obsaDexId, UserProfile defaultProfile)
        {
            try
            {
                // The flag is stored as a string and must parse as a boolean, such as "true" or
                // "False" in any case; any other value throws ProfileApiException, which the catch
                // below does not intercept.
                var isActivated = defaultProfile.Data[UserProfile.DefaultKeys.IsActivated].AsType<string>();
                var isActivatedBool = bool.TryParse(isActivated, out var isActivatedBoolOut);
                if (!isActivatedBool)
                {
                    throw new ProfileApiException($"Failed to get IsActivated key from user {obsaDexId}'s profile");
                }

                return new ObsaDexUser
                {
                    ObsaDexId = obsaDexId,
                    DisplayName = defaultProfile.Data.ContainsKey(UserProfile.DefaultKeys.DisplayName) ? defaultProfile.Data[UserProfile.DefaultKeys.DisplayName].AsType<string>() : string.Empty,
                    EmailAddress = defaultProfile.Data[UserProfile.DefaultKeys.Email].AsType<string>(),
                    IsActivated = isActivatedBoolOut,
                };
            }
            catch (KeyNotFoundException ex)
            {
                throw new AccountClientAccessException($"Account key not found - check that you can access private profile keys for this user {obsaDexId}", ex);
            }
        }
    }
}
