namespace EnumStringValue {
    /// <summary>
    /// Holds a fixed text attached to an enum member by attribute.
    /// </summary>
    class StringValueAttribute : System.Attribute {
        private string text;

        public StringValueAttribute(string attributeText) {
            text = attributeText;
        }

        public string Value {
            get {
                return text;
            }
        }
    }
}
