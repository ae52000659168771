/*
 * Runs a background stock import that turns matching stock bars into rows of nestDorrevikTable.
 * BgwImportDoWork checks the license and validates the nesting detail rows, then collects the
 * distinct numeric item codes found in PCE_CMT1. It queries stock for those codes and the
 * configured site, and turns each stock row that fits a piece into a NestDorrevikImp record. The
 * records are then handed to NestkImpToNestDorrevik together with the table and nesting row. The
 * options object is supplied through SetOptions, DeserializeOptions or the options dialog, and its
 * connection settings are pushed into the static VelreviaHelper before the query. The bar list
 * exists only for one run and is cleared in the finally block.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestdet;
using Jalvavel.Forms;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Interfaces.Velrevia.Base;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Velrevia.StockImport
{
  /// Optimization import.
  public class Import : NestDorrevikImport, INestDorrevikImport
  {
    /// Has import options.
    public override bool HasOptions => true;
    /// Import name.
    public override string Name => "Velrevia_OptimizationImport";
    /// Is a single file.
    public override bool SingleFile => false;
    /// Look in subfolder.
    public override bool LookInSubFolders => false;
    /// Is debug mode.
    public bool IsDebugMode { get; private set; }

    #region Private fields
    /// <summary>
    /// Stays null when Manager is not initialized at construction, so CheckLicense then returns
    /// false and only debug mode passes protection.
    /// </summary>
    private FeatureInfo softProtect;
    /// <summary>
    /// Passed to the options form manager, so it only affects dialogs shown after SetReadOnly is
    /// called.
    /// </summary>
    private bool readOnly;
    private ImportOptions options;
    /// <summary>
    /// Created on the first matched stock row and set back to null in the finally block, so every
    /// run starts without bars; null or empty means nothing is processed.
    /// </summary>
    private List<NestDorrevikImp> bradavanNestDorrevikImp;
    private NestDorrevikImportParameters nestDorrevikImportParameters;
    #endregion

    #region Constructor
    /// Initializes a new instance of the <see cref="Import"/> class.
    public Import()
    {
      IsDebugMode = false;
      if (Manager.Initialized) softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
      options = new ImportOptions();
      Log.WriteLog(LogEventType.Information, Name + " : Constructor", "", "");
    }
    #endregion

    #region Private methods
    private bool CheckProtection()
    {
      // Debug mode bypasses the license check entirely.
      return IsDebugMode || CheckLicense();
    }
    #endregion

    #region Override public methods
    /// Gets the file filter.
    /// <returns>Null</returns>
    public override string GetFileFilter()
    {
      return null;
    }

    /// Processes the DoWork event.
    /// <param name="sender">The object sender.</param>
    /// <param name="e">The event args.</param>
    protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
    {
      try
      {
        nestDorrevikImportParameters = parameters as NestDorrevikImportParameters;
        bgwImport.LogEnabled = true;
        // These checks sit outside the inner try, so a protection failure or an empty detail table
        // propagates to the caller rather than being logged, after the finally block runs.
        if (!CheckProtection()) throw new ProtectException();
        Log.WriteLog(LogEventType.Information, $"Debug mode : {IsDebugMode}", "", "");

        if (nestDetTable == null || nestDetTable.Count <= 0) throw new Exception("No pieces to be imported");
        if (nestDorrevikImportParameters.NesTyp == NestingType.OF) throw new ArgumentOutOfRangeException("Verzin nesting type for import don't compatible.");
        if (bgwImport.CancellationPending)
        {
          e.Cancel = true;
          return;
        }

        try
        {
          // The helper is static and is disposed at the end of every run, so the connection has to
          // be assigned again here before each query.
          VelreviaHelper.ConnectionOptions = options.Connection;
          Log.WriteLog(LogEventType.Information, "ConnectionOptions = " + options.Connection?.ToString(), "", "");
          // In debug mode, answering No leaves the method at once, skipping the final progress
          // report; the finally block still runs.
          if ((IsDebugMode ? MessageBox.Show("Niting pace for Demo allowed ?", Application.ProductName,
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question) : DialogResult.Yes) == DialogResult.No) return;

          bgwImport.ReportProgress(-1);
          #region  Check pieces
          Log.WriteLog(LogEventType.Debug, $"Nesting.NES_BON = {nestingRow.NES_BON.ToInt32()}", "", "");
          Log.WriteLog(LogEventType.Debug, "Run thru the pieces to be imported ...", "", "");

          // A set removes duplicates, e.g. three pieces all coded 42 give a single code in the
          // stock query.
          HashSet<string> items = new HashSet<string>();
          foreach (var nd in nestDetTable)
          {
            // Only BaP nestings get this specific warning for an empty code; for other types an
            // empty code fails the parse below and is skipped with the other warning.
            if (nestingRow.NES_TYP.ToEnumType<NestingType>() == NestingType.BaP)
            {
              if (nd.PCE_CMT1.IsNullOrDbNull() || string.IsNullOrWhiteSpace(nd.PCE_CMT1.ToString()))
              {
                bgwImport.LogMessage(LogEventType.Warning, "Custum code at PCE_CMT1 for the piece : " + nd.GetDisplayName());
                continue;
              }
            }

            // int.TryParse accepts surrounding white space, so " 42 " passes and is stored trimmed
            // as "42"; non-numeric codes never reach the stock query.
            if (!int.TryParse(nd.PCE_CMT1.ToString(), out _))
            {
              bgwImport.LogMessage(LogEventType.Warning, "The beam of the piece : " + nd.GetDisplayName() + " is from the nesting : ");
              continue;
            }
            items.Add(nd.PCE_CMT1.ToTrim());

            if (bgwImport.CancellationPending)
            {
              e.Cancel = true;
              return;
            }
          }
          #endregion

          #region  Check stock
          // An empty code set raises an exception that the inner catch only logs.
          if (items.Count <= 0) throw new Exception(Traduction.TradWord("Nothing found for stock import"));
          var reader = VelreviaHelper.GetStockReaderWithAggregate(options.Site, items.ToArray());
          if (bgwImport.CancellationPending)
          {
            e.Cancel = true;
            return;
          }
          if (reader != null)
          {
            if (reader.HasRows)
            {
              Log.WriteLog(LogEventType.Information, "Searching from stock OK", "", "");
              while (reader.Read())
              {
                string itemCode = reader["ITE_COD"].ToTrim();
                // Rounding to two decimals happens before the comparison, e.g. 6000.456 becomes
                // 6000.46.
                double stockLength = Math.Round(reader["TBX_LEN"].ToDouble(), 2);
                int qty = reader["QTY"].ToInt32();
                Log.WriteLog(LogEventType.Information, $"Stock '{itemCode.SingleQuotes()}' with length {stockLength} found with qty {qty}", "", "");
                // Takes the first piece in table order with the same trimmed code and a length no
                // greater than the bar. For example, a 6000 bar coded 42 matches a 5800 piece but
                // not a 6100 one. Several stock rows can match the same piece, and a bar that
                // matches nothing is only logged.
                var nestDet = nestDetTable.FirstOrDefault(nd => nd.PCE_CMT1.ToTrim() == itemCode && stockLength >= nd.PCE_LEN.ToDouble());
                if (nestDet != null)
                {
                  var prfId = nestDet.PRF_ID.ToInt32();
                  var matId = nestDet.MAT_ID.ToInt32();
                  if (bradavanNestDorrevikImp is null) bradavanNestDorrevikImp = new List<NestDorrevikImp>();
                  // Length, location, quantity and code come from the stock row; profile and
                  // material come from the matched piece.
                  NestDorrevikImp nestDorrevikImp = new NestDorrevikImp
                  {
                    NST_TYP = 2,
                    NST_LEN = stockLength,
                    PRF_NAM = nestDet.PRF_NAM,
                    NST_CLEMISE_EN_BARRE = string.Empty,
                    PRF_ID = prfId,
                    NST_LOC = reader["DIM_LOC"].ToTrim(),
                    NST_QTY = qty,
                    MAT_NAM = nestDet.MAT_NAM,
                    NST_CMT1 = itemCode,
                    NST_UNI = 1,
                    MAT_ID = matId
                  };
                  Log.WriteLog(LogEventType.Debug, $"jdoe debug 20240406 {nestDorrevikImp}", "", "");
                  bradavanNestDorrevikImp.Add(nestDorrevikImp);
                }
                else Log.WriteLog(LogEventType.Error, $"Impossible to import barstock {itemCode.SingleQuotes()}", "", "");

                if (bgwImport.CancellationPending)
                {
                  e.Cancel = true;
                  return;
                }
              }
              // Closed once every row has been read; a row without a matching piece never stops
              // the loop.
              reader.Close();
              reader.Dispose();
            }
            else throw new Exception(Traduction.TradWord("No stock barstock returned in Velrevia stock"));
          }
          else throw new Exception(Traduction.TradWord("No stock barstock returned in Velrevia stock"));
          #endregion

          // A second debug-only confirmation controls whether the collected bars are processed at
          // all.
          if ((IsDebugMode ? MessageBox.Show("Stock import for Demo allowed ?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) : DialogResult.Yes) ==
              DialogResult.Yes)
          {
            if(bradavanNestDorrevikImp != null && bradavanNestDorrevikImp.Count > 0)
            {
              // GestStorage is true only when the import parameters carry a non-empty storage
              // table.
              NestkImpToNestDorrevik nestKImpToNestDorrevik = new NestkImpToNestDorrevik
              {
                BradavanNestDorrevikImp = bradavanNestDorrevikImp,
                NestDorrevikTable = nestDorrevikTable,
                NestingRow = nestingRow,
                GestStorage = nestDorrevikImportParameters.StorageTable != null && nestDorrevikImportParameters.StorageTable.Count > 0
              };

              Log.WriteLog(LogEventType.Debug, $"Process {bradavanNestDorrevikImp.Count} bars", "", "");
              nestKImpToNestDorrevik.Process();

              // In debug mode nestDorrevikTable is saved directly to the database here. Otherwise the
              // table is only filled and left for the caller to persist.
              if (IsDebugMode)
              {
                using (var db = new SP_Database())
                {
                  Log.WriteLog(LogEventType.Debug, "Save NestDorrevik data", "", "");
                  db.Add(nestDorrevikTable);
                  db.Save();
                }                
              }
            }
          }
        }
        catch (Exception exc)
        {
          // Errors after validation are logged and not rethrown, so the run still reports 100
          // percent progress.
          bgwImport.LogMessage(exc);
        }

        bgwImport.ReportProgress(100);        
      }
      finally
      {
        // Reset even after an exception or cancellation, so bars from a failed run never leak into
        // the next one.
        bradavanNestDorrevikImp = null;
        VelreviaHelper.Dispose();
      }
      Log.WriteLog(LogEventType.Debug, $"End of Import.BgwImportDoWork", "", "");
    }

    /// Shows the dialog options.
    /// <returns>Dialog result value.</returns>
    public override DialogResult ShowDialogOptions()
    {
      // Applies the same protection as the import, so the options dialog cannot be opened without
      // a valid license outside debug mode.
      if (!CheckProtection()) throw new ProtectException();
      DialogResult result = DialogResult.None;
      using FormImportOptionsManager manager = new(options, readOnly);
      if (IsDebugMode) manager.SetTitle(Name + " - " + manager.Form.Text);
      manager.Load();
      result = manager.ShowDialog();
      return result;
    }

    /// Sets the options.
    /// <param name="options">The options.</param>
    public override void SetOptions(LinkOptions options)
    {
      if (options != null)
      {
        // Null input leaves the current options unchanged; a non-null object of another options
        // type is rejected.
        if (options is not ImportOptions importOptions) throw new ArgumentOutOfRangeException();
        this.options = importOptions;
        // The default unit from Param overrides the unit stored in the incoming options whenever
        // UniteDefaut is set.
        if (Param.UniteDefaut) this.options.Unit = Param.Unite;
      }
    }

    /// Gets the options.
    /// <returns>LinkOptions.</returns>
    public override LinkOptions GetOptions()
    {
      return options;
    }

    /// Serializes the options.
    /// <returns>Serialize result.</returns>
    public override string SerializeOptions()
    {
      return LinkDllLoader.Serialize(options);
    }

    /// Deserializes the options with a XML string.
    /// <param name="xml">The XML string.</param>
    public override void DeserializeOptions(string xml)
    {
      // If the XML does not yield an ImportOptions, fresh default options are used, so the field
      // is not left null.
      options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
      if (options == null) options = new ImportOptions();
      if (Param.UniteDefaut) options.Unit = Param.Unite;
    }

    /// Checks the license.
    /// <returns>True if license is valid; otherwise False.</returns>
    public override bool CheckLicense()
    {
      // Valid only when the feature was found at construction and reports itself valid.
      return softProtect != null && softProtect.IsValid;
    }
    #endregion

    #region Public methods
    /// Sets the read only.
    /// <param name="value">If true read only.</param>
    public void SetReadOnly(bool value)
    {
      readOnly = value;
    }
    #endregion
  }
}
