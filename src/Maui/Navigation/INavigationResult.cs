namespace Dradavex.MyBoardGameCollection.Maui.Navigation
{
    /// <summary>
    /// Returns an object that states if the navigation was a success or failure
    /// </summary>
    public class INavigationResult
    {
        /// <summary>
        /// Nothing sets these values, so every result reports success with an empty exception text.
        /// </summary>
        public bool Success { get; } = true;
        public string Exception { get; } = "";
    }
}
