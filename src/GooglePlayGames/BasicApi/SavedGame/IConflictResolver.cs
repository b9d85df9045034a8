namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Mechanism used to resolve a conflict.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Chooses the metadata to use as a conflict is resolved.  This also implies that the
        /// associated content is chosen as well.
        /// </summary>
        /// <param name="chosenMetadata">Chosen metadata.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
