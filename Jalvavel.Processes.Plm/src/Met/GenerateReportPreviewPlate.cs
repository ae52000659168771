/*
 * Builds preview thumbnail rows for one NesId and stores them in bulk. OnRun checks NesId, and
 * GetInfos loads the source table into a field. Each source row then becomes a new row holding its
 * ID, the Guid given to the constructor, its preview type and, when a matching PNG file is found
 * on disk, that file's bytes. All new rows are saved in one SaveBulk call. Any exception is logged
 * and ends the run through OnAborted, and a pending cancel is checked only after the save.
 */
using System;
using Jalvavel.Processes.Base;
using NormeLin;
using Jalvavel.ActionScript;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Base.ReportPreviewPlate;
using ValvoNia.Base.Extensions;
using System.IO;
using Jalvavel.Solrozo.Base.Helpers;
using static NormeLin.Edition;
using PreviewEntity = NormeLin.Base.PreviewEntity;

namespace Jalvavel.Processes.Plm.Met
{
    public class GenerateReportPreviewPlate : ApplicationProcess
    {
        /// <summary>
        /// GetInfos fills this table, and the using block in OnRun disposes it, so it holds a live
        /// table only during a run.
        /// </summary>
        private System.Data.DataTable tblReportPreviews;
        private string _guid;
        private int _nesId;
        private readonly int _mefId;

        public override string Name
        {
            get
            {
                return "GenerateReportPreviewPlate";
            }
        }

        public override string Text
        {
            get
            {
                return "Génération de la vignette de l'apercu de rapport";
            }
        }

        public string Guid { get => _guid; private set => _guid = value; }
        public int NesId { get => _nesId; private set => _nesId = value; }
        public int MefId => _mefId;

        /// <summary>
        /// The constructor stores guid and mefId as given. Only NesId is checked, and only later,
        /// in OnRun.
        /// </summary>
        public GenerateReportPreviewPlate(string guid, int nesId, int mefId)
        {
            this.CanCancel = true;

            this.TradStatus = false;
            _mefId = mefId;
            Guid = guid;
            NesId=nesId;
        }

        private bool CheckState()
        {
            if (this.Cancel)
            {
                OnLog(LogEventType.DebugLevel2, Text+ " Arrêt du thread.");

                OnCancelled();

                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// Resets NbProcessed, then loads the preview rows for the current NesId into the table
        /// field.
        /// </summary>
        private void GetInfos()
        {
            NbProcessed = 0;
            tblReportPreviews = NormeLin.Base.ReportPreviewPlate.ReportPreviewPlate_Factory.GetReportPreviewPlateInfos(NesId);
        }

        /// <summary>
        /// This method is the start of the process.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            OnLog(LogEventType.DebugLevel1, Text + " Début.");

            OnStarted(Traduction.TradWord("Récupération des pièces..."));

            try
            {
                OnInitializing(Traduction.TradWord("Initialisation du chargement..."));
                // Ensure that all parameters are valid.
                // If they are not, throw an exception.
                if (NesId < 0)
                {
                    // Zero is accepted. A NesId of -1 ends here and reaches OnAborted through the
                    // catch.
                    throw new System.ArgumentNullException("NesId not define exception" + "");
                }
                GetInfos();

                if ((tblReportPreviews == null))
                {
                    throw new System.ArgumentNullException("tblReportPreviewPlate not define exception" + "");
                }

                // The local name shadows the field, but both refer to the same table, so leaving
                // the block disposes the field's table as well.
                using (System.Data.DataTable tblReportPreviews = this.tblReportPreviews)
                {
                    // An empty table skips the save and goes straight to the cancel check and
                    // completion.
                    if (tblReportPreviews.Rows.Count > 0)
                    {
                        ReportPreviewPlate_Table tblGetReportPreviewPlate = ReportPreviewPlate_Factory.GetTblEmpty();

                        foreach (System.Data.DataRow rowPartPrev in tblReportPreviews.Rows)
                        {
                            string plateFilePath = null;
                            string fileName = rowPartPrev[ReportPreviewPlateTableDes.ValueColumnName].ToString();
                            // The stored type decides which folder is searched. The same enum
                            // value is written back as an int in RPP_TYP.
                            PreviewEntity.PreviewEntityType rpp_TYP = rowPartPrev[ReportPreviewPlateTableDes.PreviewEntity].ToEnumType<PreviewEntity.PreviewEntityType>();

                            // Types other than Assemblage and Pesage leave plateFilePath null, so
                            // their rows are saved without an image.
                            switch (rpp_TYP)
                            {
                                case PreviewEntity.PreviewEntityType.Assemblage:
                                    plateFilePath =System.IO.Path.Combine(Solrozo.Base.Helpers.SolrozoPathHelper.GetMetPartsPath(MefId,-1), fileName);
                                    plateFilePath+=".png";
                                    break;
                                case PreviewEntity.PreviewEntityType.Pesage:
                                    plateFilePath = System.IO.Path.Combine(Solrozo.Base.Helpers.SolrozoPathHelper.GetMetResulPath(), fileName);
                                    plateFilePath += ".png";
                                    
                                    if (!System.IO.File.Exists(plateFilePath))
                                        {
                                            // This falls back to a subfolder named after MefId.
                                            // For fileName "abc" and MefId 12, the first try is
                                            // resultPath/abc.png and the second is
                                            // resultPath/12/abc.png.
                                            plateFilePath = System.IO.Path.Combine(Solrozo.Base.Helpers.SolrozoPathHelper.GetMetResulPath(), MefId.ToString(), fileName);
                                            plateFilePath += ".png";
                                        }
                                    break;
                                    
                            }

                                        
                            ReportPreviewPlate_Row rowReportPreviewPlate = new ReportPreviewPlate_Row(tblGetReportPreviewPlate.GetTable());
                            rowReportPreviewPlate.RPP_ID = rowPartPrev[ReportPreviewPlateTableDes.ID].ToInt32();
                            rowReportPreviewPlate.GUID = Guid;
                            rowReportPreviewPlate.RPP_TYP = (int)rpp_TYP;
                            // The file's existence is checked again here because the Assemblage
                            // path and the Pesage fallback were never tested. A missing file
                            // leaves RPP_IMG unassigned, but the row is still added.
                            if (plateFilePath != null && System.IO.File.Exists(plateFilePath))
                            {
                                rowReportPreviewPlate.RPP_IMG=File.ReadAllBytes(plateFilePath);
                            }

                            tblGetReportPreviewPlate.NewRow(rowReportPreviewPlate);
                        }

                        // All rows are written in one call after the loop, so if building any row
                        // throws, no row is saved.
                        ConnexionManager.PlmMain.SaveBulk(tblGetReportPreviewPlate, ReportPreviewPlateTableDes.TableName, false);


                    }
                }

                // Cancellation is checked only after the save, so a cancel request does not stop
                // the loop. When a cancel is seen, CheckState has already raised OnCancelled, and
                // OnCompleted is skipped.
                if (CheckState())
                {
                    // Thread aborted.
                    return;
                }



                OnLog(LogEventType.DebugLevel1, Text + " Fin.");

                OnCompleted(Traduction.TradWord("Génération des 3D termninés."));
            }
            catch (Exception ex)
            {
                OnLog(ex, "Erreur durant le traitement de " + Text + ".");

                OnAborted(ex);
            }
        }



    }
}
