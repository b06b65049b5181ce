namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    /// <summary>
    /// The outcome of one item of a batch query.
    /// </summary>
    public enum BatchItemResultStatusEnum
    {
        Ok = 200,
        NotFound = 404
    }
}
