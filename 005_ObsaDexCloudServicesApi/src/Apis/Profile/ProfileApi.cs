using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Apis.Upload;
using ObsaDex.CloudServices.Api.Microsoft.Rest;
using ObsaDex.CloudServices.Api.SystemExtensions;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace ObsaDex.CloudServices.Api.Apis.Profile
{
    public class ProfileApi : IProfileApi
    {
        public static readonly string ProfileApiVersionPath = "/api/v1/";
        public static readonly string DefaultProfileName = "default";

        private readonly IOauth2AccessTokenProvider _accessTokenProvider;
        private readonly Uri _profileApiBaseUrl;
        private HttpClient _httpClient;

        public HttpClient HttpClient
        {
            get => _httpClient;
            set => _httpClient = value ?? throw new ArgumentNullException(nameof(value));
        }

        public ProfileApi(
            IOauth2AccessTokenProvider accessTokenProvider, 
            string accountSiteUrl, 
            HttpClient httpClient)
        {
            _httpClient = httpClient;
            _accessTokenProvider = accessTokenProvider;
            _profileApiBaseUrl = new Uri(new Uri(accountSiteUrl), ProfileApiVersionPath);
        }

        /// <summary>
        /// Create a new user profile
        /// </summary>
        /// <param name="userProfile">The user profile to create. Must have a ObsaDex ID, a profile name, and at least 1 Data item</param>
        public async Task CreateProfileAsync(UserProfile userProfile)
        {
            var uri = new Uri(_profileApiBaseUrl, $"profiles/{userProfile.ObsaDexId}/{userProfile.ProfileName}");
            var data = JsonConvert.DeserializeObject<IDictionary<string, object>>(userProfile.DataAsJson());
            await HttpClient.ExecuteRequestAsync(uri, HttpMethod.Post, data, _accessTokenProvider, translateException: TranslateException).ConfigureAwait(false);
        }

        public async Task<UserProfile> GetProfileAsync(string obsaDexId, string profileName)
        {
            if (string.IsNullOrWhiteSpace(obsaDexId))
            {
                throw new ArgumentException("ObsaDex ID cannot be null or empty", nameof(obsaDexId));
            }

            if (string.IsNullOrWhiteSpace(profileName))
            {
                throw new ArgumentException("Profile name cannot be null or empty", nameof(profileName));
            }

            var uri = new Uri(_profileApiBaseUrl, $"profiles/{obsaDexId}/{profileName}");
            using (var profileResponse = await HttpClient.ExecuteRequestAsync(uri, HttpMethod.Get, accessTokenProvider: _accessTokenProvider, translateException: TranslateException).ConfigureAwait(false))
            {
                var responseJson = JObject.Parse(profileResponse.Body);
                if (obsaDexId.ToLowerInvariant() == "me" && responseJson.TryGetValue("obsaDexId", out JToken responseObsaDexId))
                {
                    obsaDexId = responseObsaDexId.ToString();
                }

                var result = new UserProfile(obsaDexId, profileName);
                foreach (var item in responseJson)
                {
                    var key = item.Key;
                    var profileData = AsProfileItem(item.Value);

                    result.Data.Add(key, profileData);
                }

                return result;
            }
        }

        public async Task<UserProfile> GetProfileByEmailAsync(string emailAddress, string profileName)
        {
            if (string.IsNullOrWhiteSpace(emailAddress))
            {
                throw new ArgumentException("Email address cannot be null or whitespace", nameof(emailAddress));
            }
            if (string.IsNullOrWhiteSpace(profileName))
            {
                throw new ArgumentException("Profile name cannot be null or whitespace", nameof(profileName));
            }

            var profiles = (await GetProfilesByEmailAddressForMultipleUsersAsync(new[] { emailAddress }, new[] { profileName }).ConfigureAwait(false)).Values.SingleOrDefault()?.SingleOrDefault();
            if (profiles == null)
            {
                throw new ProfileNotFoundException($"No profile named: {profileName} found for user with email: {emailAddress}");
            }
            return profiles;
        }
        /// <summary>
        /// Get a single obsaDexId's user profiles
        /// </summary>
        /// <param name="obsaDexId">The user to get profiles for</param>
        /// <param name="profileNames">An optional list of profiles to request, an empty list will result in all profiles for a obsaDexId being returned</param>
        /// <param name="keys">An optional list of keys to request,  an empty list will result in all keys for a obsaDexId/profileName combination being returned</param>
        /// <returns>A Dictionary indexed by profile name, with user profile of the obsaDexId in the dictionary values</returns>
        public async Task<Dictionary<string, UserProfile>> GetProfilesAsync(string obsaDexId, IEnumerable<string> profileNames = null, IEnumerable<string> keys = null)
        {
            if (string.IsNullOrWhiteSpace(obsaDexId))
            {
                throw new ArgumentException("ObsaDex ID cannot be null or empty", nameof(obsaDexId));
            }

            var uri = new Uri(_profileApiBaseUrl, $"profiles/{obsaDexId}");

            if (profileNames != null && profileNames.Any())
            {
                uri = uri.AddQueryString("profiles", string.Join(",", profileNames));
            }
            if (keys != null && keys.Any())
            {
                uri = uri.AddQueryString("keys", string.Join(",", keys));
            }

            using (var result = await HttpClient.ExecuteRequestAsync(uri, HttpMethod.Get, accessTokenProvider: _accessTokenProvider, translateException: TranslateException).ConfigureAwait(false))
            {
                var profiles = ParseProfileQueryResponse(result.Body);

                if (obsaDexId == "me")
                {
                    // handle the possibility that obsaDexId was specified as "me" in the request
                    obsaDexId = profiles.Keys.Single();
                }
                if (!profiles.ContainsKey(obsaDexId))
                {
                    throw new ProfileNotFoundException($"No profile found for obsaDexId {obsaDexId}");
                }

                var myProfiles = profiles[obsaDexId];

                var allProfiles = myProfiles.ToDictionary(p => p.ProfileName, p => p);
                return allProfiles;
            }
        }

        /// <summary>
        /// Lookup the profiles by obsaDexId. Set up to query multiple users at once, but you will still need to specify a single user
        /// </summary>
        /// <param name="obsaDexIds">A list of obsaDexIds. This must contain at least one user.</param>
        /// <param name="profileNames">A list of profiles to lookup. If empty, all profiles for a user are returned.</param>
        /// <param name="keys">An optional list of keys to request,  an empty list will result in all keys for a obsaDexId/profileName combination being returned</param>
        /// <returns>A dictionary containing the profiles indexed by obsaDexId, then profileName</returns>
        public async Task<Dictionary<string, List<UserProfile>>> GetProfilesByObsaDexIdForMultipleUsersAsync(IEnumerable<string> obsaDexIds, IEnumerable<string> profileNames = null, IEnumerable<string> keys = null)
        {
            if (obsaDexIds == null || !obsaDexIds.Any())
            {
                throw new ArgumentException("must specify at least one obsaDexId to look up", nameof(obsaDexIds));
            }

            var uri = new Uri(_profileApiBaseUrl, "profiles");

            var body = new Dictionary<string, object>
            {
                ["obsaDexIds"] = string.Join(",", obsaDexIds)
            };

            if (profileNames != null && profileNames.Any())
            {
                body["profiles"] = string.Join(",", profileNames);
            }
            if (keys != null && keys.Any())
            {
                body["keys"] = string.Join(",", keys);
            }
 
            using (var profileResponse = await HttpClient.ExecuteRequestAsync(uri, HttpMethod.Post, body, _accessTokenProvider, translateException: TranslateException).ConfigureAwait(false))
            {
                return ParseProfileQueryResponse(profileResponse.Body);
            }
        }

        /// <summary>
        /// Lookup the profiles by email address. Set up to query multiple users at once, but you will still need to specify a single user
        /// </summary>
        /// <param name="emailAddresses">A list of email addresses. This must contain at least one email address.</param>
        /// <param name="profileNames">A list of profiles to lookup. If empty, all profiles for a user are returned.</param>
        /// <param name="keys">An optional list of keys to request,  an empty list will result in all keys for a obsaDexId/profileName combination being returned</param>
        /// <returns>A dictionary containing the profiles indexed by obsaDexId, then profileName</returns>
        /// <exception cref="ArgumentException">Thrown when emailAddresses is empty or null</exception>
        public async Task<Dictionary<string, List<UserProfile>>> GetProfilesByEmailAddressForMultipleUsersAsync(IEnumerable<string> emailAddresses, IEnumerable<string> profileNames = null, IEnumerable<string> keys = null)
        {
            if (emailAddresses == null || !emailAddresses.Any())
            {
                throw new ArgumentException("must specify at least one emailAddress to look up", nameof(emailAddresses));
            }

            var uri = new Uri(_profileApiBaseUrl, "profiles");

            var body = new Dictionary<string, object>
            {
                ["emailAddresses"] = string.Join(",", emailAddresses)
            };

            if (profileNames != null && profileNames.Any())
            {
                body["profiles"] = string.Join(",", profileNames);
            }
            if (keys != null && keys.Any())
            {
                body["keys"] = string.Join(",", keys);
            }

            using (var profileResponse = await HttpClient.ExecuteRequestAsync(uri, HttpMethod.Post, body, _accessTokenProvider, translateException: TranslateException).ConfigureAwait(false))
            {
                return ParseProfileQueryResponse(profileResponse.Body);
            }
        }

        /// <summary>
        /// Insert or update a profile
        /// </summary>
        /// <param name="userProfile">The user profile to create. Must have a ObsaDex ID, a profile name, and at least 1 Data item</param>
        public async Task UpsertProfileAsync(UserProfile userProfile)
        {
            var uri = new Uri(_profileApiBaseUrl, $"profiles/{userProfile.ObsaDexId}/{userProfile.ProfileName}");
            var requestData = JsonConvert.DeserializeObject<IDictionary<string, object>>(userProfile.DataAsJson());
            await HttpClient.ExecuteRequestAsync(uri, new HttpMethod("PATCH"), requestData, _accessTokenProvider, translateException: TranslateException).ConfigureAwait(false);
        }

        /// <summary>
        /// Delete a profile
        /// </summary>
        /// <param name="userProfile">The profile to delete</param>
        /// <returns>Whether or not the delete was successful</returns>
        public async Task<bool> DeleteProfileAsync(UserProfile userProfile)
        {
            return await DeleteProfileAsync(userProfile.ObsaDexId, userProfile.ProfileName).ConfigureAwait(false);
        }

        /// <summary>
        /// Delete a profile
        /// </summary>
        /// <param name="obsaDexId">The obsaDexId of the profile</param>
        /// <param name="profileName">The profile name</param>
        /// <returns>Whether or not the delete was successful</returns>
        public async Task<bool> DeleteProfileAsync(string obsaDexId, string profileName)
        {
            var uri = new Uri(_profileApiBaseUrl, $"profiles/{obsaDexId}/{profileName}");
            try
            {
                await HttpClient.ExecuteRequestAsync(uri, HttpMethod.Delete, accessTokenProvider: _accessTokenProvider, translateException: TranslateException).ConfigureAwait(false);
                return true;
            }
            catch (ProfileNotFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// The response from the service can have one or more entries in it. Each obsaDexId 
        /// will be a key containing a list of profile values
        /// </summary>
        private static Dictionary<string, List<UserProfile>> ParseProfileQueryResponse(string responseContent)
        {
            JArray allObsaDexIdProfiles;
            try
            {
                allObsaDexIdProfiles = JArray.Parse(responseContent);
            }
            catch (JsonReaderException)
            {
                var single = JObject.Parse(responseContent);
                allObsaDexIdProfiles = new JArray { single };
            }

            var result = new Dictionary<string, List<UserProfile>>();
            foreach (JObject obsaDexProfileCollection in allObsaDexIdProfiles)
            {
                var obsaDexId = obsaDexProfileCollection["obsaDexId"].Value<string>();

                result[obsaDexId] = new List<UserProfile>();

                foreach (var obsaDexData in obsaDexProfileCollection)
                {
                    var key = obsaDexData.Key;
                    if (key == "obsaDexId") continue;

                    foreach (JObject profile in obsaDexData.Value)
                    {
                        var profileName = profile["profile"].Value<string>();
                        var profileItem = AsProfileItem(profile["value"]);

                        var personsProfile = result[obsaDexId].SingleOrDefault(p => p.ProfileName == profileName);
                        if (personsProfile == null)
                        {
                            personsProfile = new UserProfile(obsaDexId, profileName);
                            result[obsaDexId].Add(personsProfile);
                        }
                        personsProfile.Data.Add(key, profileItem);
                    }
                }
            }
            
            return result;
        }

        private static ProfileItem AsProfileItem(JToken itemValue)
        {
            string profileItemValue;
            ProfileItemType profileType;
            if (itemValue.Type == JTokenType.Array)
            {
                profileType = ProfileItemType.Array;
                profileItemValue = itemValue.ToString(Formatting.None);
            }
            else
            {
                profileType = ProfileItemType.String;
                profileItemValue = itemValue.Value<string>();
            }

            return new ProfileItem(profileItemValue, profileType);
        }

        private static Exception TranslateException(HttpOperationException ex)
        {
            switch (ex.Response.StatusCode)
            {
                case System.Net.HttpStatusCode.Unauthorized:
                    return new Apis.Errors.UnauthorizedException(ex.Response.Content, ex);

                case System.Net.HttpStatusCode.NotFound:
                    return new ProfileNotFoundException(ex.Response.Content, ex);

                case System.Net.HttpStatusCode.Conflict:
                    return new ProfileAlreadyExistsException(ex.Response.Content, ex);

                default:
                    return new ProfileApiException(ex.Response.Content, ex);
            }
        }
    }
}
