using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Jalvavel.Processes.Plm.Cnc
{
    /// <summary>
    /// Export von Cnc-Daten anstoßen
    /// </summary>
    public class CncExporter
    {
        #region  properties
        /// <summary>
        /// True wenn die CNC-Daten mit einem Handling-System verarbeitet werden müssen
        /// </summary>
        public bool Handling { private set; get; } = false;

        //die 'Post-Processor-Dll' welche die CNC-Daten erzeugt 
        CncDllFilePostpro postProData;

        /// <summary>
        /// Set only when the work station is flagged for handling and for loading the handling
        /// postpro. It stays null otherwise.
        /// </summary>
        CncDllFilePostpro handlingData;

        //die Maschine an welche die CNC-Daten gesendet werden 
        CncDllFileTransmission transmissionData;

        /// <summary>
        /// Maschineneinstellungen werden von der Dll gespeichert --> wenn true muss die Maschineneinstellung erneut gespeichert werden
        /// </summary>
        public bool SaveAfterRun
        {
            get;
            private set;
        } = false;

        /// <summary>
        /// Anzeigewerte aus der Maschinenschnittstelle
        /// </summary>
        public Ws_Row WsRow { get { return wsRow; } }

        /// <summary>
        /// Formular-Oberfläche die dieses Objekt verwendet
        /// </summary>
        public int EmpId { get { return empId; } }

        #endregion
        #region private fields
        //Beinhaltet die Maschinenrelevanten Angaben
        Ws_Row wsRow = null;

        //Aufruf-Id des Formulars
        int empId = -1;

        WsParamGetter wsGetter;
        #endregion
        #region construktor

        /// <summary>
        /// einrichten des Exporters für nachfolgende Operationen
        /// </summary>
        /// <param name="wsRow">Maschineneinstellung auf die sich bezogen wird</param>
        /// <param name="empId">Formular-Id (-1 = nicht benötigt)</param>
        public CncExporter(Ws_Row wsRow, int empId)
        {
            // The constructor reads every setting from wsRow, so a null row is refused at once.
            if (wsRow == null)
                throw new ArgumentNullException("wsRow");

            this.wsRow = wsRow;
            this.empId = empId;
            wsGetter = new WsParamGetter();

            //Nachschauen ob diese Fertigung mit einem Handlingsystem in Verbindung steht
            try {
                // A failure while reading the handling flags is shown to the user and does not
                // stop construction. Handling then keeps whatever value it had reached.
                if (wsGetter.GetHandlingValue(this.wsRow.WS_ID.ToInt32()) == 1)
                {
                    this.Handling = true;
                    bool handlingLoadPostpro = wsGetter.GetHandlingLoadValue(this.wsRow.WS_ID.ToInt32()) == 1;
                    if (handlingLoadPostpro)
                        handlingData = CncDllFileHelper.GetDllFromName<CncDllFilePostpro>("Postpro_Handling");
                }

            }
            catch (Exception ex) {
                ElnoRa.MessageBox.Show(ex);
            }
            //Dll und Daten die Mashinenspezifisch notwendig sind einrichten 
            //laden der Dll
            postProData = CncDllFileHelper.GetDllFromName<CncDllFilePostpro>(this.wsRow.WS_DLL_POSTPRO.ToString());
            // GetDllFromName may return null. The single-part Export later calls postProData
            // without this check.
            if (postProData != null)
                //laden der Einstellungen für die Dll 
                postProData.ReadConfig(this.wsRow.WS_POSTPRO_OPT.ToString());

            transmissionData = CncDllFileHelper.GetDllFromName<CncDllFileTransmission>(this.wsRow.WS_DLL_TRANS.ToString());
            if (transmissionData != null)
                transmissionData.ReadConfig(this.wsRow.WS_TRANS_OPT.ToString());
        }
        #endregion
        #region public functions
        /// <summary>
        /// exportiert die übergebenen Daten
        /// </summary>
        /// <param name="processList">Liste mit den zu bearbeitenden Daten</param>
        /// <returns></returns>
        public Dictionary<SelectProcessing, string> Export(SelectProcessingList processList, object context, int wsId = 0)
        {
            if (processList == null)
                throw new ArgumentNullException("processList");
            // The result is keyed by SelectProcessing, whose equality comes from its Key.
            Dictionary<SelectProcessing, string> result = new Dictionary<SelectProcessing, string>();
            // Without handling, or without a handling postpro, the export goes ahead. Only a false
            // or failing handling table stops it.
            bool handling = true;
            if (this.Handling)
            {
                if (handlingData != null)
                {
                    try
                    {
                        // Any exception here is shown to the user and makes the whole export
                        // return null.
                        handling = handlingData.BuildHandlingTable(processList, empId, context);
                    }
                    catch (Exception ex)
                    {
                        ElnoRa.MessageBox.Show(ex);
                        handling = false;
                    }
                }
            }
            if (handling)
            {
                //Datensätze an die Maschine iteriert übergeben
                int total = processList.Count();
                // This starts equal to total and is never changed. Meanwhile total counts down
                // from the list size, for example 3, 2, 1, and is passed in the index position.
                int countnCurr = total;
                foreach (SelectProcessing process in processList)
                {
                    StockInfo stockInfo = null;
                    if (process.StockInfo != null)
                        stockInfo = process.StockInfo.StockInfos.FirstOrDefault();
                    //An Postpro 'Erzeugt CNC-Daten aus den Fertigungsdaten'
                    string data = null;
                    try
                    {
                        // wsId is passed in the context position, and the context argument is not
                        // forwarded.
                        data = Export(process, stockInfo, total, countnCurr, empId, wsId, Param.CodePage);
                    }
                    catch (Exception ex)
                    {
                        // A failure for one part is only logged. That part gets a null entry and
                        // the loop goes on with the next.
                        Log.WriteLog(ex);
                        data = null;
                    }
                    //CNC-Daten dem Datensatz hinzufügen
                    result.Add(process, data);
                    total--;
                }
                return result;
            }
            // Null here means the handling table was refused, not that there was nothing to
            // export.
            return null;
        }


        /// <summary>
        /// exportiert die übergebenen Daten
        /// </summary>
        /// <param name="process">zu bearbeitende Produktionsdaten</param>
        /// <param name="stockInfo">spezifische Produktionsdaten</param>
        /// <param name="index">augenblickliche Zeile die gerade exportiert wird</param>
        /// <param name="total">Anzahl der zu exportierenden Datensätze (Fangschalter)</param>
        /// <param name="empId">Id des Formulars</param>
        /// <param name="context">Kontext des Formulars</param>
        /// <returns>die erzeugten CNC-Daten oder null</returns>
        public string Export(SelectProcessing process, StockInfo stockInfo = null, int index = 0, int total = 0, int empId = -1, object context = null, Core.Base.Enums.CodePage codePage = Core.Base.Enums.CodePage.Ansi_1252)
        {
            #region check param
            if (process == null)
                throw new ArgumentNullException("process");
            // The stock info must belong to the same piece as the process.
            if (stockInfo != null && stockInfo.PcsId != process.PcsId)
                throw new ArgumentException("PieceId of stockInfo in differnt to 'pceId");
            #endregion
            #region create Temo-File for Cnc_Data
            //Neuen Speicherort schaffen wo die Datei hingeschrieben wird
            string directory = Path.GetTempPath();
            string fileName = "";
            // PDE_TYP 2 without handling gets a "CNC" file name. Everything else gets "Preview".
            // Only the temp file name changes.
            if (process.ViewFeedbackManRow.PDE_TYP.ToInt32() == 2 && !this.Handling)
                fileName = "CNC";
            else
                fileName = "Preview";

            // The GUID keeps parallel or repeated exports from sharing a temp file.
            string file = Path.Combine(directory, fileName + Guid.NewGuid().ToString() + ".txt");
            #endregion
            try
            {
                //Dll Export Methode anstoßen (forwarding file creation to postpro)
                postProData.BuildCncFile(process, stockInfo, file, index, total, process.ViewFeedbackManRow.PCS_QTY.ToInt32(), empId, this.Handling, context, codePage);

                //wenn die WS (Maschineneinstellungen) noch gespeichert werden müssen tue dies
                /* (if postpro requires global save do save ws defaults)*/
                if (postProData.SaveAfterRun)
                {
                    //Einstellungen der Maschine holen (get machine settings from postpro)
                    wsRow.WS_POSTPRO_OPT = ((ILinkObject)postProData.LinkObject).SerializeOptions();
                    //und speichern
                    this.SaveAfterRun = true;
                }
                //Ausgabe-Datei Anhand des Exportes erstellt?
                /*(is export file (with content) created?)*/
                if (File.Exists(file))
                {
                    // Dateiinhalt an die Übertragung übergeben
                    /*(hand over file content to transmission client)*/
                    if (transmissionData != null)
                        transmissionData.SendFile(file, process.PcsId, process.BarPcsId, index, total, codePage);

                    //in den String laden
                    Encoding enc = Encoding.Default;
                    // With CodePage.Default the text is read with the system default encoding.
                    if (codePage != Core.Base.Enums.CodePage.Default)
                        enc = Core.Base.Tools.Encoding.GetEncoding(codePage);

                    // The reader is closed before the finally block deletes the file.
                    StreamReader sr = new StreamReader(file, enc);
                    string data = sr.ReadToEnd();
                    sr.Close();
                    return data;
                }
                // Null when the postpro wrote no file. Transmission is then skipped as well.
                return null;
            }
            finally
            {
                // datei wieder löschen
                if (File.Exists(file))
                {
                    try
                    {
                        // A failed delete is only logged, so the temp file may stay behind.
                        File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }

                }
            }
        }

        #endregion

        #region private functions
        private void worker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
        }
        #endregion
    }
}
