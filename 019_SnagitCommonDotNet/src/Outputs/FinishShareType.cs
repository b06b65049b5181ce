/*
 * Two finish-share modes, Preset (0) and CamtasiaLiveEdit (1), which ISharingStateInterop exposes.
 */
namespace SnagitCommonDotNet.Outputs
{
    public enum FinishShareType
    {
        Preset,
        CamtasiaLiveEdit
    }
}
