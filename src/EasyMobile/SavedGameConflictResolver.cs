namespace EasyMobile
{
	/// <summary>
	/// Picks which saved-game version to keep, given both versions and their data.
	/// </summary>
	public delegate SavedGameConflictResolutionStrategy SavedGameConflictResolver(SavedGame baseVersion, byte[] baseVersionData, SavedGame remoteVersion, byte[] remoteVersionData);
}
