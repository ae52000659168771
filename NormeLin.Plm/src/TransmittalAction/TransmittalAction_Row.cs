/*
 * Extends the transmittal action row with getter-only properties named ENTITY_*, BPR_*, BST_NAM,
 * DOC_*, COM_NAM and TTL_NUM. None of these names appear among
 * TransmittalAction_Table.Description.Fields. Because they have no setters, this type reads them
 * but never writes them.
 */
using NormeLin.Base.Company;
using NormeLin.Base.Project;

namespace NormeLin.Plm.TransmittalAction
{
    public class TransmittalAction_Row : TransmittalActionBase_Row
    {
        #region Properties
        public object ENTITY_TYPE
        {
            get { return this[lm.iwe(1948195)]; }
        }

        public object ENTITY_NAME
        {
            get { return this[lm.iwe(1949089)]; }
        }

        public object BPR_NAM
        {
            get { return this[lm.iwe(1949108)]; }
        }

        public object BPR_REV_MARK
        {
            get { return this[lm.iwe(1948966)]; }
        }

        public object BPR_AUTH
        {
            get { return this[lm.iwe(1948979)]; }
        }

        public object BPR_HOLD
        {
            get { return this[lm.iwe(1948940)]; }
        }
        public object BPR_REV_DATE
        {
            get { return this[lm.iwe(1948933)]; }
        }
        public object BST_NAM
        {
            get { return this[lm.iwe(1948900)]; }
        }
        public object DOC_NAM_ORIG
        {
            get { return this[lm.iwe(1948924)]; }
        }
        public object DOC_SIZE
        {
            get { return this[lm.iwe(1948873)]; }
        }
        public object DOC_ID
        {
            get { return this[lm.iwe(1948866)]; }
        }
        /// <summary>
        /// Separate from Transmittal_Row.COM_NAM, which UpdateProjectData fills; nothing shown here
        /// writes this value.
        /// </summary>
        public object COM_NAM
        {
            get { return this[lm.iwe(1948889)]; }
        }
        /// <summary>
        /// Separate from TransmittalBase_Row.TTL_NUM: this getter reads the action row and has no
        /// setter.
        /// </summary>
        public object TTL_NUM
        {
            get { return this[lm.iwe(1948881)]; }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Permet de creer un objet de type TransmittalAction_Row
        /// </summary>
        public TransmittalAction_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
        }

        /// <summary>
        /// Permet de creer un objet de type TransmittalAction_Row
        /// </summary>
        public TransmittalAction_Row(System.Data.DataTable dt)
            : base(dt)
        {
        }
        #endregion

    }
}
