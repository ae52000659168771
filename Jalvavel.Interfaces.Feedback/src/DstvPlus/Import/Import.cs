using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Feedback.DstvPlus.File;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Feedback.DstvPlus.Import
{
  /// <summary>
  /// Klasse, wird von QuasaDex instanziiert und dann Methoden und Eigenschaften
  /// aus dem Interface genutzt
  /// </summary>
  [LinkObjectInfo(DestinationProgram.QuasaDex)]
  public class Import : IFeedbackDataImport
  {
    #region private Felder

    private BackgroundWorker _thread;
    private string[] _filePath;
    private bool _readOnly;
    private FeatureInfo _cplLic;
    private ImportOptions _importOptions;
    private Dictionary<int, DataTable> _barTables;
    private Feedbacks _feedbacks;
    private ILinkData _linkData;
    private Exception _lastException;
    #endregion private Felder

    #region ILinkImport-Member

    /// <summary>
    /// Standardmäßig true weil das DatenExport-DLL zusätzlich eine Thread benutzt
    /// </summary>
    public bool UseThread { get { return true; } set { } }
    /// <summary>
    /// HasOptionsParameters-Eigenschaft.
    /// true: ShowDialogOptions wird im DLL Manager dann auch aufgerufen über die Ladedialog (zB Option-Button sichtbar)
    /// </summary>
    public bool HasOptions => true;
    /// <summary>
    /// LinkData-Eigenschaft, bei Linktype.Import wird hier
    /// ein Link_Row übergeben mit Link-Daten (zB Pfad)
    /// </summary>
    public ILinkData LinkData
    {
      get => _linkData;
      set => _linkData = value;
    }

    private Link_Row _linkRow
    {
      get
      {
        if (LinkData is Link_Row linkRow)
          return linkRow;
        throw new ArgumentNullException("LinkData != null!");
      }
    }

    /// <summary>
    /// Im Falle des Exports Exceptions hier zur Übergabe bereitstellen.
    /// </summary>
    public Exception LastException
    {
      get => _lastException;
      private set => _lastException = value;
    }
    /// <summary>
    /// Name-Eigenschaft (wird im Logfile gebraucht und im Tabelleneditor)
    /// soll Exporttyp beschreiben (zB Inforaster)
    /// </summary>
    public string Name => "DSTVppImport";

    /// <summary>
    /// Nur für den Import, Export muss false sein
    /// true: soll ein einzelnes File verlangt werden (Dialog Load hat dann keinen Multiselect)
    /// false: kann das File auch eine Verzeichnisdatei sein
    /// </summary>
    public bool SingleFile => false;

    /// <summary>
    /// false: soll nur in diesem Verzeichnis nach Datein gesucht werden
    /// true: soll auch in allen Unterverzeichnissen nach Datein gesucht werden.
    /// diese Option kann im Dialog Load über eine Checkbox umgeschalten werden
    /// </summary>
    public bool LookInSubFolders => false;

    /// <summary>
    /// Completed-Event, muss von uns ausgelöst werden (zentral oder auch im Thread)
    /// </summary>
    public event EventHandler Completed;
    #endregion ILinkImport-Member

    #region contructor
    /// <summary>
    /// Interface Konstruktor
    /// </summary>
    public Import()
    {
      if (Manager.Initialized)
        _cplLic = Manager.CompleteFeatureInfoList[Features.DSTVppimport];
    }
    #endregion contructor



    /// <summary>
    /// Returns the part rows of bar nesting id whose PNB equals pnb. The table per id is loaded
    /// from the database once and cached in _barTables for the rest of the instance's lifetime, so
    /// later imports reuse it. A null table from the factory is cached too and yields null here.
    /// </summary>
    private DataRow[] GetMaterialInfo(int id, int pnb)
    {
      DataTable mt = null;
      if (_barTables == null)
        _barTables = new Dictionary<int, DataTable>();
      if (_barTables.ContainsKey(id))
        mt = _barTables[id];
      else
      {
        mt = NestBar_Factory.GetBarPartInfos(CurrentCompany.ID, id);
        _barTables.Add(id, mt);
      }
      return mt?.Select("PNB=" + pnb);
    }

    /// <summary>
    /// private Methode wird im Thread gerufen, daher kann eine hier auch länger dauern
    /// (Print-Prozeduren, Updateprocessen etc
    /// </summary>
    private void ImportFile()
    {
      //neue Procedur für das einlesen der dstv Dateien..
      Feedbacks.FeedbackRow fb;
      if (_filePath != null && _filePath.Length != 0)
      {
        Nesting_Table nesting = Nesting_Factory.GetByCpyId(CurrentCompany.ID, true);
        string shopFloorString = "";
        // -1 means no workstation brand. It stays -1 when no workstation is chosen or its brand
        // does not parse, so the Y2K skip below never applies.
        WorkstationBrand shopFloorBrand = (WorkstationBrand)(-1);
        // A workstation chosen in the options replaces the machine identification from the file as
        // the cnc value of every row.
        if (_importOptions.WsId != null)
        {
          Ws_Row ws = Ws_Factory.GetById(_importOptions.WsId.Value).FirstOrDefault();
          shopFloorString = ws?.WS_NAM.ToString();
          Ws_Row wrow = Ws_Factory.GetById(_importOptions.WsId.Value).FirstOrDefault();
          shopFloorBrand = wrow?.WS_BRAND.ToEnumType((WorkstationBrand)(-1)) ?? (WorkstationBrand)(-1);
        }
        for (int i = 0; i < _filePath.Length; i++)
        {
          string fnam = System.IO.Path.GetFileName(_filePath[i]);
          Log.WriteLog(LogEventType.DataImport, "Verarbeite Datei " + _filePath[i] + " ...", Name);
          try
          {
            DstvPlusFile dstvPlusFile = DstvPlusFile.Read(_filePath[i], _importOptions);
            if (dstvPlusFile != null)
            {
              // A new dataset per file. The default values give every new row the company and the
              // current time for creation and modification.
              _feedbacks = new Feedbacks();
              _feedbacks.Feedback.CPY_IDColumn.DefaultValue = CurrentCompany.ID;
              _feedbacks.Feedback.DATCColumn.DefaultValue = DateTime.Now;
              _feedbacks.Feedback.DATMColumn.DefaultValue = DateTime.Now;
              // The bar header row is created here but added only after its fields are filled.
              // Files without a feedback block add nothing and are not archived.
              Feedbacks.FeedbackRow row = _feedbacks.Feedback.NewFeedbackRow();
              if (dstvPlusFile.FbBlock == null)
              {
                Log.WriteLog(LogEventType.DataImport, "Keine FeedbackBlock vorhanden! " + _filePath[i] + " wird nicht importiert!", Name);
              }
              else
              {
                // Only on a ThreeDStation workstation with "Y2K" in the file name and an end
                // remnant under 0.1: the file is archived and skipped with no feedback rows. If
                // archiving fails, the whole remaining batch stops (break), not just this file.
                if (shopFloorBrand == WorkstationBrand.ThreeDStation && fnam.Contains("Y2K") && dstvPlusFile.FbBlock.RemanentLengthEnd < 0.1)
                {
                  Log.WriteLog(LogEventType.DataImport, "Projekt  " + _filePath[i] + " wird nicht Importiert, da remnant length = 0", Name);
                  try
                  {
                    ValvoNia.Base.Directory.ArchiveFile(_filePath[i]);
                    continue;
                  }
                  catch (Exception e)
                  {
                    Log.WriteLog(LogEventType.DataImport, "Datei " + _filePath[i] + System.Environment.NewLine + e.Message, Name);
                    break;
                  }
                }
                row.dat = dstvPlusFile.FbBlock.EndDate;
                row.tim = dstvPlusFile.FbBlock.EndTime;

                row.rmt7 = dstvPlusFile.FbBlock.UtilTimeTotal;
                row.typ = "Stab";
                row.rmt1 = dstvPlusFile.FbBlock.RunTimeTotal;
                // A real length below 0.1 is treated as not reported, and the nested bar length is
                // used instead.
                if (dstvPlusFile.FbBlock.RealLength < 0.1)
                {
                  row.len = dstvPlusFile.FbBlock.LengthNestedBar;
                }
                else
                {
                  row.len = dstvPlusFile.FbBlock.RealLength;
                }
                row.chu = dstvPlusFile.FbBlock.RemanentLengthEnd;
                row.cat = DstvPlusFile.GetProgarlaVelChar(dstvPlusFile.FbBlock.ProgarlaVel).ToString();
                row.mat = dstvPlusFile.FbBlock.SteelQuality;
                row.prf = dstvPlusFile.FbBlock.ProfileType;
                if (!string.IsNullOrEmpty(shopFloorString))
                {
                  row.cnc = shopFloorString;
                }
                else
                {
                  row.cnc = dstvPlusFile.FbBlock.MachineIdentification;
                }
                if (string.IsNullOrEmpty(dstvPlusFile.FbBlock.NestingName))
                {
                  row.nest = "???";
                }
                else
                {
                  row.nest = dstvPlusFile.FbBlock.NestingName + "-" + dstvPlusFile.FbBlock.RunNumberNesting;
                  // The nest field takes at most 12 characters. For example "ABCDEFGHIJ-15" (13
                  // characters) becomes "ABCDEFGHIJ-1", so different runs can end up with the same
                  // text.
                  if (row.nest.Length > 12)
                  {
                    row.nest = row.nest.Substring(0, 12);
                  }
                }
                row.datd = dstvPlusFile.FbBlock.StartDate;
                row.timd = dstvPlusFile.FbBlock.StartTime;
                row.FFR_COM_MM = 0;
                row.FFR_DWG_MM = 0;
                row.FFR_ASS_MM = 0;
                row.FFR_PCE_MM = 0;
                row.FFR_TRT_MM = 0;
                row.FFR_MEF_MM = 0;
                // Type 95 marks the bar header row. Part rows leave type_g at its default.
                row.type_g = 95;
                // Selects which information line becomes the traceability value. Any other option
                // value leaves cl unset.
                switch (_importOptions.Traceability)
                {
                  case ImportOptions.DSTVPlusOptionTraceability.Comment1:
                    row.cl = dstvPlusFile.FbBlock.InformationLine1;
                    break;
                  case ImportOptions.DSTVPlusOptionTraceability.Comment2:
                    row.cl = dstvPlusFile.FbBlock.InformationLine2;
                    break;
                  case ImportOptions.DSTVPlusOptionTraceability.Comment3:
                    row.cl = dstvPlusFile.FbBlock.InformationLine3;
                    break;
                  case ImportOptions.DSTVPlusOptionTraceability.Comment4:
                    row.cl = dstvPlusFile.FbBlock.InformationLine4;
                    break;
                }
                _feedbacks.Feedback.AddFeedbackRow(row);
                DataRow[] mi = null;
                // The nesting name is parsed as an integer (0 when not numeric) and must match
                // exactly one nesting row. Only then are stored bar part infos used. Otherwise the
                // PI blocks from the file supply the part rows.
                using (View<Nesting_Row> nestingView = nesting.GetView("NUMBER=" + dstvPlusFile.FbBlock.NestingName.ToInt32(0)))
                {
                  if (nestingView.Count == 1)  //nesting found
                    mi = GetMaterialInfo(dstvPlusFile.FbBlock.NestingName.ToInt32(0), dstvPlusFile.FbBlock.RunNumberNesting.ToInt32(0));
                } //using
                // Stored nesting data wins over the file's PI blocks. When it exists, each info
                // row is expanded into QTY identical feedback rows, e.g. QTY=3 gives three rows
                // with the same LEN and RMT. QTY of 0 or not numeric gives none.
                if (mi != null && mi.Length != 0)
                {
                  foreach (DataRow info in mi)
                  {
                    int count = info["QTY"].ToInt32(0);
                    for (int j = 0; j < count; j++)
                    {
                      fb = _feedbacks.Feedback.NewFeedbackRow();
                      fb.typ = "Stab";
                      fb.dat = dstvPlusFile.FbBlock.EndDate;
                      fb.tim = dstvPlusFile.FbBlock.EndTime;
                      fb.rmt1 = info["RMT"].ToDouble(0d);
                      fb.mat = dstvPlusFile.FbBlock.SteelQuality;
                      fb.len = info["LEN"].ToDouble(0d);
                      fb.prf = dstvPlusFile.FbBlock.ProfileType;
                      fb.cat = DstvPlusFile.GetProgarlaVelChar(dstvPlusFile.FbBlock.ProgarlaVel).ToString();
                      if (!string.IsNullOrEmpty(shopFloorString))
                      {
                        fb.cnc = shopFloorString;
                      }
                      else
                      {
                        fb.cnc = dstvPlusFile.FbBlock.MachineIdentification;
                      }
                      fb.nest = row.nest;
                      fb.com = info["COM"].ToStringValue(null);
                      fb.dwg = info["DWG"].ToStringValue(null);
                      fb.rp = info["RP"].ToStringValue(null);
                      fb.rs = info["RS"].ToStringValue(null);
                      fb.FFR_TRT_MM = 0;
                      fb.FFR_MEF_MM = 0;
                      // The fb.dwg.Length check runs only when info["DWG"] is neither null nor
                      // DBNull.
                      if (CompareFunctions.NullOrDbNull(info["DWG"]) || fb.dwg.Length == 0)
                      {
                        fb.FFR_DWG_MM = 0;
                      }
                      if (CompareFunctions.NullOrDbNull(info["RP"]) || fb.rp.Length == 0)
                      {
                        fb.FFR_ASS_MM = 0;
                      }
                      _feedbacks.Feedback.AddFeedbackRow(fb);
                    }
                  }
                }
                else if (dstvPlusFile.PiBlocks != null && dstvPlusFile.PiBlocks.Count > 0)
                {
                  foreach (PiBlock pib in dstvPlusFile.PiBlocks)
                  {
                    fb = _feedbacks.Feedback.NewFeedbackRow();
                    fb.rs = pib.Position;
                    fb.rp = pib.PartOrPhase;
                    fb.com = pib.Project;
                    fb.typ = "Stab";
                    fb.len = pib.Length;
                    fb.dat = dstvPlusFile.FbBlock.EndDate;
                    fb.tim = dstvPlusFile.FbBlock.EndTime;
                    fb.rmt1 = pib.RunTimePart;
                    fb.cat = DstvPlusFile.GetProgarlaVelChar(dstvPlusFile.FbBlock.ProgarlaVel).ToString();
                    fb.cnc = row.cnc;
                    fb.mat = dstvPlusFile.FbBlock.SteelQuality;
                    fb.prf = dstvPlusFile.FbBlock.ProfileType;
                    fb.dwg = pib.Drawing;
                    fb.nest = row.nest;
                    fb.FFR_TRT_MM = 0;
                    fb.FFR_MEF_MM = 0;
                    if ((CompareFunctions.NullOrDbNull(pib.Drawing) || fb.dwg.Length == 0))
                    {
                      fb.FFR_DWG_MM = 0;
                    }
                    if ((CompareFunctions.NullOrDbNull(pib.PartOrPhase) || fb.rp.Length == 0))
                    {
                      fb.FFR_ASS_MM = 0;
                    }
                    _feedbacks.Feedback.AddFeedbackRow(fb);
                  }
                }

                // Disposing the dataset through the using block and clearing the field lets the
                // next file start with a fresh dataset.
                if (_feedbacks != null)
                {
                  using (Feedbacks feedbacks = _feedbacks)
                  {
                    try
                    {
                      Log.WriteLog(LogEventType.DataImport, $"Datenbankkommunikation wird gestartet mit Anzahl der Datenzeilen = {_feedbacks.Feedback.Rows.Count}", Name);
                      string resultMessage = "";

                      // The save gets a 30 second timeout. A failed update is turned into an
                      // exception that is logged, and the file is then left unarchived so its
                      // rows are retried in a later run.
                      if (_feedbacks.UpdateDB(ref resultMessage, null, 30) != UpdateError.None)
                        throw new Exception(resultMessage);
                    }
                    catch (Exception e)
                    {
                      Log.WriteLog(e, $"Fehler bei Datenbankkommunikation mit Anzahl der Datenzeilen = {_feedbacks.Feedback.Rows.Count}", Name, false);
                      continue;
                    }
                  }
                  _feedbacks = null;
                }

                // Archiving moves the file out of the import set. A failure stops the loop
                // (break), leaving the current and all later files unprocessed for a later run.
                try
                {
                  ValvoNia.Base.Directory.ArchiveFile(_filePath[i]);
                }
                catch (Exception e)
                {
                  Log.WriteLog(LogEventType.DataImport, "Datei " + _filePath[i] + System.Environment.NewLine + e.Message, Name);
                  break;
                }
                Log.WriteLog(LogEventType.DataImport, "Datei " + _filePath[i] + " verarbeitet.", Name);
              }
            }
          }
          catch (DSTVFormatException ex)
          {
            Log.WriteLog(ex);
            continue;
          }
          catch (Exception ee)
          {
            Log.WriteLog(ee);
            continue;
          }
        }
      }
    }
    /// <summary>
    /// Thread-Procedur-DoWork-Event (private)
    /// rufft private ImportFile-Procedur
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ThreadDoWork_imp(object sender, DoWorkEventArgs e)
    {
      // The worker thread does not inherit the UI culture. Setting it keeps the number and date
      // handling in the import the same as in the application.
      Thread.CurrentThread.CurrentCulture = Variables.Culture;
      ImportFile();
    }
    /// <summary>
    /// Thread-Opration beendet. Wenn Event registriert
    /// löst das Completed-Event aus
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ThreadCompleted_imp(object sender, RunWorkerCompletedEventArgs e)
    {
      // The link row is passed as sender. If LinkData is not a Link_Row, _linkRow throws here on
      // the worker's completion.
      Completed?.Invoke(_linkRow, e);
    }
    /// <summary>
    /// wird vom DLL-Manager im Falle eines Imports vor dem Run-Aufruf aufgerufen
    /// soll den Dialog auch mit Filter ausgeben. Die Filter-Vorgaben können auch aus der DB stammen.
    /// Bei Export ist der Rückgabestring leer, da im DLL-Manager ein SaveFileDialog aufgerufen wird
    /// </summary>
    /// <returns></returns>
    public string GetFileFilter() => "DSTVplus-NC-Files (*.nc1)|*.nc1";

    /// <summary>
    /// Ausführungsprocedur.
    /// </summary>
    /// <param name="filePath">FullFilenames, bei Export nur der erste Eintrag...</param>
    /// <param name="parameters">Eigener Parameter wie ctProject, oder andere definierte Eigenschaften
    /// für Import wird hier auch das gesetzte LogFlag übergeben</param>
    /// <exception cref="ProtectException"></exception>
    public void Run(string[] filePath, ILinkImportParameters parameters)
    {
      // The license is checked again here, even though the DLL manager calls CheckLicense before
      // Run.
      if (!CheckLicense())
        throw new ProtectException();
      _filePath = filePath;
      // One worker is created and reused. Calling Run again while it is still busy makes
      // RunWorkerAsync throw InvalidOperationException.
      if (_thread == null)
      {
        _thread = new BackgroundWorker();
        _thread.DoWork += ThreadDoWork_imp;
        _thread.WorkerSupportsCancellation = false;
        _thread.WorkerReportsProgress = true;
        _thread.RunWorkerCompleted += ThreadCompleted_imp;
      }
      _thread.RunWorkerAsync();
    }

    /// <summary>
    /// ShowDialogOptions wird vom DLL-Manager zur eigenen Darstellung des Options-Dialoges
    /// aufgerufen  (nur dann falls HasOption =true)
    /// Hier wird dann der Options-Manager für die  Importoptionen instanziiert
    /// und ein Showdialog-Options dargestellt.
    /// </summary>
    /// <returns></returns>
    /// <exception cref="ProtectException"></exception>
    public DialogResult ShowDialogOptions()
    {
      if (!CheckLicense())
        throw new ProtectException();
      var res = DialogResult.None;
      using (FormImportOptionsManager o = new FormImportOptionsManager(_importOptions, _readOnly))
      {
        o.Load();
        res = o.ShowDialog();
      }
      return res;
    }
    /// <summary>
    /// SetExportOptions wird am Beginn des Exports bzw. nachdem eine Xml-Datei mit gespeicherten Optionen gelesen werden konte
    /// aufgerufen.
    /// </summary>
    /// <param name="options"></param>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public void SetOptions(LinkOptions options)
    {
      if (options != null)
      {
        // Only ImportOptions are accepted. A null value keeps the current options.
        if (!(options is ImportOptions o))
          throw new ArgumentOutOfRangeException();
        _importOptions = o;
      }
    }
    /// <summary>
    /// GetExportOptions braucht man zum selbstgesteuerten Speichern der Optionen in einer XmlDatei im DllLoader.
    /// </summary>
    /// <returns></returns>
    public LinkOptions GetOptions() => _importOptions;
    /// <summary>
    /// SerializeOptions wird ausgeführt, bevor die Exportoptions im DLL-Manager die dll verlässt.
    /// Sinnvoll für die Sicherung von letztgewählten Optionen in der Xml-Datei QuasaDex.CONFIG
    /// </summary>
    /// <returns></returns>
    public string SerializeOptions() => LinkDllLoader.Serialize(_importOptions);
    /// <summary>
    /// Deserialisierung der Exportoptions wird aufgerufen nachdem die Dll den DllManager aufruft.
    /// </summary>
    /// <param name="xml"></param>
    public void DeserializeOptions(string xml)
    {
      // Missing or unreadable XML falls back to default options, so _importOptions is not null
      // afterwards.
      _importOptions = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
      if (_importOptions == null)
        _importOptions = new ImportOptions();
    }
    /// <summary>
    /// wird vom DLL-Manager kurz vor dem Run-Aufruf aufgerufen. Soll Feature-Prüfung sein
    /// </summary>
    /// <returns></returns>
    public bool CheckLicense()
    {
      // _cplLic is set only when the Manager was initialized at construction. Otherwise this call
      // runs on null.
      return _cplLic.CheckFeedbackDataExportLicense();
    }

    public void SetReadOnly(bool value) => _readOnly = value;
  }
}
