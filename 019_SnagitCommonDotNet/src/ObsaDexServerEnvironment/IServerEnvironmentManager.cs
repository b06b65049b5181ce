/*
 * Contract for reading and changing the current server environment (Dev, Stage or Live).
 */
namespace SnagitCommonDotNet.ObsaDexServerEnvironment
{
	public interface IServerEnvironmentManager
	{
		ServerEnvironment GetServerEnvironment();
		void SetServerEnvironment(ServerEnvironment serverEnvironment);
	}
}
