/*
 * Imports stock bar records for nesting from Excel workbooks whose column A holds
 * semicolon-separated lines tagged "P.R.S. :". A background-worker handler walks every chosen
 * file, every sheet and every row, parses each tagged line into comment, profile reference,
 * material, length and quantity, and resolves the profile and material against lookup tables.
 * Matching records are gathered in a list that is handed to a conversion step after all files are
 * read. The remaining members manage the options object (dialog, XML serialization) and gate the
 * import and the dialog on a licence feature looked up in the constructor.
 */
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Storage;
using NormeLin.Plm.Neststk;
using Jalvavel.Forms;
using Jalvavel.Forms.Plm.Import.Objects;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using SmartXLS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Stock.Peldavia.Imp2.Excel.Import {
  /// <summary>
  /// Import plugin for nesting stock; the reading work runs in BgwImportDoWork while the options
  /// and licence members serve the host.
  /// </summary>
  [LinkObjectInfo(0)]
  public class Import : NestDorrevikImport, INestDorrevikImport {

    /// <summary>
    /// Licence feature, only assigned when the Manager was already initialized at construction;
    /// while null, CheckLicense returns false.
    /// </summary>
    private FeatureInfo softProtect;

    /// <summary>
    /// Passed to the options form so the options can be shown without being edited; set through
    /// SetReadOnly.
    /// </summary>
    private bool readOnly = false;

    protected ImportOptions options;

    /// <summary>
    /// Created lazily on the first accepted row and then only appended to, so it collects records
    /// from all files and sheets of a run.
    /// </summary>
    private List<NestDorrevikImp> bradavanNestDorrevikImp;

    #region static constructor
    #endregion static constructor

    #region constructor

    public Import() : base() {
      if (Manager.Initialized)
        softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
      options = new ImportOptions();
    }

    #endregion constructor

    #region destructor
    #endregion destructor

    #region private static méthodes
    #endregion private static méthodes

    #region private methodes
    #endregion private methodes

    #region public static methodes
    #endregion public static methodes

    #region dérivation ILinkImport

    #region properties

    public override bool HasOptions {
      get {
        return true;
      }
    }

    public override string Name {
      get {
        return "NESTING";
      }
    }

    public override bool SingleFile {
      get {
        return false;
      }
    }

    public override bool LookInSubFolders {
      get {
        return false;
      }
    }

    #endregion properties

    /// <summary>
    /// Throws ProtectException before touching any file when the licence is invalid. Cancellation
    /// is checked before each file, each sheet and each row, and on cancel the handler returns
    /// without calling the conversion step.
    /// </summary>
    protected override void BgwImportDoWork(object sender, DoWorkEventArgs e) {
      var parm = parameters as NestDorrevikImportParameters;
      bgwImport.LogEnabled = true;
      if (!CheckLicense())
        throw new ProtectException();
      for (int i = 0; i < filePath.Length; i++) {
        if (bgwImport.CancellationPending) {
          e.Cancel = true;
          return;
        }
        var FileName = System.IO.Path.GetFileName(filePath[i]);
        bgwImport.ReportProgress(0, FileName);

        // The workbook is disposed at the end of each file, so sheets are read one file at a time.
        using (WorkBook workBook = new WorkBook()) {

          // Only the extension picks the reader; any other extension aborts the whole import with
          // an exception.
          var extention = Path.GetExtension(filePath[i]).ToUpperInvariant();
          if (extention == ".XLS")
            workBook.read(filePath[i]);
          else if (extention == ".XLSX")
            workBook.readXLSX(filePath[i]);
          else
            throw new Exception("Peldavia Import : Unregognized format.");

          if (workBook.NumSheets > 0) {

            for (int sheetIndex = 0; sheetIndex < workBook.NumSheets; sheetIndex++) {
              if (bgwImport.CancellationPending) {
                e.Cancel = true;
                return;
              }

              workBook.Sheet = sheetIndex;
              // StartLineIndex defaults to -1 and is clamped to 0 here, so by default the first
              // row of every sheet is scanned, inclusive up to LastRow.
              for (int line = Math.Max(options.StartLineIndex, 0); line <= workBook.LastRow; line++) {
                if (bgwImport.CancellationPending) {
                  e.Cancel = true;
                  return;
                }
                var cell = workBook.getText(line, 0).Trim();// texte en colonne A
                  string material = null;
                  double length = -1;
                  double width = -1;
                  int qty = -1;
                  string cmt = null;
                  string article = null;
                // Lines without the tag are skipped silently; the tag test is case-sensitive.
                if (cell != null && cell.StartsWith("P.R.S. :"))
                {
                  // Fields by position are comment;profile;material;length;quantity, e.g. "P.R.S.
                  // : C1;HEA220;S235;6000;4" gives cmt "C1", article "HEA220", material "S235",
                  // length 6000, qty 4. Extra fields are ignored and missing ones keep their -1 or
                  // null defaults.
                  var TextCommandes = cell.Replace("P.R.S. :", string.Empty).Split(';');
                  int j = 0;
                  while (TextCommandes.Length > j)
                  {
                    switch (j)
                    {
                      case 0:
                        cmt = TextCommandes[j].Trim();
                        break;
                      case 1:
                        article = TextCommandes[j].Trim();
                        // The profile's numeric part gives the width: "HEA220" yields "220", and
                        // for a value such as "220*10" only the text before '*' is taken as the
                        // width.
                        var articleParts = ExtractProfileDims(article);
                        if(articleParts != null)
                        {
                            var wxl = articleParts.Split('*');
                            if(wxl.Length > 0)
                                width = wxl[0].ToDouble(0);
                            if(wxl.Length > 1)
                                wxl[1].ToDouble(0);
                        }
                        break;
                      case 2:
                        material = TextCommandes[j].Trim();
                        break;
                      case 3:
                        // When the text does not parse, TryParse sets length to 0 rather than
                        // leaving -1, so an unreadable length still passes the length >= 0 test
                        // below; parsing follows the current culture.
                        double.TryParse(TextCommandes[j].Trim(), out length);
                        break;
                      case 4:
                        // An unreadable quantity becomes 0 and the row is rejected by the qty > 0
                        // test.
                        int.TryParse(TextCommandes[j].Trim(), out qty);
                        break;
                    }
                    j++;
                  }

                  // A row is kept only with a positive quantity and a non-negative length; a row
                  // missing its length field keeps -1 and is dropped without a log entry.
                  if (qty > 0 && length >= 0)
                  {
                    object profileId = DBNull.Value;
                    object materialId = DBNull.Value;
                    // Both the profile reference and the material name must resolve to ids; a
                    // failure on either logs a message naming the missing object and drops the
                    // row.
                    if (GetTableIdValue(profileTable, "PRF_REF1", "PRF_ID", article, out profileId)) {
                      if (GetTableIdValue(materialTable, "MAT_NAM", "MAT_ID", material, out materialId)) {
                        NestDorrevikImp bradavanNestDorrevikImp0 = null;
                        if(bradavanNestDorrevikImp == null)
                          bradavanNestDorrevikImp = new List<NestDorrevikImp>();
                        bradavanNestDorrevikImp0 = new NestDorrevikImp()
                        {
                          NST_UNI = 0,
                          PRF_ID = (int)profileId,
                          MAT_ID = (int)materialId,
                          NST_CLEMISE_EN_BARRE = "",
                          NST_TYP = (int)StockType.Stock,
                          NST_QTY = qty,
                          NST_LEN = length,
                          NST_CMT1 = cmt,
                        };
                          // A width is set only when a positive one was parsed, so profiles
                          // without a readable number keep the record's default width.
                          if(width > 0)
                              bradavanNestDorrevikImp0.NST_WDT = width;
                        bradavanNestDorrevikImp.Add(bradavanNestDorrevikImp0);
                      }
                      else {
                        bgwImport.AddLogMessage(String.Format("Impossible de trouver l'objet '{0}' de nom '{1}' en l'absence de table associée lors des imports.", Traduction.TradWord("key.MAT"), material));
                      }
                    }
                    else {
                      bgwImport.AddLogMessage(String.Format("Impossible de trouver l'objet '{0}' de nom '{1}' en l'absence de table associée lors des imports.", Traduction.TradWord("key.PRF"), article));
                    }
                  }
                }
              }
            }
          }
        }
        bgwImport.ReportProgress(100, FileName);
      }
      // The conversion step runs once per import, and only when at least one row was accepted;
      // storage handling is switched on when the storage table has rows.
      if (bradavanNestDorrevikImp != null && bradavanNestDorrevikImp.Count > 0)
      {
        var nestkImpToNestDorrevik = new NestkImpToNestDorrevik()
        {
          BradavanNestDorrevikImp = bradavanNestDorrevikImp,
          NestDorrevikTable = parm.NestDorrevikTable,
          NestingRow = parm.NestingRow,
          GestStorage = parm.StorageTable.Count > 0
        };
        nestkImpToNestDorrevik.Process();
      }
    }

    public void SetReadOnly(bool value) {
      readOnly = value;
    }

    public override string GetFileFilter() {
      // excel
      return "*.xls|*.xls|" +
             "*.xlsx|*.xlsx|";
    }

    /// <summary>
    /// Same licence gate as the import; the form edits the current options object in place and its
    /// result is returned to the caller.
    /// </summary>
    public override DialogResult ShowDialogOptions() {
      if (!CheckLicense())
        throw new ProtectException();
      var retval = DialogResult.None;
      using (var formImportOptionsManager = new FormImportOptionsManager(options, readOnly)) {
        formImportOptionsManager.Load();
        retval = formImportOptionsManager.ShowDialog();
      }
      return retval;
    }

    /// <summary>
    /// A null argument keeps the current options, while an options object of another type throws.
    /// </summary>
    public override void SetOptions(LinkOptions options) {
      if (options != null) {
        var importOptions = options as ImportOptions;
        if (importOptions == null)
          throw new ArgumentOutOfRangeException();
        this.options = importOptions;
      }
    }

    public override LinkOptions GetOptions() {
      return options;
    }

    public override string SerializeOptions() {
      return LinkDllLoader.Serialize(options);
    }

    /// <summary>
    /// Falls back to default options when the XML does not yield an ImportOptions, so options is
    /// never left null.
    /// </summary>
    public override void DeserializeOptions(string xml) {
      options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
      if (options == null)
        options = new ImportOptions();
    }

    public override bool CheckLicense() {
      return (softProtect != null) && softProtect.IsValid;
    }

    #endregion dérivation ILinkImport

    // Ex : extrait "220" de "HEA220"
    private string ExtractProfileDims(string ProfileName) {
        // For names starting with an uppercase letter, the leading letters are skipped and the
        // rest is returned; otherwise trailing uppercase letters are cut off, e.g. "220*10HEA"
        // gives "220*10". The backward scan cannot pass index 0 because the first character is not
        // uppercase. Null or blank input returns null, and "HEA" returns an empty string.
        int gidx = 0;
        string qname = null;
        if (!string.IsNullOrWhiteSpace(ProfileName))
        {
            if (ProfileName[0] >= 'A' && ProfileName[0] <= 'Z')
            {
                gidx = 1;
                while (gidx < ProfileName.Length && ProfileName[gidx] >= 'A' && ProfileName[gidx] <= 'Z')
                    gidx++;
                qname = ProfileName.Substring(gidx);
            }
            else 
            {
                gidx = ProfileName.Length - 1;
                for (; ProfileName[gidx] >= 'A' && ProfileName[gidx] <= 'Z'; gidx--)
                { }
                qname = ProfileName.Substring(0, gidx + 1);
            }
        }
        return qname;
    }
  }

  #region Import Options

  /// <summary>
  /// Options for this import, serialized to XML by the plugin loader; only StartLineIndex adds a
  /// setting.
  /// </summary>
  [Serializable]
  public class ImportOptions : LinkImportFilesOptions {

    #region static constructor
    #endregion static constructor

    #region fields
    #endregion fields

    #region constructor

    public ImportOptions() : base() {
    }

    #endregion constructor

    #region destructor
    #endregion destructor

    #region public properties

    /// <summary>
    /// Imported workbooks are never offered for deletion after import.
    /// </summary>
    public override bool CanDeleteImportedFiles {
      get {
        return false;
      }
    }

    /// <summary>
    /// A negative value means "from the first row", since the import loop clamps it to 0.
    /// </summary>
    private int startLineIndex = -1;

    public int StartLineIndex {
      get { return startLineIndex; }
      set { startLineIndex = value; }
    }

    /// <summary>
    /// Same text as the literal tested and stripped in the import loop.
    /// </summary>
    public const string prsLineStartTag = "P.R.S. :";

    #endregion public properties
    #region dérivation

    #region methodes methodes
    #endregion methodes methodes

    #region interface methodes

    #endregion interface methodes

    #endregion dérivation

    #region static methodes

    #endregion static methodes
  }

  #endregion Import Options
}
