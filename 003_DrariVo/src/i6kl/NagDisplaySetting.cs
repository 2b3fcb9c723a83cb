namespace i6kl
{
    /// <summary>The corner of the working area a nag window is placed in.</summary>
    public enum NagPositions
    {
        BottomRight
    }

    /// <summary>Where a nag window goes and its size (read by Helper.GetAbsolute).</summary>
    public class NagDisplaySetting
    {
        public NagPositions Position { get; private set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public NagDisplaySetting(NagPositions position, int width, int height)
        {
            Position = position;
            Width = width;
            Height = height;
        }
    }
}
