namespace SankeyEditor
{
	/// <summary>
	/// Where imported values go: the current time point, the time saved in the file, or a new
	/// time point at the saved time.
	/// </summary>
	public enum ImportTimeType
	{
		Current,
		SavedTime,
		NewTimePoint
	}
}
