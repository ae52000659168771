/*
 * Telemetry_Row wraps one TELEMETRY row. Each column is an object property routed through the base
 * Row indexer by the names in Telemetry_Table.Description.Fields. TLM_TYPE, TLM_KEY and TLM_DATE
 * together form the table's key.
 */
namespace NormeLin.Base {
    using System.Data;
    using System.Runtime.CompilerServices;

    public class Telemetry_Row : Row {

        public object TLM_TYPE
        {
            get { return this[Telemetry_Table.Description.Fields.TLM_TYPE]; }
            set { this[Telemetry_Table.Description.Fields.TLM_TYPE] = value; }
        }

        public object TLM_KEY
        {
            get { return this[Telemetry_Table.Description.Fields.TLM_KEY]; }
            set { this[Telemetry_Table.Description.Fields.TLM_KEY] = value; }
        }

        public object TLM_DATE
        {
            get { return this[Telemetry_Table.Description.Fields.TLM_DATE]; }
            set { this[Telemetry_Table.Description.Fields.TLM_DATE] = value; }
        }

        public object TLM_VALUE
        {
            get { return this[Telemetry_Table.Description.Fields.TLM_VALUE]; }
            set { this[Telemetry_Table.Description.Fields.TLM_VALUE] = value; }
        }

        /// <summary>
        /// The column is read and written as a plain object, so the stored value is neither
        /// converted nor checked here.
        /// </summary>
        public object TLM_BOO_CLOUD
        {
            get { return this[Telemetry_Table.Description.Fields.TLM_BOO_CLOUD]; }
            set { this[Telemetry_Table.Description.Fields.TLM_BOO_CLOUD] = value; }
        }

        public Telemetry_Row(System.Data.DataRow dtRow)
            : base(dtRow) {
        }

        public Telemetry_Row(System.Data.DataTable dt)
            : base(dt) {
        }

        /// <summary>
        /// The override has an empty body, so new rows get no default values.
        /// </summary>
        public override void SetDefaultValue() {
        }
    }
}
