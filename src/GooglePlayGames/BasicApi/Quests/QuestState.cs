/*
 * Quest lifecycle states numbered from 1, from upcoming through completed, expired or failed.
 */
namespace GooglePlayGames.BasicApi.Quests
{
	public enum QuestState
	{
		Upcoming = 1,
		Open,
		Accepted,
		Completed,
		Expired,
		Failed
	}
}
