namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Callbacks for Load/Save.
    /// </summary>
    public interface OnStateLoadedListener
    {


        /// <summary>
        /// Raises the state loaded event.
        /// </summary>
        /// <param name="success">If set to <c>true</c> success.</param>
        /// <param name="slot">Slot.</param>
        /// <param name="data">Data.</param>
        void OnStateLoaded(bool success, int slot, byte[] data);

        /// <summary>
        /// Raises the state conflict event. This is called subsequently, for every buffer, 
        /// if a conflict occurs.
        /// </summary>
        /// <param name="slot">Slot.</param>
        /// <param name="localData">Local data.</param>
        /// <param name="serverData">Server data.</param>
        byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);


        /// <summary>
        /// Raises the state saved event.
        /// </summary>
        /// <param name="success">If set to <c>true</c> success.</param>
        /// <param name="slot">Slot.</param>
        void OnStateSaved(bool success, int slot);

    }

}
