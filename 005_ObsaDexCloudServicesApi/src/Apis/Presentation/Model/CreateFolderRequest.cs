/*
 * Request body for creating a folder: the owning user's id and the folder name.
 */
namespace ObsaDex.CloudServices.Api.Apis.Presentation.Model
{
    public class CreateFolderRequest
    {
        public string ObsaDexId { get; set; }

        public string Name { get; set; }
    }
}
