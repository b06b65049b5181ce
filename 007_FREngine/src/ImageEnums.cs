/*
 * Declares three int-backed enums of option codes; every member carries an explicit value, so
 * reordering members never changes the numbers.
 */
namespace FREngine
{
    public enum RemoveGarbageRegionFlags : int
    {
        /// <summary>
        /// Only member; its value is 1.
        /// </summary>
        RGR_Invert = 1
    }

    public enum WritingStyleEnum : int
    {
        WS_DetectByLocale = 0,
        /// <summary>
        /// Numbers are assigned out of declaration order; the members cover 0 to 29 once each, so
        /// every value maps to one name.
        /// </summary>
        WS_American = 1,
        WS_British = 9,
        WS_Canadian = 11,
        WS_German = 2, 
        WS_Russian = 3,
        WS_Polish = 4,
        WS_Thai = 5,
        WS_Japanese = 6,
        WS_Arabic = 7,
        WS_Baltic = 8,

        WS_Bulgarian = 10,
        WS_Czech = 12,
        WS_Croatian = 13,
        WS_French = 14,
        WS_Greek = 15,
        WS_Hungarian = 16,
        WS_Italian = 17,
        WS_Romanian = 18,
        WS_Slovak = 19,
        WS_Spanish = 20,
        WS_Turkish = 21,
        WS_Ukrainian = 22,
        WS_Common = 23,
        WS_Chinese = 24, 
        WS_Azerbaijan = 25,
        WS_Kazakh = 26,
        WS_Kirgiz = 27,
        WS_Latvian = 28,
        WS_Auto = 29,
    }

    public enum PhotoProcessingModeEnum: int
    {
        PPM_TreatAsPhoto = 0,
        PPM_TreatAsNonPhoto = 1,
        PPM_Auto = 2
    }
}
