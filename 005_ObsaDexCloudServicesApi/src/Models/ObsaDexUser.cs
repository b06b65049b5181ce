namespace ObsaDex.CloudServices.Api.Models
{
    /// <summary>
    /// Models a ObsaDex user.
    /// </summary>
    public class ObsaDexUser
    {
        /// <summary>
        /// Gets or sets the ObsaDex ID of the user.
        /// </summary>
        public string ObsaDexId { get; set; }

        /// <summary>
        /// Gets or sets the user's email address.
        /// </summary>
        public string EmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the user's display name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user is activated.
        /// Activated means that the user has confirmed their email address by clicking the confirmation link.
        /// </summary>
        public bool IsActivated { get; set; }
    }
}
