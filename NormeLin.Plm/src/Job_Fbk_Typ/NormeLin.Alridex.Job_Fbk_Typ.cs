namespace NormeLin.Plm.Job_Fbk_Typ {
    using System;
    using System.Data;
    using System.Data.Common;
    using NormeLin;
    using NormeLin.Base;

    /* SP_TABLE : Job_Fbk_Typ */
    // ----------------------------
    /// <summary>
    ///    JFB_DUR : Fdb_Dur * Qty
    /// </summary>
    public class Job_Fbk_Typ_Row : Row, NormeLin.Base.Project_Fbk_Typ.IRowForFeedbackType {
            
        /// <summary>
        /// Job, feedback type and company together identify a row when loaded by company; loaded by
        /// job, only job and feedback type do.
        /// </summary>
        public object JOB_ID {
            get { return this["JOB_ID"]; }
            set { this["JOB_ID"] = value; }
        }

        public object FDB_TYP_ID {
            get {  return this["FDB_TYP_ID"]; }
            set { this["FDB_TYP_ID"] = value; }
        }

        public object JFB_DUR {
            get {  return this["JFB_DUR"]; }
            set { this["JFB_DUR"] = value; }
        }

        /// <summary>
        /// Read-only here: the column exists only when the query joined COMPANY, so rows from other
        /// loads give DBNull instead of failing.
        /// </summary>
        public object COM_ID {
            get {
                if (ContainProperty("COM_ID"))
                    return this["COM_ID"];
                return System.DBNull.Value;
            }
        }

        public object COM_NAM {
            get {
                if (ContainProperty("COM_NAM"))
                    return this["COM_NAM"];
                return System.DBNull.Value;
            }
        }

        #region constructors
        public Job_Fbk_Typ_Row(DataRow dtRow) : base(dtRow) { }
        public Job_Fbk_Typ_Row(DataTable dt) : base(dt) { }
        /// <summary>
        /// New rows start with feedback type 0 as a double, so a key column is never null before
        /// the caller sets the real type.
        /// </summary>
        public override void SetDefaultValue() {
            base.SetDefaultValue();
            this["FDB_TYP_ID"] = 0d;
        }
        #endregion constructors

        #region ID
        public object ID {
            get { return this["ID"]; }
            set { this["ID"] = value; }
        }
        #endregion ID

        #region DAT
        /// <summary>
        /// DAT is part of the feedback-type row contract but has no column in this table; any read
        /// or write throws InvalidOperationException.
        /// </summary>
        public object DAT {
            get { throw new System.InvalidOperationException(); }
            set { throw new System.InvalidOperationException(); }
        }
        #endregion DAT

        public object TIM {
            get { return this["TIM"]; }
            set { this["TIM"] = value; }
        }
    }

    /// *************************************
    /// 
    /// <summary>
    /// JFB_DUR : Fdb_Dur * Qty
    /// </summary>
    public static class Job_Fbk_Typ_Factory {
        /// <summary>
        /// One adapter shared by every load below; Save writes through whichever load ran last, so
        /// save a table before loading another one.
        /// </summary>
        static DbDataAdapter dad;

        /// <summary>
        ///  Renvoie un DataTable des Typologie des opérations 
        ///  MAIS je ne comprends pas le pourquoi du COM_ID le discriminant car il y en a qu'un par JOB_ID
        /// </summary>
        /// <returns>the DataTable</returns>
        public static Job_Fbk_Typ_Table GetAll() {
            return new Job_Fbk_Typ_Table(ConnexionManager.PlmMain.GetSPAll("Job_Fbk_TypGetAll", ref dad));
        }

        /// <summary>
        ///   Renvoie les Job_Fbk_Typ jointes avec les Company pour un cpyId
        ///   C'est à partir de S44 tjrs que l'on commande un sous ensemble donc ne renvoie que ça.
        /// </summary>
        /// <returns></returns>
        public static Job_Fbk_Typ_Table GetByCpyIdWithStat(int cpyId,ConnectionFlavorBase cnxObject = null) {

            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            string sCmd = "";
            DbCommand dbCmd = null;
            sCmd += "SELECT JFB.*, COMPANY.COM_ID, COMPANY.COM_NAM" + Environment.NewLine;
            sCmd += "FROM COMPANY" + Environment.NewLine;
            sCmd += "RIGHT" + Environment.NewLine;
            // The inner join selects the jobs of the given company; the outer join keeps every
            // selected JOB_FBK_TYP row even without a company.
            sCmd += "JOIN ("
                  + "JOB_FBK_TYP  AS JFB"
                  + " INNER"
                  + " JOIN"
                  + " ("
                        + " SELECT DISTINCT VIEW_COMPANY_JOB.JOB_ID FROM JOB_SUB"
                       + " RIGHT"
                       + " JOIN VIEW_COMPANY_JOB ON JOB_SUB.JOB_ID = VIEW_COMPANY_JOB.JOB_ID"
                       + " WHERE VIEW_COMPANY_JOB.CPY_ID = @CPY_ID"
                  + " ) as JSB ON JFB.JOB_ID = JSB.JOB_ID"
             + " ) ON COMPANY.CPY_ID = JFB.COM_ID";
            dbCmd = cnxObject.GetCommand(sCmd);
            cnxObject.AddIntParameter(dbCmd, "@CPY_ID", cpyId);
            SP_DataTable dt = null;
            // dt stays null if the load fails; the null check below skips the key setup but the
            // table is still wrapped and returned.
            dad = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref dt);
            /* On va dire qu'à partir de S44 les typologies sont toujours remplis par Job_Id et Com_Id donc que c'est une erreur sur la base donc PAS DE if (DtFeedbackTyp.Rows.Count == 0)*/
            if (dt != null) {
                // Columns coming from a join can come back read-only; these are the ones callers
                // edit or use as the key.
                dt.Columns["JFB_DUR"].ReadOnly = false;
                dt.Columns["JOB_ID"].ReadOnly = false;
                dt.Columns["FDB_TYP_ID"].ReadOnly = false;
                dt.Columns["COM_ID"].ReadOnly = false;
                // Adding this key throws if two rows share job, feedback type and company, or if
                // COM_ID is null in any row.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["JOB_ID"], dt.Columns["FDB_TYP_ID"], dt.Columns["COM_ID"] };
            }
            return new Job_Fbk_Typ_Table(dt);
        }

        /// <summary>
        ///  Renvoie un DataTable des Typologie des opérations pour un jobId
        ///  MAIS je ne comprends pas le pourquoi du COM_ID le discriminant car il y en a qu'un par JOB_ID
        /// </summary>
        /// <returns>the DataTable</returns>
        public static Job_Fbk_Typ_Table GetByJobId(int jobId, ConnectionFlavorBase cnxObject = null) {

            // Without a caller connection the main PLM connection is used, for both the read and
            // the adapter kept for Save.
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            string sCmd = "";
            DbCommand dbCmd = null;
            sCmd += "SELECT JOB_FBK_TYP.*, COMPANY.COM_ID, COMPANY.COM_NAM" + Environment.NewLine;
            sCmd += "FROM COMPANY" + Environment.NewLine;
            sCmd += " RIGHT" + Environment.NewLine;
            sCmd += " JOIN JOB_FBK_TYP ON COMPANY.CPY_ID = JOB_FBK_TYP.COM_ID" + Environment.NewLine;
            sCmd += " WHERE JOB_FBK_TYP.JOB_ID = @JOB_ID";
            dbCmd = cnxObject.GetCommand(sCmd);
            cnxObject.AddIntParameter(dbCmd, "@JOB_ID", jobId);
            SP_DataTable dt = null;
            // An empty result is kept as is and not padded with default rows, as the comment below
            // explains.
            dad = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref dt);
            /* On va dire qu'à partir de S44 les typologies sont toujours remplis par Job_Id et Com_Id donc que c'est une erreur sur la base donc PAS DE if (DtFeedbackTyp.Rows.Count == 0)*/
            if (dt != null)
                dt.PrimaryKey = new DataColumn[] { dt.Columns["JOB_ID"], dt.Columns["FDB_TYP_ID"] };
            return new Job_Fbk_Typ_Table(dt);
        }

        /// <summary>
        /// Uses the adapter of the last load, which may come from a different connection than the
        /// one passed to that load.
        /// </summary>
        public static void Save(Job_Fbk_Typ_Table tblJobFbkTyp) {
            ConnexionManager.PlmMain.SaveTable(dad, tblJobFbkTyp);
        }

    }
}
