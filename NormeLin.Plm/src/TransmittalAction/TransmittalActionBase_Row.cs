/*
 * Wraps one transmittal action record as a Row with untyped object properties. SetDefaultValue
 * gives new rows status Edit. TAC_STA then drives both interface checks: deleting the action, and
 * editing its single editable property, are allowed only while the status is Edit.
 */
using System.Data;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.TransmittalAction
{
    public class TransmittalActionBase_Row : Row, IReadOnlyPropertyObject
    {
        #region Methods
        /// <summary>
        /// Getter only, so the action identifier cannot be assigned through this type.
        /// </summary>
        public object TAC_ID
        {
            get { return this[lm.iwe(1948841)]; }
        }

        public object TTL_ID
        {
            get { return this[lm.iwe(1948832)]; }
            set { this[lm.iwe(1948839)] = value; }
        }

        public object BPR_ID
        {
            get { return this[lm.iwe(1949209)]; }
            set { this[lm.iwe(1949200)] = value; }
        }

        public object BPR_REV
        {
            get { return this[lm.iwe(1949207)]; }
            set { this[lm.iwe(1982959)] = value; }
        }

        /// <summary>
        /// Unlike TTL_STA on the transmittal row, this getter returns the stored value unconverted;
        /// the interface methods convert it with ToEnumType.
        /// </summary>
        public object TAC_STA
        {
            get { return this[lm.iwe(1982951)]; }
            set { this[lm.iwe(1982975)] = value; }
        }

        public object TAC_SEND_CMT
        {
            get { return this[lm.iwe(1982967)]; }
            set { this[lm.iwe(1982938)] = value; }
        }

        public object TAC_RESP_CMT
        {
            get { return this[lm.iwe(1982935)]; }
            set { this[lm.iwe(1982884)]= value; }
        }

        public object TAT_ID
        {
            get { return this[lm.iwe(1982897)]; }
            set { this[lm.iwe(1982856)]= value; }
        }

        /// <summary>
        /// Permet de creer un objet de type TransmittalActionBase_Row
        /// </summary>
        public TransmittalActionBase_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
        }

        /// <summary>
        /// Permet de creer un objet de type TransmittalActionBase_Row
        /// </summary>
        public TransmittalActionBase_Row(System.Data.DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// Met à jour les valeurs par défaut du row
        /// </summary>
        public override void SetDefaultValue()
        {
            TAC_STA = TransmittalStatus.Edit;
        }

        bool IReadOnlyPropertyObject.IsReadOnlyProperty(string propertyName)
        {
            // At most one property can be editable: the one whose name equals lm.iwe(1982863), and
            // only while TAC_STA is Edit. For example, that name with status Edit gives false,
            // while the same name with any other status, or any other name, gives true.
            return propertyName != lm.iwe(1982863) || TAC_STA.ToEnumType<TransmittalStatus>() != TransmittalStatus.Edit;
        }

        bool IReadOnlyPropertyObject.CanDeleteObject()
        {
            // Uses the same Edit-only rule as the editable property, so an action stops being
            // deletable when it stops being editable.
            return TAC_STA.ToEnumType<TransmittalStatus>() == TransmittalStatus.Edit;
        }
        #endregion

    }
}
