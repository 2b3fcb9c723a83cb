/*
 * Attribute carrying one string, set by its constructor and read through Value; GetDisplayText
 * reads it.
 */
namespace EnumDisplayText {
    class DisplayTextAttribute : System.Attribute {
        private string text;

        public DisplayTextAttribute(string attributeText) {
            text = attributeText;
        }

        public string Value {
            get {
                return text;
            }
        }
    }
}
