/*
 * Result codes for initialization, with Success as the zero value.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
	public enum InitializationStatus
	{
		Success,
		VersionUpdateRequired,
		InternalError
	}
}
