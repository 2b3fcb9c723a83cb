/*
 * Attribute carrying one string, set by its constructor and read through Value; GetCodeText reads
 * it.
 */
namespace EnumCodeText {
    class CodeTextAttribute : System.Attribute {
        private string text;

        public CodeTextAttribute(string attributeText) {
            text = attributeText;
        }

        public string Value {
            get {
                return text;
            }
        }
    }
}
