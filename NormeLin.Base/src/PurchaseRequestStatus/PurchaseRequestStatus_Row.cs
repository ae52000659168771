using System.Data;

namespace NormeLin.Base.PurchaseRequestStatus
{
    /// <summary>
    /// Ligne de statut de demande d'achat
    /// </summary>
    public class PurchaseRequestStatus_Row : Row
    {
        #region Propriétés

        /// <summary>
        /// Identifiant unique du statut
        /// </summary>
        public object PRS_ID
        {
            get { return this[PurchaseRequestStatus_Table.PRS_ID]; }
            set { this[PurchaseRequestStatus_Table.PRS_ID] = value; }
        }
        /// <summary>
        /// Identifiant de la demande d'achat
        /// </summary>
        public object PUR_ID
        {
            get { return this[PurchaseRequestStatus_Table.PUR_ID]; }
            set { this[PurchaseRequestStatus_Table.PUR_ID] = value; }
        }
        /// <summary>
        /// Employé
        /// </summary>
        public object EMP_ID
        {
            get { return this[PurchaseRequestStatus_Table.EMP_ID]; }
            set { this[PurchaseRequestStatus_Table.EMP_ID] = value; }
        }
        /// <summary>
        /// Statut
        /// </summary>
        public object PRS_STATUS
        {
            get { return this[PurchaseRequestStatus_Table.PRS_STATUS]; }
            set { this[PurchaseRequestStatus_Table.PRS_STATUS] = value; }
        }
        /// <summary>
        /// Date de création
        /// </summary>
        public object PRS_DAT
        {
            get { return this[PurchaseRequestStatus_Table.PRS_DAT]; }
            set { this[PurchaseRequestStatus_Table.PRS_DAT] = value; }
        } 
        #endregion



        #region Champs - Alias
        /// <remarks>
        /// Nécessite une jointure avec la vue VI_PURCH_REQ_STATUS
        /// </remarks>
        public object EMP_REG_NUM
        {
            // The employee and user fields below come from the VI_PURCH_REQ_STATUS view, which
            // GetAll reads; on other reads they fall back to DBNull.Value.
            get { return ContainProperty("EMP_REG_NUM") ? this["EMP_REG_NUM"] : System.DBNull.Value; }
        }
        public object EMP_NAME
        {
            get { return ContainProperty("EMP_NAME") ? this["EMP_NAME"] : System.DBNull.Value; }
        }
        public object EMP_1ST_NAME
        {
            get { return ContainProperty("EMP_1ST_NAME") ? this["EMP_1ST_NAME"] : System.DBNull.Value; }
        }
        public object USR_NAM
        {
            get { return ContainProperty("USR_NAM") ? this["USR_NAM"] : System.DBNull.Value; }
        }
        #endregion

        #region Constructeur
        /// <summary>
        /// Instancie un objet de type <see cref="PurchaseRequestStatus_Row"/>
        /// </summary>
        public PurchaseRequestStatus_Row(DataRow dtRow) : base(dtRow)
        { }

        public PurchaseRequestStatus_Row(DataTable dt) : base(dt)
        { }
        #endregion
        /// <summary>
        /// No default values are set for a new status row.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
    }
}
