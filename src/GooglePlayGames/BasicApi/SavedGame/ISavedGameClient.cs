using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Information about a Saved Game, including the user's progress, image, and other metadata.
    /// Most operations involving saved games return a SavedGameRequestStatus and an ISavedGameMetadata.
    /// The metadata provides information about the saved game as well as access to saved game
    /// specific operations, such as delete.
    /// <p>
    /// Only one Saved Game may be open at a time by this game.  Before opening another file, the
    /// current file's metadata must be used to close the file.  This is accomplished through the
    /// CloseMetadata method in this interface.  Additionally, opening a file may result in a
    /// conflict.  See ISavedGameClient.open and IConflictResolver.resolveConflict for details.
    /// </p>
    /// <p>
    /// Use the updateMetadata method to modify the saved game's metadata.  This method returns an
    /// ISavedGameMetadata since the content cover image may have changed as a result of the update.
    /// Other notable modification operations are binary content update, and delete.
    /// </p>
    /// </summary>
    public interface ISavedGameClient
    {
        /// <summary>
        /// Opens a saved game with automatic conflict resolution (as specified by the conflict
        ///  resolution strategy). 
        /// The resulting callback is invoked when the file has been successfully opened, or when
        /// the operation has failed.  Note that conflicts will not result in error as they are
        /// automatically resolved using the provided strategy.
        /// </summary>
        void OpenWithAutomaticConflictResolution(string filename, DataSource source,
                                                 ConflictResolutionStrategy resolutionStrategy,
                                                 Action<SavedGameRequestStatus,
                                                     ISavedGameMetadata> callback);

        /// <summary>
        /// Opens a saved game with manual conflict resolution.  In the case of conflict, the
        /// conflict callback is invoked to perform the resolution.  See the ConflictCallback for
        /// more details on the process.  If prefetchDataOnConflict is true, the conflict resolution
        /// must complete quickly to avoid an ANR.
        /// The callback is invoked when the file has been successfully opened, or when
        /// the operation has failed.
        /// </summary>
        void OpenWithManualConflictResolution(string filename, DataSource source,
                                              bool prefetchDataOnConflict,
                                              ConflictCallback conflictCallback,
                                              Action<SavedGameRequestStatus, ISavedGameMetadata>
                                                  completedCallback);

        /// <summary>
        /// Reads the binary content of a saved game.  On success, the byte array is returned
        /// in the completedCallback.  Note that this should be performed off of the UI thread
        /// as it may block.
        /// </summary>
        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]>
            completedCallback);

        /// <summary>
        /// Displays the saved game selection UI with the associated parameters.  The callback
        /// is invoked when the UI flow is completed, providing the UIState and, if available,
        /// an ISavedGameMetadata object.
        /// </summary>
        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames,
                                   bool showCreateSaveUI, bool showDeleteSaveUI,
                                   Action<SelectUIStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Updates the metadata and optionally, the associated binary data of a saved game.
        /// The callback is invoked when the update completes, and provides a status code and, if
        /// successful, updated metadata.
        /// </summary>
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
                          byte[] updatedBinaryData,
                          Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Retrieves a list of saved games that represent all of the saved games that belong to
        /// this player for this application. The callback is invoked when the list of metadata is
        /// loaded.
        /// </summary>
        void FetchAllSavedGames(DataSource source,
                                Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        /// <summary>
        /// Deletes the saved game associated with the specified metadata.  Note that only open
        ///  files may be deleted.
        /// </summary>
        void Delete(ISavedGameMetadata metadata);
    }
}
