/*
 * Extends the base sub-assembly row with three more read-write columns, a read-only WST_ANA_ID2,
 * default values for new rows and a revision count. ComNbRev reads its column only when revision
 * management is on in Param, while its setter depends only on the column being present.
 */
using Core = ValvoNia;

namespace NormeLin.Plm.SubAssembly
{
    #region Using Directives

    using System.Data;
    using ValvoNia.Base.Extensions;

    #endregion Using Directives

    public class SubAssembly_Row : SubAssembly_Base_Row
    {
        #region Properties
        // A column of another version that ProductionEntity compares with a workstation-tool id (chosen: named after itself).
        public object WST_ANA_ID2 => this["WST_ANA_ID2"];

        public object PREASS_REV
        {
            get
            {
                return this["PREASS_REV"];
            }

            set
            {
                this["PREASS_REV"] = value;
            }
        }

        public object SPCE_TYP
        {
            get
            {
                return this["SPCE_TYP"];
            }

            set
            {
                this["SPCE_TYP"] = value;
            }
        }

        public object SUP_ID
        {
            get
            {
                return this["SUP_ID"];
            }

            set
            {
                this["SUP_ID"] = value;
            }
        }
        #endregion Properties

        #region Constructors

        public SubAssembly_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        public SubAssembly_Row(DataTable dt)
            : base(dt)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// New rows get both ids and the plane set to -1, the revision set to 0 and the quantity
        /// set to 1. PRE_ORD, SPCE_TYP and SUP_ID keep their starting values.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.PCE_ID = -1;
            this.PRE_ID = -1;
            PREASS_REV = 0;
            this.PRE_PLANE = -1;
            this.PREASS_QTE = 1;
        }
        #endregion Methods
        /// <summary>
        /// Yields 0 when revision management is off, when ContainProperty does not report the
        /// column, or when the column holds null or DBNull; otherwise Convert.ToInt32 turns a
        /// stored 3.0 into 3. Setting the value is silently skipped when the column is absent, even
        /// with revision management on.
        /// </summary>
        public int ComNbRev
        {
            get
            {
                if (Core.Base.Param.GestionRevision)
                {
                    if (ContainProperty("ComNbRev") && !this["ComNbRev"].IsNullOrDbNull())
                        return System.Convert.ToInt32(this["ComNbRev"]);
                    return 0;
                }
                return 0;
            }
            set
            {
                if (ContainProperty("ComNbRev"))
                    this["ComNbRev"] = value;
            }
        }

    }
}
