/*
 * Typed row over one ASSEMBLY_MASTER record, with each property reading or writing the same-named
 * column through the base Row indexer. It also presents the record as an IDimProfile, so code
 * written for profile dimensions can read an assembly master in the same way.
 */
using System.Data;
using ValvoNia.Base;
using NormeLin.Base.Profile;

namespace NormeLin.Base.Assembly_Master
{
    [System.Diagnostics.DebuggerDisplay("ASS_MST_ID={this.ASS_MST_ID}, ASS_CAT_ID={this.ASS_CAT_ID}")]
    public class Assembly_Master_Row : Row, IDimProfile
    {
        /// <summary>
        /// Has no setter, so the key column can only be changed through the base indexer.
        /// </summary>
        public object ASS_MST_ID { get => this["ASS_MST_ID"]; }
        public object ASS_CAT_ID { get => this["ASS_CAT_ID"]; set => this["ASS_CAT_ID"] = value; }
        public object ASS_MST_CAT { get => this["ASS_MST_CAT"]; set => this["ASS_MST_CAT"] = value; }
        public object ASS_MST_PRE { get => this["ASS_MST_PRE"]; set => this["ASS_MST_PRE"] = value; }
        public object ASS_MST_LG1 { get => this["ASS_MST_LG1"]; set => this["ASS_MST_LG1"] = value; }
        public object ASS_MST_LG2 { get => this["ASS_MST_LG2"]; set => this["ASS_MST_LG2"] = value; }
        public object ASS_MST_B1 { get => this["ASS_MST_B1"]; set => this["ASS_MST_B1"] = value; }
        public object ASS_MST_B2 { get => this["ASS_MST_B2"]; set => this["ASS_MST_B2"] = value; }
        public object ASS_MST_H1 { get => this["ASS_MST_H1"]; set => this["ASS_MST_H1"] = value; }
        public object ASS_MST_H2 { get => this["ASS_MST_H2"]; set => this["ASS_MST_H2"] = value; }

        public Assembly_Master_Row(DataRow dtRow) 
            : base(dtRow)
        { }
        
        public Assembly_Master_Row(DataTable dt) 
            : base(dt)
        {}

        /// <summary>
        /// Adds nothing of its own: the defaults come entirely from Row.SetDefaultValue.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
        }

        #region IDimProfile
        /// <summary>
        /// The IDimProfile members are implemented explicitly, so they are visible only through
        /// that interface, and each maps a PRF_ name onto the matching ASS_MST_ column.
        /// </summary>
        object IDimProfile.PRF_CAT => this.ASS_MST_CAT;

        object IDimProfile.PRF_PRE => this.ASS_MST_PRE;

        object IDimProfile.PRF_H1 => this.ASS_MST_H1;

        object IDimProfile.PRF_H2 => this.ASS_MST_H2;

        object IDimProfile.PRF_B1 => this.ASS_MST_B1;

        object IDimProfile.PRF_B2 => this.ASS_MST_B2;

        /// <summary>
        /// PRF_A1, PRF_A2, PRF_E1 and PRF_E2 have no matching column here and always return null.
        /// ASS_MST_LG1 and ASS_MST_LG2 are not exposed through the interface at all.
        /// </summary>
        object IDimProfile.PRF_A1 => null;

        object IDimProfile.PRF_A2 => null;

        object IDimProfile.PRF_E1 => null;

        object IDimProfile.PRF_E2 => null;

        #endregion
    }
}
