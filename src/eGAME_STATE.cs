    /// <summary>
    /// Game phases; progress bars redraw only during Play.
    /// </summary>
    public enum eGAME_STATE
    {
        Play,
        GameOver,
        Menu,
        Pause,
        InitialDelay,
    }
