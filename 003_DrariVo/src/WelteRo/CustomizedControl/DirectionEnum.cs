namespace WelteRo.CustomizedControl
{
    /// <summary>
    /// The direction a slider moved in, as SliderMovedEventArgs carries it.
    /// </summary>
    public enum DirectionEnum
    {
        Default
    }
}
