/*
 * The engine for the form, held by SharedTools.EngineHolder, which loads it through the engine
 * loader with the licence values that FreConfig reads from the samples' registry settings.
 */
static class FREngineLoader
{
	private static FREngine.IEngine engine;

	public static FREngine.IEngine Engine
	{
		get { return engine; }
	}

	public static void LoadFREngine()
	{
		engine = SharedTools.EngineHolder.Holder.Engine;
	}

	public static void UnloadFREngine()
	{
		engine = null;
		SharedTools.EngineHolder.Holder.UnloadEngine();
	}
}
