namespace Math_Leet
{
    /// <summary>
    /// The screen the game is on: the main menu, or one of the two levels.
    /// </summary>
    enum GameState
    {
        MainMenu,
        Basic,
        Advanced
    }
}
