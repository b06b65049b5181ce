/*
 * Opens the Windows default-apps association dialog for this application's registered name.
 */
namespace SnagitCommonDotNet.Utilities
{
	public class FileAssociations
	{
		public static void ShowFileAssociationsDialog()
		{
			((IApplicationAssociationRegistrationUI)new ApplicationAssociationRegistrationUI()).LaunchAdvancedAssociationUI("SnagIt");
		}
	}
}
