/*
 * Color picker modes numbered explicitly from 0; Unset, at 0, is also the enum's default value.
 */
namespace SnagitCommonDotNet.Utilities
{
    public enum ColorPickerMode
    {
        Unset = 0,
        Classic = 1,
        MyColors = 2,
        CustomColors = 3,
        ThemeSettingColor = 4,
        ThemeSelectingColor = 5
    }
}
