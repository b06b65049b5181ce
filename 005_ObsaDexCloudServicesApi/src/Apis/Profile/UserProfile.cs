using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObsaDex.CloudServices.Api.Apis.Profile
{
    public class UserProfile
    {
        public static readonly string DefaultProfileName = "default";
        public static class DefaultKeys
        {
            public static readonly string Email = "_email";
            public static readonly string IsActivated = "_isActivated";
            public static readonly string TwitterId = "twitterId";
            public static readonly string DisplayName = "displayName";
            public static readonly string FirstName = "_firstName";
            public static readonly string LastName = "_lastName";
            public static readonly string ProfilePictureUrl = "profilePictureUrl";
        }

        /// <summary>
        /// The obsaDexId for this profile
        /// </summary>
        public string ObsaDexId { get; set; }

        /// <summary>
        /// The profile name. This applies to calling applications more than individual users.
        /// </summary>
        public string ProfileName { get; set; }

        /// <summary>
        /// The values inside the profile indexed by the key specified. 
        /// </summary>
        public IDictionary<string, ProfileItem> Data { get; set; }

        /// <summary>
        /// Construct a new empty UserProfile.
        /// </summary>
        public UserProfile() : this(null, null) { }

        /// <summary>
        /// Construct a new empty UserProfile for a obsaDexId and profileName
        /// </summary>
        /// <param name="obsaDexId">The obsaDexId for which to initialize the profile.</param>
        /// <param name="profileName">The name of the profile space to manage.</param>
        public UserProfile(string obsaDexId, string profileName) : this(obsaDexId, profileName, Array.Empty<KeyValuePair<string, ProfileItem>>()) { }

        /// <summary>
        /// Construct a new UserProfile with initial values. 
        /// </summary>
        /// <param name="obsaDexId">The obsaDexId for which to initialize the profile.</param>
        /// <param name="profileName">The name of the profile space to manage.</param>
        /// <param name="data">The data items to start the profile with.</param>
        public UserProfile(string obsaDexId, string profileName, IEnumerable<KeyValuePair<string, ProfileItem>> data)
        {
            ObsaDexId = obsaDexId;
            ProfileName = profileName;
            Data = data.ToDictionary(i => i.Key, i => i.Value);
        }

        /// <summary>
        /// Dump the.Data as a json string properly formatted to be written through the API
        /// properly.
        /// </summary>
        /// <returns>The json string</returns>
        public string DataAsJson()
        {
            return JsonConvert.SerializeObject(Data.ToDictionary(kvp => kvp.Key, GetValueAsRawType));
        }

        private static object GetValueAsRawType(KeyValuePair<string, ProfileItem> kvp)
        {
            if (kvp.Value.Type == ProfileItemType.String)
            {
                return kvp.Value.AsType<string>();
            }

            if (kvp.Value.Type == ProfileItemType.Array)
            {
                return kvp.Value.AsType<IEnumerable<string>>();
            }

            throw new InvalidOperationException($"Encountered unexpected ProfileItemType of {kvp.Value.Type}");
        }
    }
}
