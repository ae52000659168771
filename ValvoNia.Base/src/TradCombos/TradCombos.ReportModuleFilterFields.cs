/*
 * Holds a table name and a field name as a pair. The constructor sets both, and the two properties
 * can read or replace them later. Neither value is checked, so null or empty names are kept as
 * given.
 */
namespace ValvoNia.Base.TradCombos {
    public class ReportModuleFilterField {
        private string _FilterTable;
        public string FilterTable {
            get {
                return _FilterTable;
            }
            set {
                _FilterTable = value;
            }
        }
        private string _FilterField;
        public string FilterField {
            get {
                return _FilterField;
            }
            set {
                _FilterField = value;
            }
        }

        public ReportModuleFilterField(string filterTable, string filterField) {
            this._FilterTable = filterTable;
            this._FilterField = filterField;
        }
    }
}
