/*
 * Declares the saved-game operations: opening a named save with automatic or manual conflict
 * handling, reading its bytes, committing changes, listing saves, deleting one and showing a
 * selection screen. Results arrive asynchronously through status callbacks rather than as return
 * values.
 */
using GooglePlayGames.BasicApi;
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface ISavedGameClient
	{
		void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

		/// <summary>
		/// With manual handling, conflictCallback gets a resolver and both versions, and
		/// completedCallback gets the final status and metadata.
		/// </summary>
		void OpenWithManualConflictResolution(string filename, DataSource source, bool prefetchDataOnConflict, ConflictCallback conflictCallback, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);

		void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);

		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

		void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

		void Delete(ISavedGameMetadata metadata);
	}
}
