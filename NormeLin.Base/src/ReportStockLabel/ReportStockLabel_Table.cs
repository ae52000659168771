/*
 * Builds new report stock label rows and describes the table's columns and key.
 * NewReportStockLabelRow derives the barcode text from the type and id when none is given. It
 * encodes that text as Code 128 and, if asked, as a QR image, fills the remaining fields from its
 * arguments and adds the row to the table. Saving goes through ReportStockLabel_Factory.Save on
 * the default connection.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using static NormeLin.Edition;

namespace NormeLin.Base.ReportStockLabel
{
    public class ReportStockLabel_Table : Table<ReportStockLabel_Row>
    {
        public ReportStockLabel_Table(SP_DataTable dt) : base(dt)
        {
        }

        public ReportStockLabel_Table()
        {
        }

        public ReportStockLabel_Row NewReportStockLabelRow(string guid, string type, int id, int? id2, string name = default(string), string barCodeText = default(string), string barCodePrefix = default(string), int qty = 1, int? stockarticleId = null, int? locationId = null, double? length = null, double? width = null, double? weight = null, bool qrCodeManagement = false, int? plateOffcutId=null)
        {
            // Empty or blank text and prefix fall back to the id and the type, so type "ART" with
            // id 42 gives "*ART42".
            if (string.IsNullOrWhiteSpace(barCodeText))
                barCodeText = id.ToString();
            if (string.IsNullOrWhiteSpace(barCodePrefix))
                barCodePrefix = type;
            ReportStockLabel_Row row = new ReportStockLabel_Row(GetTable());
            // Set first because RSL_COD and the QR image both read this value back.
            row.RSL_TXT = $"{'*'}{barCodePrefix}{barCodeText}";
            row.RSL_COD = ValvoNia.Base.Tools.StringFunctions.ToCode128(row.RSL_TXT.ToString());
            row.GUID = guid;
            row.RSL_WEIGHT = weight;
            // Every QR failure is logged and swallowed, so the row is still created with RSL_QRC
            // unset.
            if (qrCodeManagement)
                try
                {
                    // Text under 25 characters tries the alpha QR image first and falls back to
                    // the medium one if that throws. "*ART42" has 6 characters, so it takes the
                    // alpha path, while longer text goes straight to the medium image.
                    if (row.RSL_TXT.ToString().Length < 25)
                        try
                        {
                            row.RSL_QRC = QRCodeHelper.GetAlphaQRCodeImage(row.RSL_TXT.ToString()).ImageToBytes();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex);
                            try
                            {
                                row.RSL_QRC = QRCodeHelper.GetMediumQRCodeImage(row.RSL_TXT.ToString()).ImageToBytes();
                            }
                            catch (Exception ex1)
                            {
                                Log.WriteLog(ex1);
                            }
                        }
                    else
                        row.RSL_QRC = QRCodeHelper.GetMediumQRCodeImage(row.RSL_TXT.ToString()).ImageToBytes();
                }
                catch (Exception ex2)
                {
                    Log.WriteLog(ex2);
                }
            row.RSL_NAM =name;
            row.RSL_WIDTH = width;
            row.STA_ID=stockarticleId;
            row.RSL_KEY = id;
            row.RSL_LENGTH = length;
            row.RSL_QTY = qty;
            row.RSL_TYP = type;
            row.LOC_ID = locationId;
            row.PLO_ID = plateOffcutId;
            row.RSL_KEY1 = id2;

            // RSL_ID is never set here; NewRow is what adds the built row to the table.
            NewRow(row);
            return row;
        }

        protected override void SetDescription()
        {
            nomTable = ReportStockLabels.TableSQL;
            // Declares the data columns, then the standard columns, then RSL_ID as the id field
            // and key.
            CreateColumn(new[] { "RSL_KEY", "RSL_TYP", "RSL_KEY1", "RSL_NAM", "RSL_TXT", "RSL_QRC", "RSL_COD", "RSL_QTY", "STA_ID", "LOC_ID", "RSL_LENGTH", "RSL_WIDTH", "RSL_WEIGHT" , "GUID" });
            CreateStandardColumn();
            sChampId = "RSL_ID";
            CreateKey("RSL_ID");
        }

        protected override void GoFactorySave()
        {
            // Goes through the factory's shared adapter and default connection, so the table
            // should come from a factory load.
            ReportStockLabel_Factory.Save(this);
        }
    }
}
