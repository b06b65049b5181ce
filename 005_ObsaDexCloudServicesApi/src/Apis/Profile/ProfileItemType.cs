namespace ObsaDex.CloudServices.Api.Apis.Profile
{
    /// <summary>
    /// How a profile value is held: a plain string or a JSON array of strings.
    /// </summary>
    public enum ProfileItemType
    {
        String,
        Array
    }
}
