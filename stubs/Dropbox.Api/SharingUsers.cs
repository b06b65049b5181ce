/*
 * Stand-in for the Dropbox SDK's sharing and user routes: a shared link is the file's own file://
 * URL, kept in links.txt so that a second create fails as the service does and the list finds it;
 * space usage is the folder's size against the free space of its drive; the account e-mail is
 * DROPBOX_STANDIN_EMAIL, else the user name at localhost.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Dropbox.Api.Sharing
{
    public sealed class SharingUserRoutes
    {
        private readonly LocalStore _store;

        internal SharingUserRoutes(LocalStore store)
        {
            _store = store;
        }

        public Task<SharedLinkMetadata> CreateSharedLinkWithSettingsAsync(string path)
        {
            return Route.Run(() =>
            {
                var local = _store.Find(path) ?? throw new ApiException<string>("path/not_found");
                var key = path.ToLowerInvariant();
                lock (_store)
                {
                    if (Links().ContainsKey(key))
                    {
                        throw new ApiException<string>("shared_link_already_exists");
                    }
                    var url = new Uri(local).AbsoluteUri;
                    File.AppendAllText(_store.LinksFile, key + "\t" + url + Environment.NewLine);
                    return new SharedLinkMetadata(url);
                }
            });
        }

        public Task<ListSharedLinksResult> ListSharedLinksAsync(string path, string cursor, bool? directOnly)
        {
            return Route.Run(() =>
            {
                lock (_store)
                {
                    var links = Links();
                    // cursor and directOnly are not read, and a null path makes the task fail
                    // here, while the service lists every link of the account when no path is
                    // given.
                    return new ListSharedLinksResult(links.TryGetValue(path.ToLowerInvariant(), out var url)
                        ? new List<SharedLinkMetadata> { new SharedLinkMetadata(url) }
                        : new List<SharedLinkMetadata>());
                }
            });
        }

        private Dictionary<string, string> Links()
        {
            var links = new Dictionary<string, string>();
            if (File.Exists(_store.LinksFile))
            {
                foreach (var line in File.ReadAllLines(_store.LinksFile).Where(line => line.Contains('\t')))
                {
                    var parts = line.Split('\t');
                    links[parts[0]] = parts[1];
                }
            }
            return links;
        }
    }

    public sealed class SharedLinkMetadata
    {
        public SharedLinkMetadata(string url)
        {
            Url = url;
        }

        public string Url { get; }
    }

    public sealed class ListSharedLinksResult
    {
        public ListSharedLinksResult(IList<SharedLinkMetadata> links)
        {
            Links = links;
        }

        public IList<SharedLinkMetadata> Links { get; }
    }
}

namespace Dropbox.Api.Users
{
    public sealed class UsersUserRoutes
    {
        private readonly LocalStore _store;

        internal UsersUserRoutes(LocalStore store)
        {
            _store = store;
        }

        public Task<SpaceUsage> GetSpaceUsageAsync()
        {
            return Route.Run(() =>
            {
                var used = (ulong)Directory.EnumerateFiles(_store.Root, "*", SearchOption.AllDirectories).Sum(file => new FileInfo(file).Length);
                var free = (ulong)new DriveInfo(Path.GetPathRoot(_store.Root)).AvailableFreeSpace;
                return new SpaceUsage(used, new SpaceAllocation(new IndividualSpaceAllocation(used + free)));
            });
        }

        public Task<FullAccount> GetCurrentAccountAsync()
        {
            return Route.Run(() =>
            {
                var email = Environment.GetEnvironmentVariable("DROPBOX_STANDIN_EMAIL");
                return new FullAccount(string.IsNullOrEmpty(email) ? Environment.UserName + "@localhost" : email);
            });
        }
    }

    public sealed class SpaceUsage
    {
        public SpaceUsage(ulong used, SpaceAllocation allocation)
        {
            Used = used;
            Allocation = allocation;
        }

        public ulong Used { get; }
        public SpaceAllocation Allocation { get; }
    }

    /// <summary>
    /// A personal allocation, or a team's (never made here).
    /// </summary>
    public sealed class SpaceAllocation
    {
        internal SpaceAllocation(IndividualSpaceAllocation individual)
        {
            AsIndividual = new Individual(individual);
        }

        public bool IsIndividual => AsIndividual != null;
        public Individual AsIndividual { get; }
        public Team AsTeam { get; }

        public sealed class Individual
        {
            internal Individual(IndividualSpaceAllocation value)
            {
                Value = value;
            }

            public IndividualSpaceAllocation Value { get; }
        }

        public sealed class Team
        {
            public TeamSpaceAllocation Value { get; }
        }
    }

    public sealed class IndividualSpaceAllocation
    {
        public IndividualSpaceAllocation(ulong allocated)
        {
            Allocated = allocated;
        }

        public ulong Allocated { get; }
    }

    public sealed class TeamSpaceAllocation
    {
        public ulong Allocated { get; }
    }

    public sealed class FullAccount
    {
        public FullAccount(string email)
        {
            Email = email;
        }

        public string Email { get; }
    }
}
