/*
 * Pairs a display text with a selected flag; a new item starts unselected, with null text.
 */
namespace OptionModels
{
    public class SelectionItem
    {
        public bool GetIsSelected() { return isSelected; }
        public void SetIsSelected(bool value) { isSelected = value; }

        public string GetText() { return text; }
        public void SetText(string value) { text = value; }

        private bool isSelected;

        private string text;
    }
}
