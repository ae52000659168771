/*
 * Shows an Excel workbook template read from a stream and lets the user fill it with data for one
 * chosen part or one chosen bar. The constructor loads the workbook and picks which selection
 * button to show, based on whether the template defines the operation-generator name. Each pick
 * opens a picker dialog and compares the returned ids with those from the last pick. When they
 * differ, a static GetXlData builds an info object from factory rows, and a filler, created on
 * first use over the view's document, writes it into the sheet. The stored ids are the shared
 * state between handlers: -1 means nothing is selected, and any failure clears the filler and
 * resets them.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.UI;
using ElnoRa.Data;
using NormeLin;
using NormeLin.Base.Customer;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Tooling;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using Jalvavel.Forms.Plm.ProjectManager.Xls;
using ZalneBex.Enums;
using Jalvavel.Processes.Plm.TimeCalculation.Bar.Xls;
using Jalvavel.Processes.Plm.TimeCalculation.Part.Xls;
using Jalvavel.Processes.Plm.TimeCalculation.Xls;
using System;
using System.IO;
using System.Windows.Forms;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Xls
{
    /// <summary>
    /// Builds on FormManager, which supplies the form field that every member here uses. Event
    /// wiring is done in HandleEvents and undone in UnhandleEvents.
    /// </summary>
    public class OpenXlsFileFormManager : FormManager<OpenXlsFileForm>
    {
        /// <summary>
        /// Backing field for ReadOnly. The view is only updated when the property is set, not when
        /// this field changes.
        /// </summary>
        bool readOnly;

        /// <summary>
        /// Ids of the last part filled into the sheet. -1 means nothing is filled. They are
        /// compared with each new pick to skip a refill, and they are passed back to the part
        /// picker when it opens.
        /// </summary>
        int comId = -1;
        int dwgId = -1;
        int assId = -1;
        int pceId = -1;

        /// <summary>
        /// Ids of the last bar filled. Only barId feeds GetXlData; mefId and nesId are used only
        /// for the change check and to open the bar picker.
        /// </summary>
        int mefId = -1;
        int nesId = -1;
        int barId = -1;

        /// <summary>
        /// Both fillers are created on the first successful pick and then reused for every later
        /// pick, so each keeps its IsFill state between picks.
        /// </summary>
        XlsPartFiller xlsPartFiller;
        XlsBarFiller xlsBarFiller;

        /// <summary>
        /// Tool row given to the constructor. Its TOL_ID, read with a default of -1, picks the
        /// part's tooling row in GetXlData.
        /// </summary>
        Tooling_Row T24 = null;

        /// <summary>
        /// Set once in the constructor after the workbook is read. Nothing else in the class reads
        /// it.
        /// </summary>
        bool hasOperationGenerator;

        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                // Writing the property also pushes the value to the document view, so the two stay
                // in step after any assignment through it.
                readOnly = value;
                this.form.xlsDocumentView1.ReadOnly = readOnly;
            }
        }

        /// <summary>
        /// The tool row is optional. The stream must hold a workbook the view can read, because the
        /// template's names are queried right after loading.
        /// </summary>
        public OpenXlsFileFormManager(Stream stream, Tooling_Row toolingRow = null)
        {
            this.T24 = toolingRow;
            // Part selection needs a tool. Without one, the part button is hidden, and the bar
            // handler returns without doing anything.
            this.form.btnSelectPart.Visible = this.T24 != null;

            this.form.btnClearSelectedPart.Enabled = false;

            // The workbook has to be loaded before HasName runs, and before any filler is built
            // over the view's XlsDocument.
            this.form.xlsDocumentView1.Read(stream);

            // A template that defines the operation-generator name is a bar template. In that case
            // only bar selection is offered, which overrides the tool-based visibility set above.
            hasOperationGenerator = this.form.xlsDocumentView1.HasName(Jalvavel.Processes.Plm.TimeCalculation.Xls.XlsTplRanges.XlsOperationGeneratorCallCode.GetDescription());
            this.form.btnSelectPart.Visible = !hasOperationGenerator;
            this.form.btnSelectBar.Visible = hasOperationGenerator;


        }

        //
        //Methods

        void OnBtnOkClick(object sender, EventArgs e)
        {

            // OK sets no result when a Clear throws, because this handler has no catch and the
            // DialogResult line comes after both calls.
            Log.WriteLogClickButton(this.form.btnOk);

            // The filled values are cleared before closing with OK.
            if (xlsPartFiller != null)
                xlsPartFiller.Clear();

            if (xlsBarFiller != null)
                xlsBarFiller.Clear();

            this.form.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Same clearing as OK, but inside a try. If a Clear throws, the error is shown and
        /// DialogResult is never set, so the Cancel result is not applied.
        /// </summary>
        void OnBtnCancelClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.form.btnCancel);
            try
            {
                if (xlsPartFiller != null)
                    xlsPartFiller.Clear();

                if (xlsBarFiller != null)
                    xlsBarFiller.Clear();

                this.form.DialogResult = DialogResult.Cancel;


            }
            catch(Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Flow: check the tool, open the picker, reject negative ids, skip a repeat pick, build
        /// the data, fill the sheet, then store the ids. For example, picking ids 1,2,3,4 from the
        /// start state (-1 everywhere) fills the sheet. Picking 1,2,3,4 again does nothing. Picking
        /// 1,2,3,5 refills.
        /// </summary>
        void OnBtnSelectPartClick(object sender, EventArgs e)
        {

            Log.WriteLogClickButton(this.form.btnSelectPart);

            try
            {
                // Reaching this handler without a tool reports an error to the user instead of
                // opening the picker.
                if (T24 == null) throw new InvalidOperationException("Tool is not selected!");

                // The picker starts from the tool's id and the currently stored ids. Those ids are
                // -1 when nothing is filled.
                using (FormSelectPartManager dlg = new FormSelectPartManager(T24.TOL_ID.ToInt32(-1), this.comId, this.dwgId, assId, pceId))
                {
                    dlg.Load();

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // A negative id means nothing was picked, which raises an error instead of
                        // filling the sheet. Picking the same part again leaves the sheet
                        // unchanged.
                        if (dlg.ComId >= 0 && dlg.DwgId >= 0 && dlg.AssId >= 0 && dlg.PceId >= 0)
                        {
                            if (this.comId != dlg.ComId || this.dwgId != dlg.DwgId || this.assId != dlg.AssId || pceId != dlg.PceId)
                            {
                                // The filler is bound to the document the view loaded in the
                                // constructor.
                                if (xlsPartFiller == null)
                                    xlsPartFiller = new XlsPartFiller(this.form.xlsDocumentView1.XlsDocument);

                                XlsInfo info;

                                try
                                {
                                    this.form.Cursor = Cursors.WaitCursor;
                                    // The tool id is read again with the same -1 default as for
                                    // the picker. GetXlData returns null when the part is not in
                                    // the chosen assembly, or when the assembly row is missing.
                                    info = GetXlData(dlg.AssId, dlg.PceId,T24.TOL_ID.ToInt32(-1));
                                    if (info == null) throw new InvalidOperationException("Selection part error!");


                                    // A filler that has not yet been filled is cleared first, so
                                    // the template's target cells start empty before the first
                                    // fill.
                                    if (!xlsPartFiller.IsFill)
                                        xlsPartFiller.Clear();

                                    // Fill runs only after info is confirmed non-null, so a failed
                                    // lookup never writes to the sheet.
                                    xlsPartFiller.Fill(info);
                                }
                                finally
                                {
                                    // The cursor is restored in finally, so it resets even when
                                    // the lookup or the fill throws and control moves on to the
                                    // outer catch.
                                    this.form.Cursor = Cursors.Arrow;
                                }


                                this.form.btnClearSelectedPart.Enabled = true;

                                // The ids are stored only after a successful fill. A failure
                                // resets them, so the next pick always refills the sheet.
                                comId = dlg.ComId;
                                dwgId = dlg.DwgId;
                                assId = dlg.AssId;
                                pceId = dlg.PceId;

                                // Refresh redraws the form after the sheet changed.
                                this.form.Refresh();
                            }
                        }
                        else
                            throw new InvalidOperationException("Part is not selected!");

                    }
                }
            }
            catch (Exception ex)
            {

                // On any failure the partial fill is cleared, so the sheet never keeps
                // half-written part data.
                if (xlsPartFiller != null)
                    xlsPartFiller.Clear();

                // Resetting to -1 ensures the change check treats any later pick as new, including
                // the same part again.
                comId = -1;
                dwgId = -1;
                assId = -1;
                pceId = -1;

                this.form.Refresh();
                ElnoRa.MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// Works like the part handler, but uses the bar picker, the bar filler and the
        /// one-argument GetXlData, and it needs no tool id.
        /// </summary>
        void OnBtnSelectBarClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.form.btnSelectBar);

            // This check comes before the try, so a missing tool makes the click do nothing and
            // shows no message.
            if (T24 == null) return;

            try
            {
                // The bar picker opens on the last stored mef, nest and bar ids, which are -1 when
                // nothing is filled.
                using (FormSelectBarManager fsbm = new FormSelectBarManager(mefId, nesId, barId))
                {
                    fsbm.Load();

                    if (fsbm.ShowDialog() == DialogResult.OK)
                    {
                        // For bars, zero also counts as "not selected", unlike parts, where zero
                        // is accepted.
                        if (fsbm.MefId > 0 && fsbm.NesId > 0 && fsbm.BarId > 0)
                        {
                            // Any one of the three ids differing causes a refill. For example,
                            // stored 7,8,9 and picked 7,8,10 refills.
                            if (mefId != fsbm.MefId || nesId != fsbm.NesId || barId != fsbm.BarId)
                            {
                                if (xlsBarFiller == null)
                                    xlsBarFiller = new XlsBarFiller(this.form.xlsDocumentView1.XlsDocument);

                                XlsBarTimeCalcInfo info;

                                try
                                {
                                    this.form.Cursor = Cursors.WaitCursor;
                                    // Only the bar id is passed. A bar with no info rows returns
                                    // null, which raises the error below and resets the ids in the
                                    // catch.
                                    info = GetXlData(fsbm.BarId);
                                    if (info == null) throw new InvalidOperationException("Selection part error!");


                                    if (!xlsBarFiller.IsFill)
                                        xlsBarFiller.Clear();

                                    xlsBarFiller.Fill(info);
                                }
                                finally
                                {
                                    this.form.Cursor = Cursors.Arrow;
                                }


                                this.form.btnClearSelectedBar.Enabled = true;

                                // The ids are stored only after Fill has returned without error.
                                mefId = fsbm.MefId;
                                nesId = fsbm.NesId;
                                barId = fsbm.BarId;

                                this.form.Refresh();
                            }
                        }
                        else
                            throw new InvalidOperationException("Bar is not selected!");

                    }
                }
            }
            catch (Exception ex)
            {

                // Clears whatever the bar filler had written, so a failed pick leaves no partial
                // bar data. The filler instance is kept for later picks.
                if (xlsBarFiller != null)
                    xlsBarFiller.Clear();

                mefId = -1;
                nesId = -1;
                barId = -1;

                this.form.Refresh();
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Does nothing when no part was ever filled, or when the filler reports it is not filled.
        /// In that case the button state and the ids stay as they are.
        /// </summary>
        void OnBtnClearSelectedPartClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.form.btnClearSelectedPart);

            try
            {
                if (xlsPartFiller != null)
                {


                    // When IsFill is true, the clear, the button disable and the id reset run
                    // together, so the button is off exactly when the ids are -1.
                    if (xlsPartFiller.IsFill)
                    {

                        xlsPartFiller.Clear();

                        this.form.btnClearSelectedPart.Enabled = false;

                        comId = -1;
                        dwgId = -1;
                        assId = -1;
                        pceId = -1;

                        this.form.Refresh();
                    }

                }

            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// Mirrors the part clear, with the same IsFill guard. Exceptions from the filler are shown
        /// rather than raised.
        /// </summary>
        void OnBtnClearSelectedBarClick(object sender, EventArgs e)
        {

            Log.WriteLogClickButton(this.form.btnClearSelectedBar);
            try
            {
                if (xlsBarFiller != null)
                {
                    if (xlsBarFiller.IsFill)
                    {

                        xlsBarFiller.Clear();

                        this.form.btnClearSelectedBar.Enabled = false;

                        // Only barId is reset here. mefId and nesId keep their values, but
                        // re-picking the same bar still refills because barId no longer matches.
                        barId = -1;

                        this.form.Refresh();
                    }

                }

            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }


        /// <summary>
        /// The prompt is skipped when the result is OK, so closing after OK never asks. Closes for
        /// other reasons, such as a system shutdown, never ask either.
        /// </summary>
        void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing with a Cancel result asks whether to save. Yes routes through OK, No through
            // Cancel, and any other answer keeps the form open.
            if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None)
                if (this.form.DialogResult == DialogResult.Cancel)
                {
                    var dr = ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord(
                    "HoleuChamferOutside::Do You want to save executed change not ?"), "", SP_Message_Image.Question, MessageBoxButtons.YesNoCancel);

                    // Any answer other than Yes or No, such as Cancel or closing the message box,
                    // falls to the default case and blocks the close.
                    switch (dr)
                    {
                        case DialogResult.Yes:

                            this.form.btnOk.RaiseClick();
                            break;

                        default:
                            e.Cancel = true;
                            break;

                        case DialogResult.No:

                            this.form.btnCancel.RaiseClick();
                            break;
                    }
                }

        }

        /// <summary>
        /// KeyData carries the modifier keys, so Escape combined with Shift or Ctrl does not match
        /// and is ignored.
        /// </summary>
        void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Escape acts only while Cancel is enabled, so it cannot bypass a disabled cancel.
            if (e.KeyData == Keys.Escape && this.form.btnCancel.Enabled)
                {
                    this.form.btnCancel.RaiseClick();
                }


        }




        /// <summary>
        /// This writes the workbook as currently shown, including any filled values still present.
        /// </summary>
        public void SaveIntoStream(Stream stream)
        {
            // The view writes its current document to the stream. After an OK close the fillers
            // have already run Clear, so what gets saved then depends on what Clear removed.
            this.form.xlsDocumentView1.Save(stream);

        }

        //
        //Events

        protected override void HandleEvents()
        {
            // Each handler added here has a matching removal in UnhandleEvents, eight in all, so
            // no form event keeps a reference to this manager afterward.
            base.HandleEvents();

            this.form.btnClearSelectedPart.Click += OnBtnClearSelectedPartClick;

            this.form.FormClosing += OnFormClosing;

            this.form.btnCancel.Click += OnBtnCancelClick;


            this.form.btnClearSelectedBar.Click += OnBtnClearSelectedBarClick;

            this.form.btnSelectBar.Click += OnBtnSelectBarClick;

            this.form.KeyDown += OnKeyDown;
            this.form.btnOk.Click += OnBtnOkClick;

            this.form.btnSelectPart.Click += this.OnBtnSelectPartClick;

        }
        protected override void UnhandleEvents()
        {
            // The base is unhooked first here, while HandleEvents hooks the base first. The order
            // of removals does not affect the result.
            base.UnhandleEvents();

            this.form.btnSelectBar.Click -= this.OnBtnSelectBarClick;

            this.form.btnSelectPart.Click -= this.OnBtnSelectPartClick;

            this.form.FormClosing -= OnFormClosing;

            this.form.btnCancel.Click -= OnBtnCancelClick;

            this.form.btnClearSelectedPart.Click -= OnBtnClearSelectedPartClick;

            this.form.btnClearSelectedBar.Click -= OnBtnClearSelectedBarClick;

            this.form.KeyDown -= OnKeyDown;



            this.form.btnOk.Click -= OnBtnOkClick;



        }
        /// <summary>
        /// Translates the form title in place, using its current text as the key.
        /// </summary>
        protected override void Trad()
        {
            base.Trad();

            this.form.Text = Traduction.TradWord(this.form.Text);
        }


        /// <summary>
        /// Only the part filler is disposed here; the bar filler is left as it is.
        /// </summary>
        public override void Dispose()
        {
            // Setting the field to null after Dispose keeps a second call to Dispose from
            // disposing the filler again.
            if (xlsPartFiller != null)
            {
                xlsPartFiller.Dispose();
                xlsPartFiller = null;
            }

            // The base is disposed last, after the filler, which was built over the view's
            // document.
            base.Dispose();
        }

        //
        //Private Methods

        static XlsBarTimeCalcInfo GetXlData(int barId)
        {
            // Stays null when the bar has no info rows, and the caller treats null as a failed
            // selection.
            XlsBarTimeCalcInfo info = null;


            // Only the first returned row is read, so any extra rows for the same bar are ignored.
            var dtBarInfos = NestBar_Factory.GetBarInfosByBarId(barId);

            if (dtBarInfos != null && dtBarInfos.Rows.Count > 0)
            {
                var row = dtBarInfos.Rows[0];

                info = new XlsBarTimeCalcInfo();

                // Each text column is trimmed. Project, customer, material and profile-group names
                // come joined onto the bar's own row.
                info.Name = row["NES_NAM"].ToTrim();
                info.MaterialName = row["MAT_NAM"].ToTrim();

                info.ProjectName = row["COM_NAM"].ToTrim();
                info.CustomerProjectName = row["cli_nam"].ToTrim();


                info.ProfileGroupName = row["GRP_NAM"].ToTrim();


                // Bar weight is the real length times the per-unit weight divided by 1000. For
                // example, 6000 × 12.5 / 1000 gives 75. A missing value in either column counts as
                // 0, so the weight becomes 0 rather than failing.
                info.Weight = row["MEF_LEN_REEL"].ToDouble(0) * row["MEF_IKG"].ToDouble(0) / 1000;



                // Length comes from the same real-length column that the weight above uses, so the
                // two always agree.
                info.Length = row["MEF_LEN_REEL"].ToDouble(0);
                info.Width = row["MEF_WID"].ToDouble(0);



                // A missing CAD profile id turns into 0 before the lookup, and the first matching
                // profile row is what goes into SetProfileInfo.
                var profile = Profile_Factory.GetById(row["PRF_ID_CAD"].ToInt32(0), null).GetFirst();
                info.SetProfileInfo(profile);

            }


            return info;
        }
        /// <summary>
        /// This builds the part and assembly data for one part of an assembly. It returns null when
        /// the part id is not in that assembly, or when the assembly row is missing. The part's
        /// manager is always released in the finally block, even when a lookup throws.
        /// </summary>
        static XlsInfo GetXlData( int Asid ,int Pceid,int tolId)
        {
            // Loads every part of the assembly once. The selected part and, later, each linked
            // part are then found in this table by key.
            var partTable = Part_Factory.GetByAssId(Asid);
            // Returns null when Pceid is not a part of Asid. In that case nothing else is loaded
            // and the method returns null.
            var partRow =  partTable.FindPrimaryKey(Pceid);

            if(partRow != null)
            {
                try
                {
                    // The first part of the CAM project supplies the break angles used below.
                    var part = partRow.GetManager(false).GetCam3D().ProjectStructure.Parts.GetFirst();

                    // The assembly's link rows supply the quantity of each part in it. They are
                    // read for the selected part and iterated for the totals.
                    var keyAssTable = KeyAss_Factory.GetByAssId(Asid, false);

                    // If the assembly id has no row, the block below is skipped, and the method
                    // returns null after the finally releases the part's manager.
                    var assTable = Assembly_Factory.GetById(Asid, false);
                    var assRow = assTable.GetFirst();

                    if (assRow != null)
                    {
                        Part_Row partRowMaster = null;
                        Profile_Row profileRowMaster = null;

                        // All profiles are loaded once and looked up by key for the selected part,
                        // for every linked part and for the master part.
                        var profileTable = Profile_Factory.GetAll(null);

                        // The link row for this assembly and part gives the quantity shown for the
                        // selected part.
                        var keyAssPartRow = keyAssTable.FindPrimaryKey(assRow.ASS_ID, partRow.PCE_ID);
                        // Reads the selected part's row for the tool chosen in the form. It stays
                        // null when that part has no row for that tool.
                        var partToolRow = PartTool_Factory.GetByPceIdAndTolId(partRow.PCE_ID.ToInt32(0), tolId).GetFirst();
                        var projectRow = Project_Factory.GetById(partRow.COM_ID.ToInt32(0), null, false, false).GetFirst();
                        var materialRow = Material_Factory.GetById(partRow.MAT_ID.ToInt32(0), null).GetFirst();
                        var profileRow = profileTable.FindPrimaryKey(partRow.PRF_ID.ToInt32(0));

                        XlsInfo info = new XlsInfo();

                        // The customer name is looked up only when the project has a customer id.
                        // Otherwise it is set to null, unlike the group name, which falls back to
                        // an empty string.
                        if (!projectRow.CLI_ID.IsNullOrDbNull())
                        {
                            var customerRow = Customer_Factory.GetById(projectRow.CLI_ID.ToInt32(0)).GetFirst();
                            info.PartInfo.CustomerProjectName = customerRow.CLI_NAM.ToString().Trim();
                        }
                        else
                        {
                            info.PartInfo.CustomerProjectName = null;
                        }

                        info.PartInfo.Length = partRow.PCE_LEN.ToDouble(0);
                        info.PartInfo.Name = partRow.PCE_NAM.ToString().Trim();
                        info.PartInfo.MaterialName = materialRow.MAT_NAM.ToString().Trim();
                        info.SetProfileInfo(profileRow);
                        info.PartInfo.Area = partRow.PCE_SUR.ToDouble(0);
                        info.PartInfo.Width = partRow.PCE_WDT.ToDouble(0);
                        info.PartInfo.Weight = partRow.PCE_PDS.ToDouble(0);

                        // A part with no fabrication group id gets an empty group name rather than
                        // a lookup.
                        if (!partRow.GRP_ID.IsNullOrDbNull())
                        {
                            var grpFabRow = GrpFab_Factory.GetById(partRow.GRP_ID.ToInt32(0)).GetFirst();
                            info.PartInfo.ProfileGroupName = grpFabRow.GRP_NAM.ToString().Trim();
                        }
                        else
                        {
                            info.PartInfo.ProfileGroupName = string.Empty;
                        }

                        info.PartInfo.ProjectName = projectRow.COM_NAM.ToString().Trim();
                        // This quantity is the selected part's own count within the assembly,
                        // which is separate from the assembly total q1.
                        info.PartInfo.Quantity = keyAssPartRow.KEYR_QTY.ToInt32(0);

                        if (partToolRow != null)
                        {
                            // Tooling quantities are stored as doubles and truncated toward zero.
                            // For example, 2.9 becomes 2. If the part has no row for this tool,
                            // the counts stay at their defaults.
                            info.PartInfo.ToolingQuantity = (int)partToolRow.PTO_QTY.ToDouble(0);
                            info.PartInfo.ToolingQuantity1 = (int)partToolRow.PTO_QT1.ToDouble(0);
                            info.PartInfo.ToolingQuantity2 = (int)partToolRow.PTO_QT2.ToDouble(0);
                            info.PartInfo.ToolingQuantity3 = (int)partToolRow.PTO_QT3.ToDouble(0);
                            info.PartInfo.ToolingQuantity4 = (int)partToolRow.PTO_QT4.ToDouble(0);
                        }

                        // All four angles start at 0, so a part with no breaks, or with only
                        // non-positive angles, reports 0 on both sides.
                        double backWebAngle = 0;
                        double frontWebAngle = 0;
                        double backFlangeAngle = 0;
                        double frontFlangeAngle = 0;

                        // For example, back breaks with web angles 30 and then 45 give
                        // backWebAngle 45. A front break with web angle 0 and flange angle 20
                        // gives frontFlangeAngle 20.
                        if (part.GetToolings().Breaks != null)
                        {
                            // Only the last break seen on each side is kept, since later breaks
                            // overwrite earlier ones. A break with a positive web angle never sets
                            // a flange angle. Angles of 0 or below leave the defaults at 0.
                            foreach (var partBreak in part.GetToolings().Breaks)
                            {
                                if (partBreak.WebAngle > 0)
                                {
                                    if (partBreak.Side == PartBreakSide.Back)
                                        backWebAngle = partBreak.WebAngle;
                                    else
                                        frontWebAngle = partBreak.WebAngle;
                                }
                                else if (partBreak.FlangeAngle > 0)
                                {
                                    if (partBreak.Side == PartBreakSide.Back)
                                        backFlangeAngle = partBreak.FlangeAngle;
                                    else
                                        frontFlangeAngle = partBreak.FlangeAngle;
                                }
                            }
                        }

                        // Each side's web and flange angles are written even when no break set
                        // them, so both break entries always hold a value.
                        info.PartInfo.FrontBreak.WebAngle = frontWebAngle;
                        info.PartInfo.FrontBreak.FlangeAngle = frontFlangeAngle;
                        info.PartInfo.BackBreak.WebAngle = backWebAngle;
                        info.PartInfo.BackBreak.FlangeAngle = backFlangeAngle;

                        // pds1 and pds are weight sums, area is a surface sum, and q1 and
                        // itemQuantity are counts, all built in one pass over the link rows.
                        double pds1 = 0;
                        double pds = 0;
                        double area = 0;
                        int q1 = 0;
                        int itemQuantity = 0;

                        // Walks every part linked to the assembly, including the selected part,
                        // since the totals describe the whole assembly.
                        foreach (KeyAss_Row keyAssRow in keyAssTable)
                        {
                            // A link row whose part is not in the assembly's part table is skipped
                            // and adds nothing to any total.
                            var part1Row = partTable.FindPrimaryKey(keyAssRow.PCE_ID);

                            if (part1Row != null)
                            {
                                if (!part1Row.PRF_ID.IsNullOrDbNull())
                                {
                                    // The profile is read from the shared table loaded above, and
                                    // its name is taken for every non-master linked part.
                                    var pRow = profileTable.FindPrimaryKey(part1Row.PRF_ID.ToInt32(0));

                                    // The part whose id equals the assembly's ASS_PRI is treated
                                    // as the master part. It is kept apart and is not listed in
                                    // PartInfoList or counted in WeightNet. It is still included
                                    // in the totals below.
                                    if (assRow.ASS_PRI.ToInt32(-1) == part1Row.PCE_ID.ToInt32(0))
                                    {
                                        partRowMaster = part1Row;
                                        profileRowMaster = pRow;
                                    }
                                    else
                                    {
                                        // One entry is added per non-master link row. Its weight
                                        // is the unit part weight, not multiplied by the quantity.
                                        XlsPartAssemblyInfo pi = new XlsPartAssemblyInfo();
                                        pi.ProfileName = pRow.PRF_NAM.ToString().Trim();
                                        pi.Quantity = keyAssRow.KEYR_QTY.ToInt32(0);
                                        pi.Weight = part1Row.PCE_PDS.ToDouble(0);

                                        info.AssemblyInfo.PartInfoList.Add(pi);
                                        pds1 = pds1 + part1Row.PCE_PDS.ToDouble(0);
                                    }

                                    // The quantity, weight and area totals cover every linked part
                                    // that has a profile, master included. Parts with no PRF_ID
                                    // are skipped entirely. KEYR_QTY is summed, but weight and
                                    // area are added once per part row and are not multiplied by
                                    // quantity.
                                    q1 += keyAssRow.KEYR_QTY.ToInt32(0);
                                    pds += part1Row.PCE_PDS.ToDouble(0);
                                    area += part1Row.PCE_SUR.ToDouble(0);
                                    // This counts distinct part rows, whereas q1 sums their
                                    // quantities. For example, two parts with quantities 3 and 4
                                    // give itemQuantity 2 and q1 7.
                                    itemQuantity++;
                                }
                            }
                        }

                        // Example with master A at 50, B at 10 and C at 20: Weight is 80,
                        // WeightNet is 30, and PartInfoList holds B and C.
                        info.AssemblyInfo.Area = area;
                        info.AssemblyInfo.Weight = pds;
                        info.AssemblyInfo.WeightNet = pds1;



                        info.AssemblyInfo.PartQuantity = q1;
                        info.AssemblyInfo.PartDescriptionQuantity = itemQuantity;

                        // The assembly name is stored without trimming, unlike the part and
                        // project names above.
                        info.AssemblyInfo.Name = assRow.ASS_NAM.ToString();

                        // partRowMaster is set only when the loop found a profiled part whose id
                        // equals ASS_PRI. An assembly with no such part skips the master block and
                        // gets HaveMasterPart false.
                        if (partRowMaster != null)
                        {
                            info.AssemblyInfo.HaveMasterPart = true;

                            info.AssemblyInfo.MasterPartName = partRowMaster.PCE_NAM.ToString();
                            info.AssemblyInfo.MasterPartName = partRowMaster.PCE_NAM.ToString();


                            // Scribing values are read from the selected tool's row when that tool
                            // is the one mapped to code 13. Otherwise they come from the part's
                            // own row for that mapped tool, if one exists.
                            {
                                // Finds the current company's tool mapped to code 13. When there
                                // is none, the scribing values stay at their defaults.
                                var drillingOrWorkOperationRow = Tooling_Factory.GetToolingForCorrespondanceForCompanyCourante(13).GetFirst();
                                if (drillingOrWorkOperationRow != null)
                                {
                                    // This test compares the form's tool with the mapped tool,
                                    // reusing partToolRow, which belongs to the selected part.
                                    if (partToolRow != null && partToolRow.TOL_ID.ToInt32(0) == drillingOrWorkOperationRow.TOL_ID.ToInt32(0))
                                    {
                                        info.AssemblyInfo.MasterPartScribing = partToolRow.PTO_QT1.ToDouble(0);
                                        info.AssemblyInfo.MasterPartScribingProbing = partToolRow.PTO_QT2.ToDouble(0);
                                    }
                                    else
                                    {
                                        // This second lookup also uses the selected part's id with
                                        // the mapped tool's id, not the master part's id.
                                        var toolOperationRow = PartTool_Factory.GetByPceIdAndTolId(partRow.PCE_ID.ToInt32(0), drillingOrWorkOperationRow.TOL_ID.ToInt32(0)).GetFirst();
                                        if (toolOperationRow != null)
                                        {
                                            info.AssemblyInfo.MasterPartScribing = toolOperationRow.PTO_QT1.ToDouble(0);
                                            info.AssemblyInfo.MasterPartScribingProbing = toolOperationRow.PTO_QT2.ToDouble(0);
                                        }
                                    }
                                }
                            }

                            // The master profile row comes from the same lookup as in the loop.
                            // Each numeric field that is missing becomes 0, and the two text
                            // fields are trimmed.
                            info.AssemblyInfo.MasterPartProfile.Name = profileRowMaster.PRF_NAM.ToString().Trim();
                            info.AssemblyInfo.MasterPartProfile.SRF = profileRowMaster.PRF_SRF.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.EX = profileRowMaster.PRF_EX.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.SEC = profileRowMaster.PRF_SEC.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.PDS = profileRowMaster.PRF_PDS.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.C1 = profileRowMaster.PRF_C1.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.E = profileRowMaster.PRF_E.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.B = profileRowMaster.PRF_B.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.R2 = profileRowMaster.PRF_R2.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.C = profileRowMaster.PRF_C.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.R1 = profileRowMaster.PRF_R1.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.B1 = profileRowMaster.PRF_B1.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.A = profileRowMaster.PRF_A.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.H = profileRowMaster.PRF_H.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.Category = profileRowMaster.PRF_CAT.ToString().Trim();
                            info.AssemblyInfo.MasterPartProfile.TR = profileRowMaster.PRF_TR.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.R = profileRowMaster.PRF_R.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.A1 = profileRowMaster.PRF_A1.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.PRC1 = profileRowMaster.PRF_PRC1.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.PRC = profileRowMaster.PRF_PRC.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.EY = profileRowMaster.PRF_EY.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.H1 = profileRowMaster.PRF_H1.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.E1 = profileRowMaster.PRF_E1.ToDouble(0);
                            info.AssemblyInfo.MasterPartProfile.TR1 = profileRowMaster.PRF_TR1.ToDouble(0);


                        }
                        else
                        {
                            // Consumers can check HaveMasterPart to tell whether the master name,
                            // profile and scribing fields were set.
                            info.AssemblyInfo.HaveMasterPart = false;
                        }
                        // Returning here still runs the finally, so the part's manager is released
                        // before the caller gets the info.
                        return info;

                    }
                }
                finally
                {
                    // Runs for every path once partRow was found: normal return, missing assembly,
                    // or an exception from any lookup.
                    partRow.DisposeManager();
                }
            }

            // Reached when the part is not in the assembly, or when the assembly row is missing.
            // The caller then raises its selection error.
            return null;
        }
    }
}
