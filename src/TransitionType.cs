public enum TransitionType
{
    /// <summary>
    /// An unset field holds initMenu (0).
    /// </summary>
    initMenu, menuToGame, initResults, resultToGame, resultToMenu
}
