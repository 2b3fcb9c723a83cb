/*
 * Stores a threat's name, numeric id, threat level and category; name and id go through Get/Set
 * methods, level and category through properties.
 */
namespace Signatures {
    public class ThreatSignature {
        private string name;

        private uint id;

        public string GetName() {
            return name;
        }

        public void SetName(string value) {
            name = value;
        }

        public uint GetId() {
            return id;
        }

        public void SetId(uint value) {
            id = value;
        }

        private short threatLevel;

        private short category;

        public short ThreatLevel {
            get {
                return threatLevel;
            }
            set {
                threatLevel = value;
            }
        }

        public short Category {
            get {
                return category;
            }
            set {
                category = value;
            }
        }

        /// <summary>
        /// Compares names alone, case-sensitively; id, level and category are ignored, so two
        /// entries with the same name and different ids are equal.
        /// </summary>
        public override bool Equals(object obj) {
            return ((ThreatSignature)obj).GetName().Equals(GetName());
        }

        public override int GetHashCode() {
            // A null name hashes to 0; equal names give equal hashes, in line with Equals.
            int hash = GetName()?.GetHashCode() ?? 0;
            return hash;
        }
    }
}
