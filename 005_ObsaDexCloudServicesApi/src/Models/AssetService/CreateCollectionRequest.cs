/*
 * Request body for creating an asset collection: name, title and description strings.
 */
namespace ObsaDex.CloudServices.Api.Models.AssetService
{
    public class CreateCollectionRequest
    {
        #region JsonProperties
        public string Name { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }
        #endregion
    }
}
