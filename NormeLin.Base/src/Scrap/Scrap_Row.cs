/*
 * Wraps one scrap record: SCP_ID read-only, and CPY_ID, category, prefix, eight dimension values
 * and SCP_LEN read/write through the base Row indexer. The explicit IDimProfile members map each
 * PRF_ name onto its SCP_ property, so Scrap_Table.GetMaxScrapValue can read a scrap row's
 * category, prefix and dimensions through the same interface that Profile_Row.CheckDimension
 * compares with a profile.
 */
using System.Data;
using NormeLin.Base.Profile;

namespace NormeLin.Base.Scrap
{
    public class Scrap_Row : Row, IDimProfile
    {
        /// <summary>
        /// No setter, so the id cannot be assigned through this row.
        /// </summary>
        public object SCP_ID
        {
            get { return this[ed.azm(86689)]; }
        }

        public object CPY_ID
        {
            get { return this[ed.azm(89972)]; }
            set { this[ed.azm(89983)] = value; }
        }

        public object SCP_CAT
        {
            get { return this[ed.azm(89926)]; }
            set { this[ed.azm(89934)] = value; }
        }

        public object SCP_PRE
        {
            get { return this[ed.azm(89341)]; }
            set { this[ed.azm(89293)] = value; }
        }

        public object SCP_H1
        {
            get { return this[ed.azm(89265)]; }
            set { this[ed.azm(89272)] = value; }
        }

        public object SCP_H2
        {
            get { return this[ed.azm(89137)]; }
            set { this[ed.azm(89092)] = value; }
        }

        public object SCP_B1
        {
            get { return this[ed.azm(89103)]; }
            set { this[ed.azm(89110)] = value; }
        }

        public object SCP_B2
        {
            get { return this[ed.azm(89113)]; }
            set { this[ed.azm(93005)] = value; }
        }

        public object SCP_A1
        {
            get { return this[ed.azm(93021)]; }
            set { this[ed.azm(92964)] = value; }
        }

        public object SCP_A2
        {
            get { return this[ed.azm(92975)]; }
            set { this[ed.azm(92982)] = value; }
        }

        public object SCP_E1
        {
            get { return this[ed.azm(92985)]; }
            set { this[ed.azm(92928)] = value; }
        }

        public object SCP_E2
        {
            get { return this[ed.azm(92391)]; }
            set { this[ed.azm(92398)] = value; }
        }

        /// <summary>
        /// SCP_LEN is not part of IDimProfile; it is the value GetMaxScrapValue returns for the
        /// first matching row.
        /// </summary>
        public object SCP_LEN
        {
            get { return this[ed.azm(92232)]; }
            set { this[ed.azm(92240)] = value; }
        }
        #region Fonction générique

        public Scrap_Row(DataRow dtRow) : base(dtRow) { } 
        public Scrap_Row(DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        {
        }

        #endregion

        #region Iprofiledim

        /// <summary>
        /// Explicit implementations: these are reachable only through an IDimProfile reference, and
        /// each reads the matching SCP_ property, so changing an SCP_ getter changes what profile
        /// matching sees.
        /// </summary>
        object IDimProfile.PRF_CAT => SCP_CAT;
        object IDimProfile.PRF_PRE => SCP_PRE;
        object IDimProfile.PRF_H1 => SCP_H1;
        object IDimProfile.PRF_H2 => SCP_H2;
        object IDimProfile.PRF_B1 => SCP_B1;
        object IDimProfile.PRF_B2 => SCP_B2;
        object IDimProfile.PRF_A1 => SCP_A1;
        object IDimProfile.PRF_A2 => SCP_A2;
        object IDimProfile.PRF_E1 => SCP_E1;
        object IDimProfile.PRF_E2 => SCP_E2;

        #endregion
    }
}
