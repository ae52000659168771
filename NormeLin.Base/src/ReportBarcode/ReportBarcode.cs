/*
 * Builds and persists rows of the report barcode table, each holding a printable barcode text, its
 * Code128 encoding, a quantity and optionally a QR image. The NewRow overloads all funnel into
 * NewReportBarcodeRow, which fills defaults, encodes the text and appends the row to the in-memory
 * table. ReportBarcode_Factory loads tables through a connection and saves them back. The factory
 * keeps one static data adapter that each load call replaces, and Save writes through whichever
 * adapter the most recent load left, whatever table it came from.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace NormeLin.Base.ReportBarcode
{
    public class ReportBarcode_Table : Table<ReportBarcode_Row>
    {
        public ReportBarcode_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public ReportBarcode_Table()
        {
        }

        /// <summary>
        /// Indique si une ligne existe pour la clé
        /// </summary>
        /// <param name="id">
        /// Clé recherchée
        /// </param>
        /// <returns>
        /// Vrai si des données de la table sont trouvées
        /// </returns>
        public bool IsKeyExists(int id)
        {
            // The integer is concatenated straight into the filter, for example id 42 gives the
            // key column name followed by " = 42".
            String stringfilter = Edition.ReportBarcodeTableDes.RbcIdColumnName + " = " + id.ToString();
            // The filter is the key column's equality with the key, so it matches only rows already in
            // this in-memory table.
            return Select(stringfilter).Length > 0 ? true : false;
        }

        /// <summary>
        /// Passes null for id2 and the prefix, so the prefix falls back to the type.
        /// </summary>
        public void NewRow(string guid, string type, int id, string barCodeText = null, int qty = 1)
        {
            NewRow(guid, type, id, null, barCodeText, null, qty);
        }

        /// <summary>
        /// QR generation follows the ValvoNia.Base.Param.QRCodeManagement setting, not a caller
        /// argument.
        /// </summary>
        public void NewRow(string guid, string type, int id, int? id2, string barCodeText = null, string barCodePrefix = null, int qty = 1)
        {
            // QR generation follows the ValvoNia.Base.Param.QRCodeManagement setting rather than the caller.
            NewReportBarcodeRow(guid, type, id, id2, barCodeText, barCodePrefix, qty, ValvoNia.Base.Param.QRCodeManagement);
        }

        public ReportBarcode_Row NewReportBarcodeRow(string guid, string type, int id, int? id2, string barCodeText = null, string barCodePrefix = null, int qty = 1, bool qrCodeManagement = false)
        {
            // Null or whitespace text falls back to the id and prefix to the type; for example
            // type "ART", id 15 and no text or prefix give RBC_TXT "*ART15".
            if (String.IsNullOrWhiteSpace(barCodeText))
                barCodeText = id.ToString();
            if (String.IsNullOrWhiteSpace(barCodePrefix))
                barCodePrefix = type;
            var dmr = new ReportBarcode_Row(GetTable()); // type de la nouvelle ligne
            dmr.GUID = guid;
            dmr.RBC_TYP = type;
            dmr.RBC_KEY = id;
            dmr.RBC_KEY1 = id2;
            // The stored text always starts with '*', followed by prefix and text.
            dmr.RBC_TXT = string.Format("{0}{1}{2}", '*', barCodePrefix, barCodeText);
            // The Code128 encoding is computed from the full stored text, leading '*' included.
            dmr.RBC_COD = ValvoNia.Base.Tools.StringFunctions.ToCode128(dmr.RBC_TXT.ToString());
            dmr.RBC_QTY = qty;
            if (qrCodeManagement)
            {
                try
                {
                    // Texts shorter than 25 characters get the alpha QR image and longer ones the
                    // medium one; "*ART15", six characters, takes the alpha branch.
                    if (dmr.RBC_TXT.ToString().Length < 25)
                        dmr.RBC_QRC = QRCodeHelper.GetAlphaQRCodeImage(dmr.RBC_TXT.ToString()).ImageToBytes();
                    else
                        dmr.RBC_QRC = QRCodeHelper.GetMediumQRCodeImage(dmr.RBC_TXT.ToString()).ImageToBytes();
                }
                catch (Exception ex)
                {
                    // A failed QR build is logged and swallowed, so the row is still added with
                    // RBC_QRC left unset.
                    Log.WriteLog(ex);
                }
            }
            // The row joins the table only after every field is filled, and the same instance is
            // returned for further edits.
            NewRow(dmr); // ajoute la ligne a la table
            return dmr; // return la new row
        }

        protected override void SetDescription()
        {
            this.nomTable = Edition.ReportBarcodeTableDes.TableSQL;
            // RbcId is both the table key and, through sChampId below, the id column, which is
            // also the column IsKeyExists filters on.
            this.CreateKey(Edition.ReportBarcodeTableDes.RbcIdColumnName);
            this.CreateStandardColumn();
            this.CreateColumn(Edition.ReportBarcodeTableDes.RbcKeyColumnName,
                              Edition.ReportBarcodeTableDes.RbcKey1ColumnName,
                              Edition.ReportBarcodeTableDes.GuidColumnName,
                              Edition.ReportBarcodeTableDes.RbcTypColumnName,
                              Edition.ReportBarcodeTableDes.RbcTxtColumnName,
                              Edition.ReportBarcodeTableDes.RbcCodColumnName,
                              Edition.ReportBarcodeTableDes.RbcQtyColumnName);
            this.sChampId = Edition.ReportBarcodeTableDes.RbcIdColumnName;
        }

        protected override void GoFactorySave()
        {
            // Saving through the table always uses the default connection, because no connection
            // is passed to the factory.
            ReportBarcode_Factory.Save(this);
        }
    }

    public static class ReportBarcode_Factory
    {
        /// <summary>
        /// Shared by every call; GetAll, GetEmptyTable and GetReportBarcodeInfos each overwrite it,
        /// and Save uses its current value.
        /// </summary>
        private static DbDataAdapter daDAPA;

        /// <summary>
        /// Récupération de tous les enregistrements de la table
        /// </summary>
        /// <returns>
        /// Table des données
        /// </returns>
        public static ReportBarcode_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            // A null connection argument means ConnexionManager.Default, here and in GetEmptyTable
            // and Save.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new ReportBarcode_Table(cnxObject.GetSPAll(Edition.ReportBarcodeTableDes.TableSQL, out daDAPA));
        }

        /// <summary>
        /// Récupération d'une table vide
        /// </summary>
        /// <returns>
        /// Table des données
        /// </returns>
        public static ReportBarcode_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new ReportBarcode_Table(cnxObject.GetEmptyDataTable(Edition.ReportBarcodeTableDes.TableSQL, out daDAPA));
        }

        /// <summary>
        /// Récupération de tous les enregistrements d'une table filtrée
        /// </summary>
        /// <param name="nesId">
        /// Clé de filtrage de la table
        /// </param>
        /// <returns>
        /// Table des données filtree
        /// </returns>
        public static DataTable GetReportBarcodeInfos(int nesId)
        {
            // Always queries through ConnexionManager.PlmMain with the key bound as an Int32
            // parameter, returning matching rows ordered by RBC_ID.
            DbCommand cmd;
            DataTable dt_result;
            SP_DataTable spt = null;
            try
            {
                string RequestStr = "";
                RequestStr += "SELECT * FROM REPORTBARCODE" + Environment.NewLine;
                RequestStr += "WHERE RBC_KEY = @RBC_KEY" + Environment.NewLine;
                RequestStr += "ORDER BY RBC_ID" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(RequestStr);
                ConnexionManager.PlmMain.AddParameter(cmd, "@RBC_KEY", DbType.Int32, nesId);
                // Replaces the shared adapter too, so a later Save goes through the adapter built
                // for this query.
                daDAPA = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spt);
                dt_result = spt;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // Any failure is logged and yields null instead of an empty table, so callers must
                // check for null.
                dt_result = null;
            }
            return dt_result;
        }

        /// <summary>
        /// Enregistrer les Changements apportés à un table
        /// </summary>
        public static void Save(ReportBarcode_Table table, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.SaveTable(daDAPA, table);
        }
    }

    [DebuggerDisplay("GUID={this.GUID}, RBC_TYP={this.RBC_TYP}, RBC_KEY={this.RBC_KEY}, RBC_KEY1={this.RBC_KEY1}, RBC_TXT={this.RBC_TXT}, RBC_QTY={this.RBC_QTY}")]
    public class ReportBarcode_Row : Row
    {
        /// <summary>
        /// Every column is exposed as an untyped object read and written through the row indexer by
        /// column name.
        /// </summary>
        public object GUID
        {
            get { return this[Edition.ReportBarcodeTableDes.GuidColumnName]; }
            set { this[Edition.ReportBarcodeTableDes.GuidColumnName] = value; }
        }
        public object RBC_TYP
        {
            get { return this[Edition.ReportBarcodeTableDes.RbcTypColumnName]; }
            set { this[Edition.ReportBarcodeTableDes.RbcTypColumnName] = value; }
        }
        public object RBC_KEY
        {
            get { return this[Edition.ReportBarcodeTableDes.RbcKeyColumnName]; }
            set { this[Edition.ReportBarcodeTableDes.RbcKeyColumnName] = value; }
        }
        public object RBC_KEY1
        {
            get { return this[Edition.ReportBarcodeTableDes.RbcKey1ColumnName]; }
            set { this[Edition.ReportBarcodeTableDes.RbcKey1ColumnName] = value; }
        }
        public object RBC_TXT
        {
            get { return this[Edition.ReportBarcodeTableDes.RbcTxtColumnName]; }
            set { this[Edition.ReportBarcodeTableDes.RbcTxtColumnName] = value; }
        }
        public object RBC_QRC
        {
            get { return this[Edition.ReportBarcodeTableDes.RbcQrcColumnName]; }
            set { this[Edition.ReportBarcodeTableDes.RbcQrcColumnName] = value; }
        }
        /// <summary>
        /// Has no setter, so rows built by NewReportBarcodeRow never assign their own key.
        /// </summary>
        public object RBC_ID
        {
            get { return this[Edition.ReportBarcodeTableDes.RbcIdColumnName]; }
        }
        public object RBC_COD
        {
            get { return this[Edition.ReportBarcodeTableDes.RbcCodColumnName]; }
            set { this[Edition.ReportBarcodeTableDes.RbcCodColumnName] = value; }
        }
        public object RBC_QTY
        {
            get { return this[Edition.ReportBarcodeTableDes.RbcQtyColumnName]; }
            set { this[Edition.ReportBarcodeTableDes.RbcQtyColumnName] = value; }
        }
        public ReportBarcode_Row(DataRow dtRow)
            : base(dtRow)
        {
        }
        public ReportBarcode_Row(DataTable dt)
            : base(dt)
        {
        }
        /// <summary>
        /// Left empty, so new rows get no default values beyond what the caller sets.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
    }
}
