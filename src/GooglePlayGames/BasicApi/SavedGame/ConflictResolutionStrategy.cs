/*
 * Rules for settling a save conflict automatically: longest playtime, original, or unmerged
 * version.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum ConflictResolutionStrategy
	{
		UseLongestPlaytime,
		UseOriginal,
		UseUnmerged
	}
}
