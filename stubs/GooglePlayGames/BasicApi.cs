// Stand-in for the Google Play Games plug-in: the types that src/GooglePlayGames names and no file holds.
// Names only; nothing here uses them.
namespace GooglePlayGames.BasicApi
{
	public enum ResponseStatus { Success }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }

	public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
	public struct EndpointDetails { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus { Success }

	public enum SelectUIStatus { SavedGameSelected }

	public struct SavedGameMetadataUpdate { }
}
