namespace SnagitCommonDotNet.Utilities.MessageBoxes
{
	// WARNING
	// The following values are stored in INF files. Do NOT change their values, and avoid changing their order.
	public enum MessageBoxCategory
	{
		/// <summary>
		/// Values are implicit from position: Uncategorized is 0 and CombineVideos 21, so new
		/// entries belong at the end.
		/// </summary>
		Uncategorized,
		Capture,
		Simplify,
		Plugin,
		Translation, // Called "Recognition" in Snagit
		Recording,
		Ocr,
		VideoEditing,
		AssetStore,
		Template,
		Stamp,
		Theme,
		Licensing,
		Printer,
		VideoFromImages,
		BatchConvert,
        Save,
		Load,
		Library,
        VideoRecovery,
		Sharing,

        // Snagit based values
        CombineVideos
    }
}
