using System.Net.NetworkInformation;

namespace Identity.Product.UI.Utils
{
	/// <summary>
	/// The online check behind every IsOffline: asks the network interfaces of this machine and
	/// contacts no host.
	/// </summary>
	public static class Connection
	{
		public static bool Available()
		{
			return NetworkInterface.GetIsNetworkAvailable();
		}
	}
}
