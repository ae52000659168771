/*
 * Gives typed names to the columns of a Processing_Cnc row. Each property reads or writes the
 * wrapped row through the base Row indexer, keyed by a CST constant. Values come back as plain
 * objects, so callers cast them and check for DBNull themselves.
 */
using ValvoNia.Base;
using System;
using System.Data;
using System.Web;

namespace NormeLin.Plm.Production
	{
	public partial class Processing_Cnc_Row : Row
    {
        /// <summary>
        /// PCN_ID has no setter, because the database assigns it on insert, as the SCOPE_IDENTITY
        /// select in the factory's insert shows.
        /// </summary>
        public object PCN_ID => this[CST.G_solrozo1619];
        public object PCS_ID
        {
            get => this[CST.G_solrozo1631];
            set => this[CST.G_solrozo1627] = value;
        }
        public object WS_ID
        {
            get => this[CST.G_solrozo169];
            set => this[CST.G_solrozo164] = value;
        }
        public object EMP_ID
        {
            get => this[CST.G_solrozo148];
            set => this[CST.G_solrozo147] = value;
        }
        public object PCN_QTY
        {
            get => this[CST.G_solrozo146];
            set => this[CST.G_solrozo145] = value;
        }
        public object PCN_DES
        {
            get => this[CST.G_solrozo155];
            set => this[CST.G_solrozo204] = value;
        }
        public object PCN_CST
        {
            get => this[CST.G_solrozo203];
            set => this[CST.G_solrozo153] = value;
        }
        /// <summary>
        /// The factory loads fill this value from the series supplier, which they select under the
        /// alias PCN_SUPPLIER.
        /// </summary>
        public object PCN_SUPPLIER
        {
            get => this[CST.G_solrozo202];
            set => this[CST.G_solrozo201] = value;
        }
        public object PRF_ID
        {
            get => this[CST.G_solrozo200];
            set => this[CST.G_solrozo199] = value;
        }
        public object MAT_ID
        {
            get => this[CST.G_solrozo178];
            set => this[CST.G_solrozo177] = value;
        }
        public object TRT_ID
        {
            get => this[CST.G_solrozo2333];
            set => this[CST.G_solrozo2402] = value;
        }
        public object PCN_LEN
        {
            get => this[CST.G_solrozo2411];
            set => this[CST.G_solrozo2395] = value;
        }
        public object STR_ID
        {
            get => this[CST.G_solrozo2474];
            set => this[CST.G_solrozo2473] = value;
        }
        public object STR_ID_RMT
        {
            get => this[CST.G_solrozo2471];
            set => this[CST.G_solrozo2515] = value;
        }
        public object PCN_STR
        {
            get => this[CST.G_solrozo2509];
            set => this[CST.G_solrozo2910] = value;
        }
        public object PCN_STR_RMT
        {
            get => this[CST.G_solrozo2914];
            set => this[CST.G_solrozo2913] = value;
        }
        public object LOC_ID
        {
            get => this[CST.G_solrozo2909];
            set => this[CST.G_solrozo2908] = value;
        }
        public object LOC_ID_RMT
        {
            get => this[CST.G_solrozo2907];
            set => this[CST.G_solrozo2893] = value;
        }
        public object PCN_LOC
        {
            get => this[CST.G_solrozo2889];
            set => this[CST.G_solrozo2901] = value;
        }
        public object PCN_LOC_RMT
        {
            get => this[CST.G_solrozo2897];
            set => this[CST.G_solrozo2881] = value;
        }
        public object PCN_CNC_DATA
        {
            get => this[CST.G_solrozo2856];
            set => this[CST.G_solrozo2849] = value;
        }
        /// <summary>
        /// Both accessors check ContainProperty first. On rows loaded without this optional joined
        /// column, the getter returns DBNull.Value and the setter does nothing.
        /// </summary>
        public object WS_NAM
        {
            get => ContainProperty(CST.G_solrozo2850) ? this[CST.G_solrozo2850] : DBNull.Value;
            set { if (ContainProperty(CST.G_solrozo2849)) this[CST.G_solrozo2849] = value; }
        }
        /// <summary>
        /// One constructor wraps an existing DataRow; the DataTable overload lets the base Row
        /// build its row from that table.
        /// </summary>
        public Processing_Cnc_Row(DataRow dtRow) : base(dtRow) { }
        public Processing_Cnc_Row(DataTable dt) : base(dt) { }
        /// <summary>
        /// The override is left empty, so rows built here receive no default column values from
        /// this class.
        /// </summary>
        public override void SetDefaultValue() { }
    }
    }
