using System;
using System.Text.Json.Serialization;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    /// <summary>
    /// An access token with its refresh token and lifetime, as handed out by the token server.
    /// Times are local, counted from <see cref="CreationTime"/>.
    /// </summary>
    public class ObsaDexAccessToken
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public DateTime CreationTime { get; set; }
        public int ExpiresIn { get; set; }
        public string Scope { get; set; }
        public string TokenType { get; set; }
        public string ObsadexId { get; set; }
        public string IsActivated { get; set; }

        /// <summary>
        /// Time left until the token expires; negative once it has.
        /// </summary>
        [JsonIgnore]
        public TimeSpan AbsoluteExpirationRelativeToNow
        {
            get { return CreationTime.AddSeconds(ExpiresIn) - DateTime.Now; }
        }

        public bool WillBeExpiredIn(TimeSpan timeSpan)
        {
            return AbsoluteExpirationRelativeToNow <= timeSpan;
        }

        public bool IsExpired()
        {
            return WillBeExpiredIn(TimeSpan.Zero);
        }

        public ObsaDexAccessToken Clone()
        {
            return (ObsaDexAccessToken)MemberwiseClone();
        }
    }
}
