/*
 * Milestone progress states numbered from 1, running from not started to claimed.
 */
namespace GooglePlayGames.BasicApi.Quests
{
	public enum MilestoneState
	{
		NotStarted = 1,
		NotCompleted,
		CompletedNotClaimed,
		Claimed
	}
}
