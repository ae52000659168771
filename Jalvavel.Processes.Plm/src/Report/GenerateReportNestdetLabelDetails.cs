/*
 * Turns a list of label entities into rows of Report_Nestdet_Label_Details, each tagged with the
 * GUID given to the constructor, and saves them in one call. For each entity, OnRun copies its IDs
 * and order. It builds a barcode whose kind depends on whether a KEYDI key is present, and when QR
 * code management is on it renders that barcode as a QR image. A null or empty list saves nothing,
 * and any other failure is logged and reported through OnAborted.
 */
using System;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

using NormeLin;
using NormeLin.Base.Filter;
using NormeLin.Plm.Report.Report_Nestdet_Label_Details;

using Jalvavel.Edition;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.Report
{
    public class GenerateReportNestdetLabelDetails : ApplicationProcess
    {
        /// <summary>
        /// barId and pcnId are copied to each row only when positive; zero or a negative value
        /// leaves BAR_ID or PCN_ID unset.
        /// </summary>
        int barId;
        string guid;
        int pcnId;
        Jalvavel.Edition.LabelEntityList labelEntityList = null;

        public override string Name
        {
            get
            {
                return "GenerateReportNestdetLabelDetails";
            }
        }

        public override string Text
        {
            get
            {
                return "";
            }
        }

        public GenerateReportNestdetLabelDetails(int barId, int pcnId, string guid, LabelEntityList labelEntityList)
            : base()
        {
            this.labelEntityList = labelEntityList;
            this.guid = guid;
            this.pcnId = pcnId;
            this.barId = barId;
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            this.OnLog(LogEventType.Debug, "GenerateProductionTreeTable.OnAsyncRun");
            this.OnStarted("");

            try
            {
                //Generate Report_Nestdet_Label_Details datatable from LabelEntityList
                if (this.labelEntityList != null)
                {
                    if (this.labelEntityList.Count > 0)
                    {
                        Report_Nestdet_Label_Details_Table reportTable = Report_Nestdet_Label_Details_Factory.GetTblEmpty();

                        foreach (LabelEntity ned in this.labelEntityList)
                        {
                            Report_Nestdet_Label_Details_Row r = new Report_Nestdet_Label_Details_Row(reportTable.GetTable());
                            r.GUID = guid;

                            if (this.barId > 0)
                                r.BAR_ID = this.barId;
                            if (this.pcnId > 0)
                                r.PCN_ID = this.pcnId;


                            r.NED_ID = ned.Id;
                            // Only keys whose ToInt32 result is positive are copied, with -1
                            // passed as the fallback; when KEYDI_ID is left unset it still reads
                            // as DBNull below, which selects the barcode built from the entity ID.
                            if (ned.KeydiId.ToInt32(-1) > 0)
                            {
                                r.KEYDI_ID = ned.KeydiId;
                            }
                            if (ned.KeyriId.ToInt32(-1) > 0)
                            {
                                r.KEYRI_ID = ned.KeyriId;
                            }


                            r.ORD = ned.Ord;

                            // The barcode source depends on whether a KEYDI key was set above:
                            // with no key, the entity ID is encoded; otherwise the multi-database
                            // label built from BradavanCle.
                            if (r.KEYDI_ID == DBNull.Value)
                            {
                                r.NED_BAR_CODE = GenerateReportBarcode.GetKeyBarCode(BarcodeType.ProdEntity_Nestdet, ned.Id.ToString(), true);
                            }
                            else
                            {
                                r.NED_BAR_CODE = GenerateReportBarcode.GetKeyBarCode(BarcodeType.MultiDatabaseLabel, "", ned.BradavanCle, true);
                            }


                            if (Param.QRCodeManagement)
                            {
                                try
                                {
                                    // Codes under 25 characters use the alpha QR image and longer
                                    // ones the medium image; for example, a 24-character code
                                    // takes the first branch and a 25-character code the second.
                                    if (r.NED_BAR_CODE.ToString().Length < 25)
                                    {
                                        r.RNL_QRC = QRCodeHelper.GetAlphaQRCodeImage(r.NED_BAR_CODE.ToString()).ImageToBytes();
                                    }
                                    else
                                    {
                                        r.RNL_QRC = QRCodeHelper.GetMediumQRCodeImage(r.NED_BAR_CODE.ToString()).ImageToBytes();
                                    }
                                }
                                catch (Exception err)
                                {
                                    // A QR failure is only logged, so the row is still added
                                    // without RNL_QRC and the loop goes on with the next entity.
                                    ValvoNia.Base.Log.WriteLog(err, "");
                                }
                            }


                            reportTable.NewRow(r);
                        }
                        // Rows are only added to the in-memory table inside the loop, and this
                        // single Save writes them all once every entity is processed.
                        Report_Nestdet_Label_Details_Factory.Save(reportTable);
                    }
                }
            }
            catch (Exception ex)
            {
                this.OnLog(ex, "Error GenerateReportNestdetLabelDetails:");
                this.OnAborted(ex);
            }

        }
    }

}
