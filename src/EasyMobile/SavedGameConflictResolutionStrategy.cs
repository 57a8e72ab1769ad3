namespace EasyMobile
{
	/// <summary>
	/// Conflict choice between two saved games: keep the base or remote version.
	/// </summary>
	public enum SavedGameConflictResolutionStrategy
	{
		UseBase,
		UseRemote
	}
}
