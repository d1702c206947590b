namespace IconDeveloper
{
    /// <summary>
    /// What the user chose on the welcome screen.
    /// </summary>
    public enum SplashScreenAction
    {
        None,
        New,
        Open,
        Convert,
        Recolor
    }
}
