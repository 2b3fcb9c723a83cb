namespace LlC
{
    /// <summary>
    /// A plain holder pairing a checked flag with a text. Both start as false and null.
    /// </summary>
    public class Tlj
    {
        private bool isChecked;
        private string text;

        public bool klq()
        {
            return isChecked;
        }
        public void glJ(bool value)
        {
            isChecked = value;
        }

        public string klR()
        {
            return text;
        }
        public void xlv(string value)
        {
            text = value;
        }
    }
}
