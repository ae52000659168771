/*
 * Gives typed access to one company row, with identity, layout and numbering data and a set of
 * option columns, all as plain objects that the caller must cast. Most properties go through the
 * base indexer with a key from ed.azm, while the last group uses GetPropertyValue and
 * SetPropertyValue. SetDefaultValue fills only the stock-management column.
 */
using System.Data;

namespace NormeLin.Base.Company
{
    public class Company_Row : Row
    {
        #region Propriétés rapides
        /// <summary>
        /// Getter only, so code using this wrapper can read the company key but cannot assign it.
        /// </summary>
        public object CPY_ID
        {
            get { return this[ed.azm(634656)]; }
        }

        public object CPY_COD
        {
            get { return this[ed.azm(634091)]; }
            set { this[ed.azm(634099)] = value; }
        }

        public object CPY_NAM
        {
            get { return this[ed.azm(634107)]; }
            set { this[ed.azm(634051)] = value; }
        }

        public object CPY_DES
        {
            get { return this[ed.azm(634059)]; }
            set { this[ed.azm(634067)] = value; }
        }

        /// <summary>
        /// CPY_ID1 and CPY_ID2 are columns apart from CPY_ID, and unlike it both can be written.
        /// </summary>
        public object CPY_ID1
        {
            get { return this[ed.azm(634075)]; }
            set { this[ed.azm(634019)] = value; }
        }

        public object CPY_ID2
        {
            get { return this[ed.azm(634027)]; }
            set { this[ed.azm(634035)] = value; }
        }

        public object CPY_LAYOUT
        {
            get { return this[ed.azm(634043)]; }
            set { this[ed.azm(633990)] = value; }
        }

        public object SCD_ID
        {
            get { return this[ed.azm(633997)]; }
            set { this[ed.azm(634004)] = value; }
        }

        public object CPY_LOGO
        {
            get { return this[ed.azm(634015)]; }
            set { this[ed.azm(633956)] = value; }
        }

        public object CPY_ORG_NUM
        {
            get { return this[ed.azm(633965)]; }
            set { this[ed.azm(633977)] = value; }
        }

        public object CPY_CE_MARK_STAMP
        {
            get { return this[ed.azm(633925)]; }
            set { this[ed.azm(634255)] = value; }
        }

        public object CPY_CERT_NUM
        {
            get { return this[ed.azm(634269)]; }
            set { this[ed.azm(634196)] = value; }
        }

        public object CPY_ATE_NUM
        {
            get { return this[ed.azm(634145)]; }
            set { this[ed.azm(634157)] = value; }
        }

        /// <summary>
        /// The option properties down to CPY_PROBING_OPT still use the indexer, and nothing in this
        /// class limits what values they accept.
        /// </summary>
        public object CPY_AUTO_MARK_OPT
        {
            get { return this[ed.azm(634169)]; }
            set { this[ed.azm(633272)] = value; }
        }

        public object CPY_WELD_SYMBOL_OPT
        {
            get { return this[ed.azm(633230)]; }
            set { this[ed.azm(633186)] = value; }
        }

        public object CPY_SCRIBING_OPT
        {
            get { return this[ed.azm(633206)]; }
            set { this[ed.azm(633159)] = value; }
        }

        public object CPY_SHOPDRAWING_OPT
        {
            get { return this[ed.azm(633172)]; }
            set { this[ed.azm(633128)] = value; }
        }

        public object CPY_DIMENSIONING_OPT
        {
            get { return this[ed.azm(633148)]; }
            set { this[ed.azm(633105)] = value; }
        }

        public object CPY_LEADCUTS_OPT
        {
            get { return this[ed.azm(636650)]; }
            set { this[ed.azm(636667)] = value; }
        }

        public object ADR_ID
        {
            get { return this[ed.azm(636616)]; }
            set { this[ed.azm(636599)] = value; }
        }

        public object CPY_POSMARK_OPT
        {
            get { return this[ed.azm(636606)]; }
            set { this[ed.azm(636558)] = value; }
        }

        public object CPY_DRAFTER_OPT
        {
            get { return this[ed.azm(636705)]; }
            set { this[ed.azm(637350)] = value; }
        }

        public object CPY_PROBING_OPT
        {
            get { return this[ed.azm(637366)]; }
            set { this[ed.azm(637318)] = value; }
        }

        /// <summary>
        /// From here on the properties use GetPropertyValue and SetPropertyValue rather than the
        /// indexer, so any handling those base methods add applies only to this group.
        /// </summary>
        public object CPY_CUTTING_ZONE_OPT
        {
            get { return GetPropertyValue(ed.azm(640854)); }
            // SetPropertyValue takes the value first and the key second, unlike the getter's
            // single key argument; keep that order when adding a property to this group.
            set { SetPropertyValue(value, ed.azm(640811)); }
        }

        public object CPY_ROTATION_PRIORITY
        {
            get { return GetPropertyValue(ed.azm(641367)); }
            set { SetPropertyValue(value, ed.azm(641321)); }
        }

        public object CPY_EDGE_SCRIBING_OPT
        {
            get { return GetPropertyValue(ed.azm(641290)); }
            set { SetPropertyValue(value, ed.azm(641308)); }
        }

        public object CPY_NOTCH_TOOL_OPT
        {
            get { return GetPropertyValue(ed.azm(644812)); }
            set { SetPropertyValue(value, ed.azm(644771)); }
        }

        public object CPY_PREVIEW2D_OPT
        {
            get { return GetPropertyValue(ed.azm(647012)); }
            set { SetPropertyValue(value, ed.azm(647036)); }
        }

        public object CPY_WORKSHOP_DISPLAY_OPT
        {
            get { return GetPropertyValue(ed.azm(646939)); }
            set { SetPropertyValue(value, ed.azm(646275)); }
        }

        /// <summary>
        /// The only column that SetDefaultValue fills.
        /// </summary>
        public object CPY_STOCK_MANAGEMENT
        {
            get { return GetPropertyValue(ed.azm(646296)); }
            set { SetPropertyValue(value, ed.azm(646261)); }
        }
        #endregion
        public Company_Row(DataRow dtRow) : base(dtRow) { }
        public Company_Row(DataTable dt) : base(dt) { }
        public override void SetDefaultValue()
        {
            // Stores the boxed int 1 through SetPropertyValue; every other column, the option
            // flags included, is left as the base row gives it, so code reading them must cope
            // with unset values.
            CPY_STOCK_MANAGEMENT = 1;
        }
    }
}
