/*
 * Extension methods that copy product settings and profile state into the identity view models.
 * Product colours become solid brushes, and a colour that is not set becomes a null brush.
 */
using System.Windows.Media;
using Identity.Product.Services.Model;
using Identity.Product.UI.ViewModel;

namespace Identity.Product.Services.Impl
{
    /// <summary>
    /// Fills the identity view models from the product settings and the user profile.
    /// </summary>
    internal static class ViewModelCopy
    {
        public static void Copy(this ProductViewModel vm, ProductData product)
        {
            vm.Name = product.Name;
            vm.Icon = product.Icon;
            // A new colours view model replaces the old one on every copy; if ProductColors is
            // null, all three brushes are null.
            vm.Colors = new ProductColorsViewModel
            {
                TextColorBrush = Brush(product.ProductColors?.TextColor),
                LinkColorBrush = Brush(product.ProductColors?.LinkColorOverride),
                AccountDropdownCornerColorBrush = Brush(product.ProductColors?.AccountDropdownCornerColorBrush)
            };
        }

        public static void Copy(this ProfileViewModel vm, UserProfile profile)
        {
            // LicenseInfo is passed back from the view model itself, so this copy leaves it
            // unchanged; profile.User is dereferenced, so it has to be set.
            vm.Update(profile.IsSignedIn, profile.User.DisplayName, profile.User.EmailAddress, profile.User.ProfilePictureUrl, vm.LicenseInfo);
        }

        public static void Copy(this PurchaseViewModel vm, UserProfile profile)
        {
            vm.TrialLength = profile.TrialLength;
            vm.TrialDaysLeft = profile.TrialDaysLeft;
            vm.TrialExpired = profile.TrialExpired;
            // Only CanExtendTrial, the same value as CanExtend, counts as extendable; Unknown,
            // already-extended and not-yet-announced states all give false.
            vm.Extendable = profile.TrialExtended == TrialExtendedEnum.CanExtendTrial;
        }

        private static Brush Brush(Color? color)
        {
            return color.HasValue ? new SolidColorBrush(color.Value) : null;
        }
    }
}
