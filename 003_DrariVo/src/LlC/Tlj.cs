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
            bool ret = isChecked;
            return ret;
        }
        public void glJ(bool value)
        {
            isChecked = value;
        }

        public string klR()
        {
            string ret = text;
            return ret;
        }
        public void xlv(string value)
        {
            text = value;
        }
    }
}
