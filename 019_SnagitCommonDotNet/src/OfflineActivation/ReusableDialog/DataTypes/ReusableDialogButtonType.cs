/*
 * Names three dialog buttons plus None, which is value 0.
 */
namespace SnagitCommonDotNet.OfflineActivation.ReusableDialog.DataTypes
{
    public enum ReusableDialogButtonType
    {
        None,
        PrimaryButton,
        SecondaryButton,
        ThirdButton
    }
}
