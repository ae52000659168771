/*
 * Wraps one customer data row, exposing its CLI_* columns through the base string indexer and
 * fulfilling the progress monitor row contract. The optional count columns (NB_PART,
 * NB_PART_NESTED, NB_PART_IMBRIQ, NB_SUBASSEMBLY) fall back to 0 when the row lacks them. The two
 * derived counts convert those values with ToInt32(0) and subtract them. UpdateProgressMonitor
 * raises a change notification for NB_PART_NON_TRAITE so that anything bound to it reads the new
 * value after the counts change.
 */
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;

namespace NormeLin.Base.Customer
{
    public class Customer_Row : Row, SOLVEVAN_ProgressMonitorRow
    {
        private Dictionary<string, ProgressMonitorData> _progressMonitor;
        private Dictionary<string, bool> _loaded;

        public int MaxQty
        {
            // Returns -1 for every customer row, whatever the row holds.
            get { return -1; }
        }

        public string JoinExpression
        {
            // Builds filter text with the id inside single quotes, so a CLI_ID of 42 gives
            // Child.CLI_ID = '42'.
            get { return "Child.CLI_ID = '" + CLI_ID + "'"; }
        }

        /// <summary>
        /// Reads the same column as CLI_NAM but returns it as text through ToString.
        /// </summary>
        public string Name { get { return this["CLI_NAM"].ToString(); } }

        public Dictionary<string, ProgressMonitorData> ProgressMonitor
        {
            get { return _progressMonitor; }
            set { _progressMonitor = value; }
        }

        public Dictionary<string, bool> Loaded
        {
            get { return _loaded; }
            set { _loaded = value; }
        }

        /// <summary>
        /// Only forwards to the base indexer, so every accessor below reads and writes the
        /// underlying row unchanged.
        /// </summary>
        public override object this[string val]
        {
            get { return base[val]; }
            set { base[val] = value; }
        }

        public object CLI_ID
        {
            // Read-only here, unlike the other CLI_* columns, which have setters.
            get { return this["CLI_ID"]; }
        }

        public object CLI_NAM
        {
            get { return this["CLI_NAM"]; }
            set { this["CLI_NAM"] = value; }
        }

        public object CLI_COD
        {
            get { return this["CLI_COD"]; }
            set { this["CLI_COD"] = value; }
        }

        public object CLI_DES
        {
            get { return this["CLI_DES"]; }
            set { this["CLI_DES"] = value; }
        }

        public object CLI_ID1
        {
            get { return this["CLI_ID1"]; }
            set { this["CLI_ID1"] = value; }
        }

        public object CLI_ID2
        {
            get { return this["CLI_ID2"]; }
            set { this["CLI_ID2"] = value; }
        }

        public object CLI_VAT
        {
            get { return this["CLI_VAT"]; }
            set { this["CLI_VAT"] = value; }
        }

        public object CLI_DOC_FLG
        {
            get { return this["CLI_DOC_FLG"]; }
            set { this["CLI_DOC_FLG"] = value; }
        }

        public object NB_PART
        {
            get
            {
                // The column may be missing from the loaded row; returning 0 then keeps the
                // subtractions in the derived counts working.
                if (ContainProperty("NB_PART"))
                    return this["NB_PART"];
                return 0;
            }
        }

        public object NB_PART_NESTED
        {
            get
            {
                if (ContainProperty("NB_PART_NESTED"))
                    return this["NB_PART_NESTED"];
                return 0;
            }
        }

        public object NB_PART_IMBRIQ
        {
            get
            {
                if (ContainProperty("NB_PART_IMBRIQ"))
                    return this["NB_PART_IMBRIQ"];
                return 0;
            }
        }

        public object NB_SUBASSEMBLY
        {
            get
            {
                if (ContainProperty("NB_SUBASSEMBLY"))
                    return this["NB_SUBASSEMBLY"];
                return 0;
            }
        }

        public int NB_PART_NON_TRAITE
        {
            get
            {
                // Parts not yet handled are the total minus the nested parts and the
                // subassemblies; for example 10 - 4 - 1 gives 5.
                return NB_PART.ToInt32(0) - NB_PART_NESTED.ToInt32(0) - NB_SUBASSEMBLY.ToInt32(0);
            }
        }

        public int NB_PART_NESTED_NON_IMBRIQ
        {
            get
            {
                // Nested parts minus the imbricated ones; for example 4 nested with 3 imbricated
                // gives 1.
                return (NB_PART_NESTED.ToInt32(0) - NB_PART_IMBRIQ.ToInt32(0));
            }
        }
        
        public Customer_Row(DataRow dtRow) : base(dtRow) { }
        public Customer_Row(DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        {
            // New customer rows start with the document flag at 0.
            CLI_DOC_FLG = 0;
        }

        public void UpdateProgressMonitor()
        {
            // Only NB_PART_NON_TRAITE is announced; NB_PART_NESTED_NON_IMBRIQ raises no
            // notification here.
            NotifyPropertyChanged(nameof(NB_PART_NON_TRAITE));
        }
    }
}
