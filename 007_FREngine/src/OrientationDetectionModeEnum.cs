/*
 * Int-backed enum of three modes with explicit values 0 to 2.
 */
namespace FREngine
{
    public enum OrientationDetectionModeEnum: int
    {
        ODM_Fast = 0,
        ODM_Normal = 1,
        ODM_Thorough = 2
    }
}
