/*
 * Holds one import error as a level and a message, with value equality, so a hash set of errors
 * treats two errors with the same level and message as one entry. The == operator deals with null
 * on either side first and then hands off to Equals, and != is its negation.
 */
namespace ValvoNia.Cad.Import {
    public class CadImportError {
        private CadImportErrorLevel errorLevel;
        private CadImportErrorMessage message;
        public CadImportErrorLevel ErrorLevel
        {
            get { return errorLevel; }
            set {
                if (this.errorLevel != value) {
                    this.errorLevel = value;
                }
            }
        }

        public CadImportErrorMessage Message
        {
            get { return message; }
            set {
                if (this.message != value) {
                    this.message = value;
                }
            }
        }

        public CadImportError(CadImportErrorLevel level, CadImportErrorMessage message) {
            this.errorLevel = level;
            this.message = message;
        }

        /// <summary>
        /// Only the level feeds the hash, so errors with the same level but different messages
        /// share a hash code; this stays consistent with Equals, which also needs the levels to
        /// match.
        /// </summary>
        public override int GetHashCode() {
            return this.errorLevel.GetHashCode();
        }

        public override bool Equals(object obj) {
            if (obj is CadImportError) {
                if (this.errorLevel == (obj as CadImportError).ErrorLevel) {
                    {
                        return this.message == (obj as CadImportError).Message;
                    }
                }
            }
            return false;
        }

        public static bool operator ==(CadImportError cmp1, CadImportError cmp2) {
            // Casting to object makes the null checks below compare references instead of calling
            // this operator again, which would recurse without end.
            object a = cmp1;
            object b = cmp2;
            

            if (a == null && b == null) { return true; }
            if (a == null && b != null) { return false; }
            if (a != null && b == null) { return false; }

            return a.Equals(b);
        }

        public static bool operator !=(CadImportError cmp1, CadImportError cmp2) {
            return !(cmp1 == cmp2);
        }
    }
}
