/*
 * A named asset collection with a title and a description, all plain strings.
 */
namespace ObsaDex.CloudServices.Api.Models.AssetService
{
    public class AssetCollection
    {
        #region JsonProperties
        public string Name { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }
        #endregion
    }
}
