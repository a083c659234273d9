/*
 * Outcomes of claiming a milestone: success, generic failures, or already-claimed and failed
 * claims.
 */
namespace GooglePlayGames.BasicApi.Quests
{
	public enum QuestClaimMilestoneStatus
	{
		Success,
		BadInput,
		InternalError,
		NotAuthorized,
		Timeout,
		MilestoneAlreadyClaimed,
		MilestoneClaimFailed
	}
}
