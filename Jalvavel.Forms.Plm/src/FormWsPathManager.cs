/*
 * Edits one record keyed by two workstation ids for a given company, binding a row of a view table
 * to the form and keeping an optional spreadsheet as bytes in the row's WSP_PRM field. Open gets
 * the row either from the database or from a table passed in through WsPathTableEnter, binds it
 * and registers the table with SpDatabase. BeforeClose unregisters the table. GetReadOnlyState
 * combines workflow mode, the row's WS_PID and per-site rights to decide whether the record can be
 * edited or deleted. HandleEvents and UnhandleEvents attach and detach the same four handlers.
 */
namespace Jalvavel.Forms.Plm {
    using ElnoRa;
    using ElnoRa.Data.Alridex;
    using ElnoRa.Data.Alridex.LayoutGamme;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using NormeLin.Base;
    using NormeLin.Base.Site_Usergroup;
    using NormeLin.Plm;
    using NormeLin.Plm.Ws;
    using NormeLin.Plm.WsPath;
    using NormeLin.Plm.WsPathViewView;
    using Jalvavel.Forms.Data;
    using Jalvavel.Forms.Plm.Plan;
    using Jalvavel.Forms.Plm.Xls;
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    public sealed class FormWsPathManager : FormStandardManager<FormWsPath> {
        private WsPathViewTable wsPathTable;
        private WsPathViewRow wsPathRow;
        private WsPathViewTable wsPathTableEnter;
        private WorkflowMode workflowMode;
        private DataTable siteRight;

        public WsPathViewTable WsPathTableEnter {
            get { return wsPathTableEnter; }
            set { wsPathTableEnter = value; }
        }

        public DataTable SiteRight {
            get { return siteRight; }
            set { siteRight = value; }
        }

        public WorkflowMode WorkflowMode {
            get { return workflowMode; }
            set { workflowMode = value; }
        }

        /// <summary>
        /// Set by the constructor and used in every query, so all lookups are limited to this
        /// company.
        /// </summary>
        private int companyId = -1;

        public FormWsPathManager(int cpyId) {
            companyId = cpyId;
            // The first key picker lists the company's workstations, with a translated
            // start-process entry supplied to the query.
            base.Form.ecCle0.Requete = Ws_Factory.RequeteWsForCompanyWithStartWs(cpyId, Traduction.TradWord("@STARTPROCESS"));
            base.Form.tbName.MaxLength = WsPath_Table.WSP_NAM_LENGTH;
            base.Form.tbDescription.MaxLength = WsPath_Table.WSP_DES_LENGTH;
            base.Form.tbmLength.SP_Unite = Param.Unite;
            base.Form.tbmSpeed.SP_Unite = Param.Unite;
            base.Form.tbmLatencyPeriod.SP_Unite = Param.Unite;
            base.Form.tbmMinLength.SP_Unite = Param.Unite;
        }

        private void BtnDeleteFormula_Click(object sender, EventArgs e) {
            // Only clears the stored bytes, so the next formula click offers a template choice
            // again.
            wsPathRow.WSP_PRM = DBNull.Value;
        }

        private void BtnFormula_Click(object sender, EventArgs e) {
            try {
                Stream stream = null;
                // Stored bytes are reopened directly. With no stored bytes, the user picks a
                // template first, and cancelling that dialog leaves the row unchanged.
                if (wsPathRow.WSP_PRM != DBNull.Value && wsPathRow.WSP_PRM != null) {
                    stream = new System.IO.MemoryStream((byte[])wsPathRow.WSP_PRM);
                } else {
                    var obj = new SelectTemplateFormManager(companyId, Convert.ToInt32(wsPathRow.WSP_ID));
                    try {
                        obj.Load();
                        if (obj.ShowDialog() != DialogResult.OK) {
                            return;
                        }
                        stream = obj.SelectedStream;
                    } finally {
                        obj.Dispose();
                        obj = null;
                    }
                    this.form.Refresh();
                }
                // The row is overwritten only when the editor returns OK, so cancelling keeps the
                // previous spreadsheet.
                var xlsForm = new OpenXlsFileFormManager(stream, null);
                try {
                    xlsForm.Load();
                    if (xlsForm.ShowDialog() != DialogResult.OK) {
                        return;
                    }
                    using (var memoryStream = new System.IO.MemoryStream()) {
                        xlsForm.SaveIntoStream(memoryStream);
                        // ToArray copies only the written data, so the stored bytes hold
                        // exactly the spreadsheet.
                        wsPathRow.WSP_PRM = memoryStream.ToArray();
                    }
                } finally {
                    xlsForm.Dispose();
                }
            } catch (Exception ex) {
                // Any failure is shown to the user rather than thrown. Since WSP_PRM is assigned
                // only after saving, a failure before that point leaves it as it was.
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        private void EcCle1_Enter(object sender, EventArgs e) {
            // The second picker is requeried each time it gains focus, filtered by the current
            // first key, so it follows changes made in the first picker.
            base.Form.ecCle1.Requete = Ws_Factory.RequeteWsForCompanyAndtWs1Id(companyId, Convert.ToInt32(base.Form.ecCle0.ValeurCle));
        }

        private void CbSelectType_SelectedIndexChanged(object sender, EventArgs e) {
            // The parameter tab shows only while the type converts to 2.
            base.Form.tiParameter.Visible = wsPathRow.WSP_TYP.ToInt32(0) == 2;
        }

        protected override void Open(string Key1, string Key2) {
            base.Open(Key1, Key2);
            // With no table passed in, the row is loaded by company and both keys, and the first
            // result is taken. Otherwise it is looked up in the shared table.
            if (wsPathTableEnter == null) {
                wsPathTable = WsPathRowViewFactory.GetByCpyIdAndWsId(companyId, Convert.ToInt32(Key1), Convert.ToInt32(Key2));
                wsPathRow = wsPathTable[0];
            } else {
                wsPathTable = wsPathTableEnter;
                wsPathRow = wsPathTable.FindByWsId(Convert.ToInt32(Key1), Convert.ToInt32(Key2));
            }
            base.Form.bsConnectionTypeCollection.DataSource = wsPathTable.ConnectionTypeCollection;
            SP_Traduction.TradControl(base.Form.cbSelectType);
            // The value is compared through its string form, so only a value printing as "True"
            // enables the checkbox.
            base.Form.chbObligatoire.Enabled = wsPathRow.CanSetAsObl.ToString() == bool.TrueString;
            base.Form.bsWsPathViewRow.DataSource = wsPathRow;
            // Paired with RemoveFromDataBase in BeforeClose, so the table stays registered only
            // while the form is open.
            wsPathTable.AddToDataBase(SpDatabase);
        }

        protected override bool GetReadOnlyState(ref bool canDelete) {
            bool result = default(bool);
            if (base.GetReadOnlyState(ref canDelete)) {
                return true;
            }
            // Administrators and users with IsUserSelbeRel skip the rights lookup. siteRight then
            // stays null, and they fall through to the editable branch below.
            if (siteRight == null && !CurrentUser.IsAdministrator && !CurrentUser.IsUserSelbeRel) {
                siteRight = Site_Usergroup_Factory.GetRightForUser(companyId, CurrentUser.ID);
            }
            // Path mode always locks the form. A row without WS_PID locks it only for users who
            // went through the rights lookup.
            if (workflowMode == WorkflowMode.Path || (wsPathRow.WsPathRow.WS_PID == DBNull.Value && siteRight != null)) {
                canDelete = false;
                return true;
            }
            if (siteRight != null) {
                // The rights chain runs from workstation WS2_ID to its site and then to the site's
                // RIGHT. For example, RIGHT = 1 makes the form editable. RIGHT = 0, a missing site
                // or a missing rights row leaves it read-only and blocks deletion.
                DataRow dataRow = Ws_Factory.GetSiteForWorkstation().Rows.Find(wsPathRow.WS2_ID.ToInt32(-1));
                if (dataRow != null) {
                    var dataRow2 = siteRight.Rows.Find(dataRow["SITE_ID"].ToInt32(-1));
                    if (dataRow2 != null) {
                        result = (dataRow2["RIGHT"].ToInt32(0) == 1);
                    }
                }
                if (!result) {
                    canDelete = false;
                }
                return !result;
            }
            // Reached when siteRight is null, for example by administrators: they can edit but
            // cannot delete.
            canDelete = false;
            return false;
        }

        protected override void BeforeClose() {
            base.BeforeClose();
            wsPathTable.RemoveFromDataBase(SpDatabase);
        }

        protected override void HandleEvents() {
            base.HandleEvents();
            this.form.btnDeleteFormula.Click += BtnDeleteFormula_Click;
            this.form.cbSelectType.SelectedIndexChanged += CbSelectType_SelectedIndexChanged;
            this.form.ecCle1.Enter += EcCle1_Enter;
            this.form.btnFormula.Click += BtnFormula_Click;
        }

        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            this.form.btnDeleteFormula.Click -= BtnDeleteFormula_Click;
            this.form.btnFormula.Click -= BtnFormula_Click;
            this.form.ecCle1.Enter -= EcCle1_Enter;
            this.form.cbSelectType.SelectedIndexChanged -= CbSelectType_SelectedIndexChanged;
        }

        protected override void Cancel() {
            base.Cancel();
            if (wsPathTableEnter == null) {
                // Cancel rebinds the row because the base cancel may have replaced the table's
                // rows. A passed-in table is searched by the keys the pickers show now.
                wsPathRow = wsPathTable[0];
            } else {
                wsPathRow = wsPathTable.FindByWsId(Convert.ToInt32(base.Form.ecCle0.ValeurCle), Convert.ToInt32(base.Form.ecCle1.ValeurCle));
            }
            base.Form.bsWsPathViewRow.DataSource = wsPathRow;
        }
    }
}
