/*
 * Builds handling rows for the steps of the pieces the user picks in a modal handling form, and
 * carries the options, naming and serialization members of the link contract. On OK, Run loads the
 * workstations, a parameter getter, the toolings and a shotblasting machine id, then runs a path
 * transform that may swap piece ids. It then walks each piece's child steps and builds
 * Handling_Row entries that carry a running CNW value. It deletes the old handling rows of those
 * steps, saves the new ones and calls a stored procedure keyed by the run's GUID. GetHandlingCnw
 * reads setToolingShotBlasting, which the step loop sets just before calling it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

using ValvoNia.Base.WorkstationType;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;


using NormeLin;

using NormeLin.Plm;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Handling;
using NormeLin.Plm.WsPaintingCnw;
using NormeLin.Plm.WsTreatmentCnw;

using NormeLin.Base;
using NormeLin.Base.Tooling;

using Jalvavel.Forms;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Metro;

using Jalvavel.Processes;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.WA.Handling.Export
{
    /// <summary>
    /// Host-facing export: Run does the work, and the options members keep one ExportOptions
    /// instance that is never left null.
    /// </summary>
    public class Export : ILinkPostPro, ILinkObject, SOLVEVANReadOnly
    {
        /// <summary>
        /// Set from the context argument on each Run; the cast throws when that argument is not an
        /// IWAContext.
        /// </summary>
        private IWAContext Context;
        private ExportOptions ExportOptions;
        private bool isReadOnly;
        private string folder;
        /// <summary>
        /// Stays -1 while no machine is found; the Xtructure tooling check in Run only runs when
        /// this is 0 or more.
        /// </summary>
        private int machId = -1;

        /// <summary>
        /// Cleared at the start of every step and set only for an Xtructure step whose piece has a
        /// processing tooling on machId; GetHandlingCnw reads it to choose its first contribution.
        /// </summary>
        private bool setToolingShotBlasting;

        /// <summary>
        /// These tables are loaded during Run and shared by the loop and its helpers, so they only
        /// hold meaningful data after the OK path has started.
        /// </summary>
        DataTable dtBarDetail;
        DataTable dtChildPcs;
        DataTable dtBundleByParentPcsId;
        NormeLin.Plm.Ws.Ws_Table workstationAll;
        NormeLin.Base.Tooling.Tooling_Table tableToolings;
        NormeLin.Plm.Production.Processing_Tooling_Table processingToolingTable;
        NormeLin.Plm.Handling.Handling_Table handlingTable;
        NormeLin.Plm.Handling.Handling_Row handlingRow;
        NormeLin.Plm.WSPARAM.WsParamGetter wsParameterGetter;


        /// <summary>
        /// Always true, so the host may open ShowDialogOptions for this export.
        /// </summary>
        public bool HasOptions
        {
            get { return true; }
        }
        public string Name
        {
            get { return "Générer les chargements"; }
        }

        /// <summary>
        /// Starts with default options so GetOptions and SerializeOptions never see null before
        /// options are set.
        /// </summary>
        public Export()
        {
            this.ExportOptions = new ExportOptions();
        }

        /// <summary>
        /// Adds up to three CNW contributions for one step. The first applies when the current
        /// workstation is Xtructure with the tooling flag set, or Shotblasting followed by
        /// Xtructure; the second applies for a Robot; the third comes from the next workstation, or
        /// from the current one when there is no next. Example: current Shotblasting, next
        /// Xtructure with parameter 5, trtId -1 gives 5, and the third part is skipped because the
        /// next is Xtructure. Any exception returns 0 and drops whatever had already been added.
        /// </summary>
        private int GetHandlingCnw(int pcsId,Ws_Row rowWs, Ws_Row rowNextWs, int trtId, int pntId, int pntR90)
        {
            int returnValue = 0;
            try
            {

                int wsCnwWsId = 0;
                if (rowWs.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.Xtructure)
                {
                    if (setToolingShotBlasting)
                    {
                        wsCnwWsId = 1;
                    }
                }
                if (rowNextWs != null)
                {
                    if (rowWs.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.Shotblasting && rowNextWs.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.Xtructure)
                    {
                        wsCnwWsId = 2;
                    }
                }
                // Mode 1 reads the parameter of the current workstation and mode 2 reads the next
                // one; the two modes exclude each other because the current type cannot be both
                // Xtructure and Shotblasting.
                if (wsCnwWsId > 0) {
                    int valuesCnwWs = wsParameterGetter.GetHandlingCnwValue(wsCnwWsId ==1? rowWs.WS_ID.ToInt32():rowNextWs.WS_ID.ToInt32());
                    // A treatment id other than -1 lets the first treatment row's non-null
                    // TRT_CNW_VALUE replace the workstation parameter instead of adding to it.
                    if (trtId != -1)
                    {
                        WsTreatmentCnw_Table linkedTreatment =  WsTreatmentCnw_Factory.GetByTrtId(trtId);
                        if (linkedTreatment != null && linkedTreatment.Count > 0)
                        {
                            WsTreatmentCnw_Row rowTreatmentCnw = linkedTreatment.GetFirst();
                            if (rowTreatmentCnw["TRT_CNW_VALUE"] != DBNull.Value)
                            {
                                valuesCnwWs = rowTreatmentCnw["TRT_CNW_VALUE"].ToInt32();
                            }
                        }
                    }
                    returnValue += valuesCnwWs;
                }
                
                // A Robot adds its own parameter, or the first painting row's non-null
                // PNT_CNW_VALUE in its place. Example: parameter 3 with painting value 7 adds 7.
                if (rowWs.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.Robot)
                {
                    int valuesCnw = wsParameterGetter.GetHandlingCnwValue(rowWs.WS_ID.ToInt32());
                    if (pntId!=-1) {
                        WsPaintingCnw_Table linkedPainting =  WsPaintingCnw_Factory.GetByPntId(pntId);
                        if (linkedPainting != null && linkedPainting.Count > 0)
                        {
                            WsPaintingCnw_Row rowPaintingCnw = linkedPainting.GetFirst();
                            if (rowPaintingCnw["PNT_CNW_VALUE"] != DBNull.Value)
                            {
                                valuesCnw = rowPaintingCnw["PNT_CNW_VALUE"].ToInt32();
                            }
                        }
                    }
                    returnValue += valuesCnw;
                }
                if (rowNextWs != null)
                {
                    // A next workstation that is Xtructure or Robot adds nothing here, since those
                    // types are counted when they are themselves the current step.
                    if (rowNextWs.WS_TYP.ToInt32() != (int)ValvoNia.Base.WorkstationType.WsType.Xtructure && rowNextWs.WS_TYP.ToInt32() != (int)ValvoNia.Base.WorkstationType.WsType.Robot)
                    {
                        // The R90 value is used only when the next is a VisionSystem, the step has
                        // PNT_R90 equal to 1 and that value is above 0; otherwise the plain
                        // handling value is used. Example: Robot 7 plus a VisionSystem next with
                        // R90 4 gives 11.
                        if (rowNextWs.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.VisionSystem && pntR90 == 1 && wsParameterGetter.GetHandlingCnwR90Value(rowNextWs[Ws_Table.WS_ID].ToInt32()) > 0)
                        {
                            returnValue += wsParameterGetter.GetHandlingCnwR90Value(rowNextWs[Ws_Table.WS_ID].ToInt32());
                        }
                        else
                        {
                            returnValue += wsParameterGetter.GetHandlingCnwValue(rowNextWs[Ws_Table.WS_ID].ToInt32());
                        }
                    }
                }
                else if (rowWs.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.VisionSystem || rowWs.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.Saw ||
                    rowWs.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.Cutting || rowWs.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.Shotblasting)
                {
                    returnValue += wsParameterGetter.GetHandlingCnwValue(rowWs[Ws_Table.WS_ID].ToInt32());
                }
            }
            catch {
                return 0;
            }
            return returnValue;
        }

        /// <summary>
        /// Returns 0 for a Virure task; for any other task it returns 95 when the flag is true and
        /// 96 when it is false. Run passes true when the step's PROCESS_ORIG equals the Loading
        /// task.
        /// </summary>
        private int ComputeHand(bool valueLoadRotaiton,int taskId )
        {
            int returnValue = 0;
            try {
                if (taskId != (int)ValvoNia.Base.Ws.ProdWsTask.Virure)
                {
                    if (valueLoadRotaiton)
                    {
                        returnValue = 95;
                    }
                    else
                    {
                        returnValue = 96;
                    }
                }
            }catch {
                return 0;
            }
            return returnValue;
        }

        /// <summary>
        /// A new list on each read, holding only Shipping.
        /// </summary>
        public List<WsType> Workstations
        {
            get
            {
                List<WsType> list = new List<WsType>();
                list.Add(WsType.Shipping);
                return list;
            }
        }


        public void Run()
        {
        }

        /// <summary>
        /// Returns true only when the OK path saves without an exception. Yes, cancel and any
        /// caught error return false, and the form is disposed in every case.
        /// </summary>
        public bool Run(string exportFolderPath, InputValuesList valuesList, int empId, object context)
        {
            this.folder = exportFolderPath;
            this.Context = (IWAContext)context;

            // Piece ids in valuesList order; entries may be replaced by transformed ids before the
            // loop reads them.
            List<int> pcsIdFirst = valuesList.Select(processing => processing.PcsId).ToList();
            

            FormBaseHandlingManager form = new FormBaseHandlingManager(Context, valuesList);
            try
            {
                form.Load();

                DialogResult dialogResult = form.ShowModal();
                if (dialogResult == DialogResult.OK)
                {
                    this.workstationAll = Ws_Factory.GetAll();

                    // Keys are bar ids and values give the length and the string later stored in
                    // HAN_LEN and HAN_CST.
                    Dictionary<int, Tuple<double, string>> barsInformations = form.DicBarsInfos;
                    wsParameterGetter = new WsParamGetter();

                    this.tableToolings = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondanceForCompanyCourante(11);

                    // Only the first row's TOL_ID is used, and machId comes from the first
                    // matching tooling workstation row.
                    this.dtBarDetail = Ws_Factory.GetShotBlastingBeforeCutting();
                    if (dtBarDetail.Rows.Count > 0)
                    {
                        DataTable dt = Ws_Factory.GetToolingWsByTolCor(dtBarDetail.Rows[0]["TOL_ID"].ToInt32(), 11);
                        if (dt.Rows.Count > 0)
                        {
                            machId = dt.Rows[0]["MACH_ID"].ToInt32();
                        }

                    }

                    // One GUID marks every row of this run and is the key the stored procedure
                    // receives afterwards.
                    Guid guid = Guid.NewGuid();
                    try
                    {
                        WsHandlingPathList allLinkedWs = form.GetSelectedPathes();
                        // The path transform runs only for a non-empty selection whose Result is
                        // not null; otherwise the original piece ids are kept.
                        if (allLinkedWs != null && allLinkedWs.Count > 0)
                        {
                            if (allLinkedWs.Result != null)
                            {
                                FormProcess formProcess = new FormProcess(new PathTransform(), false, true, false);
                                try {
                                    PathTransformArgs args = new PathTransformArgs();
                                    args.ContextWsId = Context.WsId;
                                    args.SelectedPathes = allLinkedWs;
                                    // The result is cast with as, so any other return type leaves
                                    // the ids unchanged.
                                    PathTransformResult dataResultModel = formProcess.RunWorkerAsync(args) as PathTransformResult;
                                    if (dataResultModel != null)
                                    {
                                        if (dataResultModel.ProcessingTransforms != null && dataResultModel.ProcessingTransforms.Count > 0)
                                        {

                                            // Only transforms for the context workstation may
                                            // rename pieces.
                                            List<ProcessingTransform> linkTransforms = dataResultModel.ProcessingTransforms.Where(c => c.WsId == Context.WsId).ToList();
                                            if (linkTransforms.Any())
                                            {
                                                // Each id is replaced by the NewPcsId of the first
                                                // transform whose OldPcsId matches, and every
                                                // valuesList item with that old id gets the same
                                                // NewPcsId. Example: ids [10, 20] with a transform
                                                // 10 to 15 become [15, 20]. The break stops after
                                                // one match, so an id is renamed at most once.
                                                for (int i = 0; i < pcsIdFirst.Count; i++)
                                                {
                                                    foreach (var linkModel in linkTransforms)
                                                    {
                                                        if (pcsIdFirst[i] == linkModel.OldPcsId)
                                                        {
                                                            pcsIdFirst[i] = linkModel.NewPcsId;
                                                            foreach (var item in valuesList)
                                                            {
                                                                if (item.PcsId == linkModel.OldPcsId)
                                                                {
                                                                    item.NewPcsId = linkModel.NewPcsId;
                                                                }
                                                            }

                                                            break;
                                                        }
                                                    }

                                                }
                                            }

                                        }
                                    }
                                }finally {
                                    if (formProcess != null) {
                                        formProcess.Dispose();
                                    }
                                }
                                
                            }
                        }


                        // A fresh empty table per run, so rows from earlier runs are never saved
                        // again.
                        handlingTable = Handling_Factory.GetEmptyTable();
                        List<int> pcsIdsClearAll = new List<int>();
                        // Both hold the previous step's PCS_ID and WS_ID; they are not reset
                        // between pieces, so the first step of a piece is compared with the last
                        // step of the piece before it.
                        int pcsIdBackup = 0;
                        int barIdBackup = 0;
                        for (var i = 0; i < pcsIdFirst.Count; i++)
                        {
                            int newPcsId = pcsIdFirst[i];
                            // Each piece starts without a row, so a step never reuses a row of another piece or run.
                            handlingRow = null;
                            int barId = 0;
                            // Running CNW total; it is cleared when a row is added, at every
                            // non-Virure step and at a reused-row step that is not Picking.
                            int valCumultative = 0;
                            // Counts the Push steps that take the reused-row branch; the first
                            // gets HAN_VAL 0 and later ones get 1.
                            int barCurrentIndex = 0;
                            // The child steps are processed in the order this table returns them,
                            // and that order drives the running values and the duplicate check.
                            dtChildPcs = Processing_Factory.GetChildPcsByPcsId(newPcsId);
                            List<int> pcsIdsClear = new List<int>();
                            foreach (DataRow rowChild in dtChildPcs.Rows)
                            {
                                pcsIdsClear.Add(rowChild["PCS_ID"].ToInt32());
                            }
                            if (pcsIdsClear.Count > 0)
                            {
                                // Existing handling rows for these step pieces are deleted just
                                // before the new ones are saved. This makes a rerun replace the data rather
                                // than duplicate it.
                                pcsIdsClearAll.AddRange(pcsIdsClear);
                            }
                            // True until the first step that qualifies for a row; that step always
                            // gets HAN_VAL 1 and is always added.
                            bool begining = true;
                            int cntCumul = 0;
                            foreach (DataRow rowChild in dtChildPcs.Rows)
                            {
                                Ws_Row nextWorkstation;
                                Ws_Row rowWorkstation = workstationAll.FindById(rowChild["WS_ID"].ToInt32());
                                bool setLoadEachStepTrt = false;
                                setToolingShotBlasting = false;

                                // Only a Virure step looks up a next workstation; other tasks pass
                                // null and start the running total again from 0.
                                if (rowChild["TAS_ID"].ToInt32() == (int)ValvoNia.Base.Ws.ProdWsTask.Virure)
                                {
                                    nextWorkstation = workstationAll.FindById(rowChild["WS_ID_NEXT"].ToInt32());

                                }
                                else
                                {
                                    nextWorkstation = null;
                                    valCumultative = 0;
                                }

                                // A step creates or updates rows only when its workstation's
                                // handling parameter is 1 and it is a Robot, or an Xtructure whose
                                // load parameter is 1.
                                if (wsParameterGetter.GetHandlingValue(rowChild["WS_ID"].ToInt32()) == 1)
                                {
                                    if (rowWorkstation.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.Robot
                                        || (rowWorkstation.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.Xtructure && wsParameterGetter.GetHandlingLoadValue(rowChild["WS_ID"].ToInt32()) == 1))
                                    {
                                        if (rowWorkstation.WS_TYP.ToInt32() != (int)ValvoNia.Base.WorkstationType.WsType.VisionSystem)
                                        {
                                            setLoadEachStepTrt = true;
                                        }
                                    }
                                }
                                if (setLoadEachStepTrt)
                                {
                                    // Because && binds tighter than ||, this reads as: a Loading,
                                    // Push or Picking step whose piece or workstation differs from
                                    // the previous step, or any Virure step. Example: a second
                                    // Loading on the same piece and workstation goes to the reuse
                                    // branch below.
                                    if ((rowChild["TAS_ID"].ToInt32() == (int)ValvoNia.Base.Ws.ProdWsTask.Loading || rowChild["TAS_ID"].ToInt32() == (int)ValvoNia.Base.Ws.ProdWsTask.Push || rowChild["TAS_ID"].ToInt32() == (int)ValvoNia.Base.Ws.ProdWsTask.Picking) && (pcsIdBackup != rowChild["PCS_ID"].ToInt32() || barIdBackup != rowChild["WS_ID"].ToInt32()) || rowChild["TAS_ID"].ToInt32() == (int)ValvoNia.Base.Ws.ProdWsTask.Virure)
                                    {
                                        // Both stay -1 unless a bundle of the piece has a non-null
                                        // value.
                                        int barIndex = -1;
                                        int barTotal = -1;
                                        if (rowChild["TAS_ID"].ToInt32() == (int)ValvoNia.Base.Ws.ProdWsTask.Loading || rowChild["TAS_ID"].ToInt32() == (int)ValvoNia.Base.Ws.ProdWsTask.Picking)
                                        {
                                            // For a Loading or Picking step, bar index and total come from
                                            // the piece's bundles. The last bundle with a non-null
                                            // value wins, and -1 stays when there is none.
                                            dtBundleByParentPcsId = NormeLin.Plm.Bundle.Bundle_Factory.GetByPcsId(newPcsId);
                                            if (dtBundleByParentPcsId != null)
                                            {
                                                foreach (DataRow rowBundle in dtBundleByParentPcsId.Rows)
                                                {
                                                    if (rowBundle["BDL_ORDER"] != DBNull.Value)
                                                    {
                                                        barIndex = rowBundle["BDL_ORDER"].ToInt32();
                                                    }
                                                    if (rowBundle["BDL_BAR_TOTAL"] != DBNull.Value)
                                                    {
                                                        barTotal = rowBundle["BDL_BAR_TOTAL"].ToInt32();
                                                    }
                                                }
                                            }
                                        }
                                        bool tricky = true;
                                        if (rowWorkstation.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.VisionSystem && rowChild["TAS_ID"].ToInt32() == (int)ValvoNia.Base.Ws.ProdWsTask.Picking)
                                        {
                                            tricky = false;
                                        }
                                        if (rowWorkstation.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.Xtructure)
                                        {
                                            if (wsParameterGetter.GetHandlingLoadValue(rowChild["WS_ID"].ToInt32()) == 0 && rowChild["TAS_ID"].ToInt32() == (int)ValvoNia.Base.Ws.ProdWsTask.Picking)
                                            {
                                                tricky = false;
                                            }
                                        }
                                        if (tricky)
                                        {
                                            // The tooling flag must be set before GetHandlingCnw
                                            // is called below, since that call reads it.
                                            if (rowWorkstation.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.Xtructure && this.machId >= 0)
                                            {
                                                processingToolingTable = NormeLin.Plm.Production.Processing_Tooling_Factory.GetByPcsId(newPcsId);
                                                if (processingToolingTable.FindById(newPcsId, this.machId) != null)
                                                {
                                                    setToolingShotBlasting = true;
                                                }
                                            }

                                            // The row takes the table schema but stays detached
                                            // until NewRow adds it.
                                            handlingRow = new Handling_Row(this.handlingTable.GetTable());

                                            handlingRow.PCS_ID = rowChild["PCS_ID"].ToInt32();
                                            handlingRow.EMP_ID = empId;
                                            handlingRow.WS_ID = rowChild["WS_ID"].ToInt32();
                                            // Push steps build a row but add nothing to the
                                            // running total.
                                            if (rowChild["TAS_ID"].ToInt32() != (int)ValvoNia.Base.Ws.ProdWsTask.Push)
                                            {
                                                valCumultative += GetHandlingCnw(
                                                    rowChild["PCS_ID"].ToInt32(),
                                                    rowWorkstation,
                                                    nextWorkstation,
                                                    rowChild["TRT_ID"].ToInt32(),
                                                    rowChild["PNT_ID"].ToInt32(),
                                                    rowChild["PNT_R90"].ToInt32()
                                                );
                                            }
                                            // Only Picking rows get the bundle bar index and
                                            // total.
                                            if (rowChild["TAS_ID"].ToInt32() == (int)ValvoNia.Base.Ws.ProdWsTask.Picking)
                                            {
                                                handlingRow.BAR_ID = barIndex;
                                                handlingRow.BAR_TOTAL = barTotal;
                                            }
                                            if (rowChild["TAS_ID"].ToInt32() == (int)ValvoNia.Base.Ws.ProdWsTask.Treatmnet)
                                            {
                                                handlingRow.BAR_ID = barIndex;
                                                handlingRow.BAR_PCS_ID = barTotal;
                                            }

                                            handlingRow.HAN_GUID = guid;
                                            // HAN_MOD comes from ComputeHand; a Virure step gets
                                            // 0.
                                            handlingRow.HAN_MOD = ComputeHand(rowChild["PROCESS_ORIG"].ToInt32() == (int)ValvoNia.Base.Ws.ProdWsTask.Loading, rowChild["TAS_ID"].ToInt32()); ;
                                            // Every task except the treatment task starts at
                                            // HAN_VAL 0; the begining or workstation-type rule
                                            // below may raise it to 1.
                                            if (rowChild["TAS_ID"].ToInt32() != (int)ValvoNia.Base.Ws.ProdWsTask.Treatmnet)
                                            {
                                                handlingRow.HAN_VAL = 0;
                                            }
                                            // Only Picking rows store the running total, which may
                                            // include contributions from earlier steps that added
                                            // no row.
                                            if (rowChild["TAS_ID"].ToInt32() == (int)ValvoNia.Base.Ws.ProdWsTask.Picking)
                                            {
                                                handlingRow.HAN_CNW = valCumultative;
                                            }


                                            // Length and string are copied only when the form's
                                            // bar info has an entry for the row's bar id;
                                            // otherwise they stay unset.
                                            if (barsInformations.ContainsKey(handlingRow.BAR_ID.ToInt32(0)))
                                            {
                                                handlingRow.HAN_LEN = barsInformations[handlingRow.BAR_ID.ToInt32(0)].Item1;
                                                handlingRow.HAN_CST = barsInformations[handlingRow.BAR_ID.ToInt32(0)].Item2;
                                            }

                                            // Overwritten again at the end of this step with
                                            // PCS_ID and WS_ID, so the duplicate check of the next
                                            // step compares workstations, not bars.
                                            pcsIdBackup = handlingRow.PCS_ID.ToInt32(0);
                                            barIdBackup = handlingRow.BAR_ID.ToInt32(0);
                                        }
                                        else
                                        {
                                            if (rowChild["TAS_ID"].ToInt32() == (int)ValvoNia.Base.Ws.ProdWsTask.Push)
                                            {
                                                handlingRow.BAR_ID = pcsIdBackup;
                                                handlingRow.BAR_PCS_ID = barIdBackup;
                                                handlingRow.HAN_VAL = barCurrentIndex > 0 ? 1 : 0;
                                                barCurrentIndex += 1;
                                            }
                                        }

                                        // HAN_VAL becomes 1 on the first qualifying step and on
                                        // every Robot or Xtructure step.
                                        if (begining ||  rowWorkstation.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.Xtructure || rowWorkstation.WS_TYP.ToInt32() == (int)ValvoNia.Base.WorkstationType.WsType.Robot)
                                        {
                                            handlingRow.HAN_VAL = 1;
                                        }
                                        // After the first step, a Virure step whose next
                                        // workstation is a Robot, or an Xtructure without load 1,
                                        // is not added. The row stays detached and the running
                                        // total keeps growing until a later row takes it.
                                        bool setRow = true;
                                        if (nextWorkstation != null)
                                        {
                                            if (!begining)
                                            {

                                                if (nextWorkstation.WS_TYP.ToInt32() == (int)WsType.Robot ||
                                                    (nextWorkstation.WS_TYP.ToInt32() == (int)WsType.Xtructure && wsParameterGetter.GetHandlingLoadValue(nextWorkstation.WS_ID.ToInt32()) != 1))
                                                {
                                                    setRow = false;
                                                }
                                            }
                                        }
                                        if (setRow)
                                        {

                                            handlingTable.NewRow(handlingRow);
                                            // Cleared only after a row is added, so its CNW is not
                                            // counted twice.
                                            valCumultative = 0;
                                        }
                                        // Only qualifying steps clear the flag; steps the checks
                                        // skip leave it set for the next step.
                                        begining = false;
                                    }
                                    else
                                    {

                                        // These steps reuse the handlingRow left from an earlier
                                        // step of the same piece, so the null check guards the case
                                        // where no row has been built yet for this piece.
                                        if (handlingRow != null)
                                        {
                                            // Adds this step's CNW to the running total held for
                                            // the current row.
                                            valCumultative += GetHandlingCnw(
                                                    rowChild["PCS_ID"].ToInt32(),
                                                    rowWorkstation,
                                                    nextWorkstation,
                                                    rowChild["TRT_ID"].ToInt32(),
                                                    rowChild["PNT_ID"].ToInt32(),
                                                    rowChild["PNT_R90"].ToInt32()
                                                );
                                            if (rowChild["TAS_ID"].ToInt32() == (int)ValvoNia.Base.Ws.ProdWsTask.Picking)
                                            {
                                                // The new cumulative value is written to HAN_CNW
                                                // before the row is added to the table.
                                                handlingRow.HAN_CNW = valCumultative;
                                                // A row already in the table is not added again.
                                                if (handlingRow.DataRow.RowState == DataRowState.Detached)
                                                    handlingTable.NewRow(handlingRow);
                                            }
                                            else
                                            {
                                                // A non-Picking step in this branch discards the
                                                // running total without writing it.
                                                valCumultative = 0;
                                            }
                                        }
                                    }
                                }
                                // Updated for every step, including steps that create no row, so
                                // the duplicate check always looks at the step just before.
                                pcsIdBackup = rowChild["PCS_ID"].ToInt32();
                                barIdBackup = rowChild["WS_ID"].ToInt32();
                            }
                        }
                     
                        // Old rows for all the step pieces are deleted in one call before the
                        // save; pieces without steps delete nothing.
                        if (pcsIdsClearAll.Count > 0)
                        {
                            Handling_Factory.ClearHandlingFromPcsId(pcsIdsClearAll);
                        }
                        // Saves the rows added with NewRow, then lets the stored procedure update
                        // state for this GUID.
                        this.handlingTable.FactorySave();
                        this.UpdateWsStateAndHandling(guid);
                    }
                    catch (Exception ex)
                    {
                        ElnoRa.MessageBox.Show(ex);
                        return false;
                    }
                    return true;
                }
                else if (dialogResult == DialogResult.Yes)
                {
                    try
                    {
                        handlingTable = Handling_Factory.GetEmptyTable();
                        Handling_Factory.ClearHandlingFromPcsId(pcsIdFirst);
                        return false;
                    }
                    catch (Exception ex)
                    {
                        ElnoRa.MessageBox.Show(ex);
                        return false;
                    }
                }
                return false;
            }
            finally
            {
                if (form != null)
                {
                    form.Dispose();
                }
            }
            
        }
        /// <summary>
        /// Runs the stored procedure with the run's GUID as its only parameter. Errors are logged
        /// and not rethrown, so Run still returns true when only this call fails.
        /// </summary>
        private void UpdateWsStateAndHandling(Guid gui)
        {
            DbCommand cmd = null;
            String req = "dbo.Rc_UpdateWsState";

            try
            {

                cmd = ConnexionManager.PlmMain.GetCommand(req);
                ConnexionManager.PlmMain.AddParameter(cmd, "HNDL_GUID", DbType.Guid, gui);

                cmd.CommandType = CommandType.StoredProcedure;



                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                string description = ex.Message;
                if (ex.InnerException != null)
                {
                    description += Environment.NewLine + ex.InnerException.Message;
                }
                Log.WriteLog(LogEventType.Error, description, "Jalvavel.Interfaces.WA.Handling.FormSelectWaitingPcs", "");
            }


        }


        /// <summary>
        /// Throws when CheckLicense fails; otherwise shows the options form on the current
        /// ExportOptions with the read-only flag and returns its dialog result.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new VelviLor.ProtectException();
            }
            DialogResult dialogResultModel = DialogResult.None;
            FormExportOptionsManager formExportOption = new FormExportOptionsManager(this.ExportOptions, this.isReadOnly);
            try {
                formExportOption.Load();
                dialogResultModel = formExportOption.ShowDialog();
            }finally {
                if (formExportOption != null) {
                    formExportOption.Dispose();
                }
            }
            return dialogResultModel;
        }

        /// <summary>
        /// Null is ignored and the current options are kept; a non-null value of another options
        /// type throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ExportOptions exportOptions = options as ExportOptions;
                if (exportOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.ExportOptions = exportOptions;
            }
        }

        public LinkOptions GetOptions()
        {
            return this.ExportOptions;
        }

        /// <summary>
        /// Serializes the current ExportOptions through LinkDllLoader.
        /// </summary>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.ExportOptions);
        }

        /// <summary>
        /// When the result is null or not an ExportOptions, defaults are used, so the field is
        /// never left null.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            this.ExportOptions = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (this.ExportOptions == null)
            {
                this.ExportOptions = new ExportOptions();
            }
        }

        public bool CheckLicense()
        {
            return true;
        }

        /// <summary>
        /// Only stored here and passed to the options form when it opens.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            this.isReadOnly = value;
        }
        private Regex regexLink;
        private Regex regex
        {
            get
            {
                if (this.regexLink == null)
                {
                    this.regexLink = new Regex(@"(?>\[)(.*?)(?>\-)(.*?)(?>\])", RegexOptions.Compiled | RegexOptions.Multiline);
                }
                return this.regexLink;
            }
        }
    }
}
