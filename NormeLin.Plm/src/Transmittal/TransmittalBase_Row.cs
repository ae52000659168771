/*
 * Wraps one transmittal record as a Row with untyped object properties over its columns, and
 * answers the IReadOnlyPropertyObject checks from its status. SetDefaultValue gives new rows
 * status Edit. CanDeleteObject later reads that status, so a row can be deleted only while it is
 * Edit. Editing is refused for every property regardless of status.
 */
using System.Data;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Transmittal
{
    public class TransmittalBase_Row : Row, IReadOnlyPropertyObject
    {
        #region Methods
        /// <summary>
        /// Getter only, so this identifier can be read but never assigned through this type.
        /// </summary>
        public object TTL_ID
        {
            get { return this[lm.iwe(1940066)]; }
        }

        public object CPY_ID
        {
            get { return this[lm.iwe(1940089)]; }
            set { this[lm.iwe(1941488)] = value; }
        }

        public object COM_ID
        {
            get { return this[lm.iwe(1941495)]; }
            set { this[lm.iwe(1941454)] = value; }
        }

        public object ADR_ID
        {
            get { return this[lm.iwe(1941445)]; }
            set { this[lm.iwe(1941468)] = value; }
        }

        public object TTL_NUM
        {
            get { return this[lm.iwe(1941459)]; }
            set { this[lm.iwe(1941419)] = value; }
        }

        public object TTL_SENT_DATE
        {
            get { return this[lm.iwe(1941411)]; }
            set { this[lm.iwe(1941425)] = value; }
        }

        public object TTL_SENT_CMT
        {
            get { return this[lm.iwe(1941391)]; }
            set { this[lm.iwe(1941404)] = value; }
        }

        public object TTL_RESP_BY_DATE
        {
            get { return this[lm.iwe(1941353)]; }
            set { this[lm.iwe(1941370)]= value; }
        }

        public object TTL_RESP_DATE
        {
            get { return this[lm.iwe(1941323)]; }
            set { this[lm.iwe(1941337)] = value; }
        }

        public object TTL_RESP_CMT
        {
            get { return this[lm.iwe(1941335)]; }
            set { this[lm.iwe(1941284)] = value; }
        }

        /// <summary>
        /// The getter converts the stored status with ToInt32(0) before returning it. The setter
        /// stores whatever object it is given, such as the TransmittalStatus value from
        /// SetDefaultValue.
        /// </summary>
        public object TTL_STA
        {
            get { return this[lm.iwe(1941297)].ToInt32(0); }
            set { this[lm.iwe(1941257)] = value; }
        }

        public object TTL_PRJ_IDX
        {
            get { return this[lm.iwe(1941249)]; }
            set { this[lm.iwe(1941277)] = value; }
        }


        /// <summary>
        /// Permet de creer un objet de type TransmittalBase_Row
        /// </summary>
        public TransmittalBase_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
        }

        /// <summary>
        /// Permet de creer un objet de type TransmittalBase_Row
        /// </summary>
        public TransmittalBase_Row(System.Data.DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// Met à jour les valeurs par défaut du row
        /// </summary>
        public override void SetDefaultValue()
        {
            // This default is the value CanDeleteObject compares against, so a freshly defaulted
            // row can be deleted.
            TTL_STA = TransmittalStatus.Edit;
        }

        /// <summary>
        /// Returns true for every property name and every status, so this interface never marks a
        /// transmittal field as editable.
        /// </summary>
        bool IReadOnlyPropertyObject.IsReadOnlyProperty(string propertyName)
        {
            return true;
        }
        
        bool IReadOnlyPropertyObject.CanDeleteObject()
        {
            // TTL_STA is turned back into TransmittalStatus for the comparison; any status other
            // than Edit blocks deletion.
            return TTL_STA.ToEnumType<TransmittalStatus>() == TransmittalStatus.Edit;
        }
        #endregion

    }
}
