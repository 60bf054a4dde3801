namespace Tournament
{
    /// <summary>
    /// Buttons of the tournament lobby, stored in ButtonClick and read back by
    /// ButtonClickHandleSystem.
    /// </summary>
    public enum ButtonType
    {
        Exit,
    }
}
