/*
 * Lets a conflict handler pick which version's metadata wins.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface IConflictResolver
	{
		void ChooseMetadata(ISavedGameMetadata chosenMetadata);
	}
}
