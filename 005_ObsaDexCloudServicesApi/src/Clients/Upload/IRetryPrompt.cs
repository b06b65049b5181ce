namespace ObsaDex.CloudServices.Api.Clients.Upload
{
    /// <summary>
    /// Asks the user whether an upload that keeps failing should go on.
    /// </summary>
    public interface IRetryPrompt
    {
        bool ShouldKeepRetrying();
    }
}
