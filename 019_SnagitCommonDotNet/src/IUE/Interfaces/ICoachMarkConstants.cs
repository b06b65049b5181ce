namespace SnagitCommonDotNet.IUE.Interfaces
{
    /// <summary>
    /// Where the tours' example video and image files lie, and where their copies go.
    /// </summary>
    public interface ICoachMarkConstants
    {
        string GetSpecialQuickVideoCaseExampleVideoPath();
        string GetSpecialQuickVideoCaseExampleVideoClonePath();
        string GetSpecialEnhancedScreenshotsCloneImagePath();
        string GetSpecialEnhancedScreenshotsExampleImagePath();
    }
}
