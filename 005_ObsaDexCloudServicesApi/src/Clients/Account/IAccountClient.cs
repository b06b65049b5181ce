/*
 * Declares looking up a user's account by the user's id.
 */
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Models;

namespace ObsaDex.CloudServices.Api.Clients.Account
{
    public interface IAccountClient
    {
        Task<ObsaDexUser> GetUserForObsaDexIdAsync(string obsaDexId);
    }
}
