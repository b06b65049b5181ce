/*
 * Declares reading, writing and deleting named user profiles, found by user id or by email, for
 * one user or for many users at once.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ObsaDex.CloudServices.Api.Apis.Profile
{
    public interface IProfileApi
    {
        Task CreateProfileAsync(UserProfile userProfile);

        Task<UserProfile> GetProfileAsync(string obsaDexId, string profileName);

        Task<UserProfile> GetProfileByEmailAsync(string emailAddress, string profileName);

        /// <summary>
        /// Results are keyed by string; profileNames and keys are optional filters that default to
        /// null.
        /// </summary>
        Task<Dictionary<string, UserProfile>> GetProfilesAsync(string obsaDexId, IEnumerable<string> profileNames = null, IEnumerable<string> keys = null);

        /// <summary>
        /// For many users, each key maps to a list of profiles, unlike the single-user form, which
        /// has one profile per key.
        /// </summary>
        Task<Dictionary<string, List<UserProfile>>> GetProfilesByObsaDexIdForMultipleUsersAsync(IEnumerable<string> obsaDexIds, IEnumerable<string> profileNames = null, IEnumerable<string> keys = null);

        Task<Dictionary<string, List<UserProfile>>> GetProfilesByEmailAddressForMultipleUsersAsync(IEnumerable<string> emailAddresses, IEnumerable<string> profileNames = null, IEnumerable<string> keys = null);

        Task UpsertProfileAsync(UserProfile userProfile);

        /// <summary>
        /// Two delete overloads, one by profile object and one by user id and profile name; both
        /// return a bool.
        /// </summary>
        Task<bool> DeleteProfileAsync(UserProfile userProfile);

        Task<bool> DeleteProfileAsync(string obsaDexId, string profileName);
    }
}
