namespace ObsaDex.CloudServices.Api.Apis.Presentation.Model
{
    /// <summary>
    /// A folder of a user's presentations; the hash names it in requests.
    /// </summary>
    public class FolderDto
    {
        public string Hash { get; set; }

        public string Name { get; set; }
    }
}
