/*
 * Holds a text value and a checked flag as two plain fields; each getter returns exactly what its
 * setter last stored, with defaults false and null.
 */
namespace CheckedTexts
{
    public class CheckedText
    {
        private bool isChecked;
        private string text;

        public bool GetIsChecked()
        {
            return isChecked;
        }
        public void SetIsChecked(bool value)
        {
            isChecked = value;
        }

        public string GetText()
        {
            return text;
        }
        public void SetText(string value)
        {
            text = value;
        }
    }
}
