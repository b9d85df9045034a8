namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Callback invoked when opening a saved game results in a conflict. The resolver is used
    /// to choose which of the two versions to keep.
    /// </summary>
    public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original,
                                          byte[] originalData, ISavedGameMetadata unmerged,
                                          byte[] unmergedData);
}
