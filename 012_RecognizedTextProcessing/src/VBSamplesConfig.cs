/*
 * The samples' settings as the form reads them; FreConfig reads them from the registry.
 */
static class VBSamplesConfig
{
	public static string GetSamplesFolder()
	{
		return FreConfig.GetSamplesFolder();
	}
}
