namespace EnumKeyText {
    /// <summary>
    /// Read by EnumHelper.GetKeyText; members without it fall back to their name.
    /// </summary>
    class KeyTextAttribute : System.Attribute {
        private string text;

        public KeyTextAttribute(string attributeText) {
            text = attributeText;
        }

        public string Value {
            get {
                return text;
            }
        }
    }
}
