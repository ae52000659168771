/*
 * Decides which label-entry form to show for finished bars, plates or parts, then prints the
 * chosen labels and remnant labels as Crystal reports on the configured label printer. The
 * workstation row held by the shared context controls both steps: its part report id turns on part
 * labels and its remnant report id turns on remnant labels. AskBarLabels returns a LabelResultList
 * whose quantities come from the feedback rows, and PrintLabels takes such a list. While it
 * prints, PrintLabels attaches handlers to the static ReportTableLoader events so the report
 * engine can pull label details, barcodes and stock tracking labels, and detaches them when
 * printing ends. The private helpers build the report contexts, report filters and stock tracking
 * parameters for each print call.
 */
using Jalvavel.Processes.Plm;
using View_Feedback_Man = NormeLin.Plm.Feedback.View_Feedback_Man;
using Processing_Monitor_Man = NormeLin.Plm.Feedback.Processing_Monitor_Man;
using TradCombos = ValvoNia.Base.TradCombos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ElnoRa.Printing;
using NormeLin.Base.Filter;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using Jalvavel.Edition;
using Jalvavel.WorkshopAssistant.Forms;
using Jalvavel.Forms.Plm.Stock;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Plm.Report;

namespace Jalvavel.WorkshopAssistant.Labels
{
  public class LabelsManager
  {
    /// <summary>
    /// Shared workstation context; it is read on every property access, so the label settings
    /// follow the current WsRow and are not cached.
    /// </summary>
    private Modules.Context _context;

    #region events

    /// <summary>
    /// Raised once per printed part label copy when subscribed; the subscriber sets ReportContext
    /// on the args, and that context replaces the one GetPartReportContext would build.
    /// </summary>
    public event ReportContextRequiredEventHandler PartLabelReportContextRequired;

    /// <summary>
    /// Raised once per printed remnant label copy when subscribed; the context set by the
    /// subscriber overrides the locally built remnant context.
    /// </summary>
    public event ReportContextRequiredEventHandler RemainLabelReportContextRequired;

    #endregion


    #region properties

    /// <summary>
    /// True when the workstation row names a part label report (WS_REP_ID_PCE is neither null nor
    /// DBNull); PrintLabels loads that report only in this case.
    /// </summary>
    public bool PartLabelsmanagement
    {
      get { return !_context.WsRow.WS_REP_ID_PCE.IsNullOrDbNull(); }
    }

    /// <summary>
    /// True when the workstation row names a remnant label report (WS_REP_ID_CHU); this also gates
    /// the stock label handler in PrintLabels.
    /// </summary>
    public bool RemainLabelsmanagement
    {
      get { return !_context.WsRow.WS_REP_ID_CHU.IsNullOrDbNull(); }
    }

    public bool LabelsManagement
    {
      get { return PartLabelsmanagement || RemainLabelsmanagement; }
    }

    #endregion

    #region ctor

    /// <summary>
    ///   Initializes a new instance of the <see cref="LabelsManager" /> class.
    /// </summary>
    /// <param name="context"> The context. </param>
    public LabelsManager( Modules.Context context )
    {
      // Every property and print path dereferences _context, so a null context is rejected here
      // and not at first use.
      if ( context == null )
      {
        throw new ArgumentNullException( "context" );
      }
      _context = context;
    }

    #endregion

    #region methods

    /// <summary>
    ///   Asks bar label.
    /// </summary>
    /// <param name="viewFeedbackManRowList"> The row. </param>
    /// <param name="productionEntityType"> Type of the production entity. </param>
    /// <param name="isPlateWorkstation"> if set to <c> true</c> [is plate workstation]. </param>
    /// <returns> </returns>
    /// <exception cref="System.ArgumentOutOfRangeException">productionEntityType</exception>
    public LabelResultList AskBarLabels(
      List<View_Feedback_Man.View_Feedback_Man_Row> viewFeedbackManRowList,
      ProductionEntityType productionEntityType, bool isPlateWorkstation )
    {
      // Stays null if the form leaves no result list; the quantity update below is then skipped
      // and null is returned.
      LabelResultList returnLabelResultlist = null;
      if ( productionEntityType == ProductionEntityType.Bar )
      {
        // Bars default to printing bars with their parts; only a workstation with neither part nor
        // remnant reports drops to the bar-list-only mode.
        BarsLabelMode mode = BarsLabelMode.BarWithParts;
        if ( RemainLabelsmanagement == false )
        {
          if ( PartLabelsmanagement == false )
          {
            mode = BarsLabelMode.BarListOnly;
            // With no label report configured, the form is shown only when AllHasScrap reports
            // true for the rows; otherwise the method returns null without showing any form.
            if ( View_Feedback_Man.View_Feedback_Man_Factory.AllHasScrap(
              viewFeedbackManRowList ) == false )
            {
              return null;
            }
          }
        }

        // Plate workstations use the plate form, which also gets the mode as an int to build its
        // plate labels; other workstations use the bar form.
        if ( isPlateWorkstation == false )
        {
          using ( FormBarsLabelManager formBarsLabelManager = new FormBarsLabelManager( _context,
            ProcessingBarLabel.GetFromViewFeedbackManRowList( viewFeedbackManRowList ), mode ) )
          {
            // Each form is loaded, then shown modally, and its ResultList is read before the using
            // block disposes the form.
            formBarsLabelManager.Load();
            formBarsLabelManager.ShowModal( DevComponents.DotNetBar.Controls.eSlideSide.Right );
            returnLabelResultlist = formBarsLabelManager.ResultList;
          }
        }
        else
        {
          using ( FormPlatesLabelManager formPlatesLabelManager = new FormPlatesLabelManager( _context,
            ProcessingPlateLabel.GetFromViewFeedbackManRowList( viewFeedbackManRowList, ( int )mode ), mode ) )
          {
            formPlatesLabelManager.Load();
            formPlatesLabelManager.ShowModal( DevComponents.DotNetBar.Controls.eSlideSide.Right );
            returnLabelResultlist = formPlatesLabelManager.ResultList;
          }
        }
      }
      else if ( productionEntityType == ProductionEntityType.Part )
      {
        using ( FormPartsLabelManager formPartsLabelManager = new FormPartsLabelManager( _context,
          ProcessingPartLabel.GetFromViewFeedbackManRowList( viewFeedbackManRowList ) ) )
        {
          formPartsLabelManager.Load();
          formPartsLabelManager.ShowModal( DevComponents.DotNetBar.Controls.eSlideSide.Right );
          returnLabelResultlist = formPartsLabelManager.ResultList;
        }
      }
      else
      {
        // Only Bar and Part are handled; any other entity type throws before a form is shown.
        throw new ArgumentOutOfRangeException( "productionEntityType" );
      }

      if ( returnLabelResultlist != null )
      {
        // After the form closes, each result quantity is reset to INPUT_QTY of the first feedback
        // row with the same PCS_ID. Example: a result for PCS_ID 42 with a row whose INPUT_QTY is
        // 5 gets quantity 5; a result with no matching row keeps its quantity.
        foreach ( LabelResult labelResult in returnLabelResultlist )
        {
          int pcsId = labelResult.PcsId;
          var viewFeedbackManRow =
            viewFeedbackManRowList.FirstOrDefault( vfmr => vfmr.PCS_ID.ToInt32( 0 ) == pcsId );
          if ( viewFeedbackManRow != null )
          {
            labelResult.UpdateQuantity( viewFeedbackManRow.INPUT_QTY.ToInt32( 0 ) );
          }
        }
      }

      return returnLabelResultlist;
    }

    /// <summary>
    ///   Prints the labels.
    /// </summary>
    /// <param name="labelResults"> The label results. </param>
    public void PrintLabels( LabelResultList labelResults )
    {
      // The null check comes after this log line, so a null list still writes the start entry
      // before the exception.
      Log.WriteLog( LogEventType.Information, "Labels - Start print" );
      if ( labelResults == null )
      {
        throw new ArgumentNullException( "labelResults" );
      }
      // Stays null unless PLM stock and remnant labels are both active; removing a null delegate
      // in the finally block does nothing.
      GenerateReportStockLabelsEventHandler generateReportStockLabelsEventHandler = null;
      GenerateReportPartLabelEventHandler generateReportGenerateReportNestdetLabelDetailsEventHandler =
        ( e ) =>
        {
          using ( var generateReportNestdetLabelDetails = new GenerateReportNestdetLabelDetails( e.BarId, e.PcnId, e.Guid.ToString(), e.Data ) )
          {
            generateReportNestdetLabelDetails.Run();
          }
        };
      var generateReportBarcodeEventHandler = new GenerateReportBarcodeEventHandler( ( guid, keyFieldName, txt, objKey, extraParams ) =>
      {
        using ( GenerateReportBarcode generateReportBarcode = new GenerateReportBarcode() )
        {
          var generateReportBarcodeArgs = new GenerateReportBarcodeArgs();
          generateReportBarcodeArgs.ManageGuid = Param.GestionGuid;
          generateReportBarcodeArgs.SessionGuid = guid;
          generateReportBarcodeArgs.Key = txt;
          generateReportBarcodeArgs.ObjKey = objKey;
          generateReportBarcodeArgs.ExtraParams = extraParams;
          generateReportBarcodeArgs.KeyFieldName = keyFieldName;
          generateReportBarcodeArgs.LabelResults = labelResults;
          generateReportBarcode.Run(generateReportBarcodeArgs);
        }
      } );

      try
      {
        Log.WriteLog( LogEventType.Information, "Labels - Generate Report activate" );
        // A missing printer leaves printerSettings null, and null is then passed to every print
        // call.
        var printerwrapper = Printers.GetPrinter( Variables.LocalSettings.ProductionFeedbackOptions.LabelPrinter,
          true );

        PrinterSettings printerSettings = null;
        if ( printerwrapper != null )
        {
          printerSettings = printerwrapper.PrinterSettings;
        }

       
        ReportCRFull_Row barReportCrFullRow = null;
        // The part report row is loaded only when a part report id is configured; a null row later
        // turns off part label printing in both print paths.
        if ( PartLabelsmanagement )
        {
          Log.WriteLog(LogEventType.Information, "Get barsReport dans crfull");
          Log.WriteLog( LogEventType.Information, "ReportCRFull_Factory.GetById - Start" );
          barReportCrFullRow = ReportCRFull_Factory.GetById( _context.WsRow.WS_REP_ID_PCE.ToInt32( 0 ) ).GetFirst();
          Log.WriteLog( LogEventType.Information, "ReportCRFull_Factory.GetById - End" );
        }

        ReportCRFull_Row remainReportCrFullRow = null;
        if ( RemainLabelsmanagement )
        {
          // The remnant report is loaded only when at least one result is a BAR or PLATE label,
          // because only the bar path prints remnants.
          if ( labelResults.Any( labelResult =>
            labelResult.ProcessingTypeLabel() == "BAR" ||
            labelResult.ProcessingTypeLabel() == "PLATE" ) )
          {
            Log.WriteLog( LogEventType.Information, "Get remainReport dans crfull" );
            Log.WriteLog( LogEventType.Information, "ReportCRFull_Factory.GetById - Start" );
            remainReportCrFullRow = ReportCRFull_Factory.GetById( _context.WsRow.WS_REP_ID_CHU.ToInt32( 0 ) ).GetFirst();
            Log.WriteLog( LogEventType.Information, "ReportCRFull_Factory.GetById - End" );
          }
        }

        // ReportTableLoader events are static, so these subscriptions live beyond this instance;
        // the finally block removes them even when printing throws.
        ReportTableLoader.GenerateReportNestdetLabelDetails +=
          generateReportGenerateReportNestdetLabelDetailsEventHandler;
        ReportTableLoader.GenerateReportBarcode += generateReportBarcodeEventHandler;

        if ( StockInterfaceHelper.HasPlmStock() )
        {
          if ( RemainLabelsmanagement )
          {
            generateReportStockLabelsEventHandler = ( guid, argsObject ) =>
            {
              // Acts only on a GenerateTrackingLabelsArgsDto, the type SetStockInfos stores under
              // StockLabels, stamps it with the session guid and calls the stock backend only when
              // it holds at least one tracking label.
              if ( argsObject != null )
              {
                if ( argsObject is GenerateTrackingLabelsArgsDto args )
                {
                  args.Guid = guid;

                  if ( ( args.LabelsInfos != null ) && ( args.LabelsInfos.Count() > 0 ) )
                  {
                    var backendApiCallerStockMgr = new BackendApiCallerStockMgr( _context, ContributorRole.None );
                    backendApiCallerStockMgr.GenerateTrackingLabels( args );
                  }
                }
              }
            };
            ReportTableLoader.GenerateReportStockLabels += generateReportStockLabelsEventHandler;
          }
        }

        // An empty list subscribes and then unsubscribes the handlers without printing anything.
        if ( labelResults.Count > 0 )
        {
          // Bar and plate lists go to the per-label path, which also prints remnants; any other
          // list goes to the part path, which gets no remnant report.
          if ( labelResults.IsBarLabelList() || labelResults.IsPlateLabelList() )
          {
            Log.WriteLog( LogEventType.Information, "Lancement de PrintLabelAndRemnantFromBar" );
            PrintLabelAndRemnantFromBar( labelResults, printerSettings, barReportCrFullRow,
              remainReportCrFullRow );
          }
          else
          {
            Log.WriteLog( LogEventType.Information, "Lancement de PrintLabelFromPart" );
            PrintLabelFromPart( labelResults, printerSettings, barReportCrFullRow );
          }
        }
      }
      finally
      {
        ReportTableLoader.GenerateReportNestdetLabelDetails -= generateReportGenerateReportNestdetLabelDetailsEventHandler;
        ReportTableLoader.GenerateReportBarcode -= generateReportBarcodeEventHandler;
        ReportTableLoader.GenerateReportStockLabels -= generateReportStockLabelsEventHandler;
      }
    }

    #region privates
    private void PrintLabelFromPart( LabelResultList labelResults, PrinterSettings printerSettings,
      ReportCRFull_Row barReportCrFullRow )
    {
      Log.WriteLog( LogEventType.Information, "PrintLabelFromPart - Start print" );

      // Nothing is printed without a part report row; when there is one, all results are merged
      // into one entity list and printed in a single call.
      if ( barReportCrFullRow != null )
      {
        if ( labelResults != null && labelResults.Count > 0 )
        {
          LabelEntityList labelEntityList = labelResults.ToLabelEntityList();
          ReportContext reportContextPart = null;
          Log.WriteLog( LogEventType.Information, "Start set reportContextPart" );
          reportContextPart = GetPartReportContext( null );
          Log.WriteLog( LogEventType.Information, "Set reportContextPart Ok" );
          if ( reportContextPart != null )
          {
            // The report engine calls this to get its rows; it always returns the merged entity
            // list captured above.
            GetDataPartLabelEventHandler getDataPartLabelEventHandler =
            ( sender, e ) =>
            {
              e.Data = labelEntityList;
            };
            Log.WriteLog(LogEventType.Information, "Print of barReportCrFullRow");
            CrystalReportManager.PrintDocument( barReportCrFullRow, reportContextPart, null,
              printerSettings, getDataPartLabelEventHandler );
            Log.WriteLog(LogEventType.Information, "Print from crystalreport is ok");
          }
        }
      }
    }

    private void PrintLabelAndRemnantFromBar( LabelResultList labelResults, PrinterSettings printerSettings,
      ReportCRFull_Row barReportCrFullRow, ReportCRFull_Row remainReportCrFullRow )
    {
      Log.WriteLog( LogEventType.Information, "PrintLabelAndRemnantFromBar - Start print" );
      // Each result is printed Quantity times; each round prints one part label and then one
      // remnant label when each one's conditions hold. Example: Quantity 3 gives three part labels
      // and up to three remnant labels.
      if ( ( labelResults != null ) && ( labelResults.Count > 0 ) )
      {
        Log.WriteLog(LogEventType.Information, "Start number of labels");
        foreach ( LabelResult labelResult in labelResults )
        {
          Log.WriteLog(LogEventType.Information, "New iteration");
          Log.WriteLog(LogEventType.Information, $"Start label quantity[{labelResult.Quantity}]");
          int index = 0;
          while ( index < labelResult.Quantity )
          {
            #region labels

            if ( barReportCrFullRow != null )
            {
              Log.WriteLog(LogEventType.Information, $"index[{index}]");
              if ( ( labelResult.LabelEntityList != null ) && ( labelResult.LabelEntityList.Count > 0 ) )
              {
                ReportContext reportContextInfoPart = null;
                // A subscriber to PartLabelReportContextRequired replaces the locally built
                // context; if it leaves ReportContext null, this copy is skipped.
                if ( PartLabelReportContextRequired == null )
                {
                  reportContextInfoPart = GetPartReportContext( labelResult.ProcessingLabel );
                }
                else if ( PartLabelReportContextRequired != null )
                {
                  var reportContextRequiredEventArgs =
                    new ReportContextRequiredEventArgs( labelResult.ProcessingLabel );
                  PartLabelReportContextRequired.Invoke(reportContextRequiredEventArgs);
                  reportContextInfoPart = reportContextRequiredEventArgs.ReportContext;
                }
                if ( reportContextInfoPart != null )
                {

                  GetDataPartLabelEventHandler getDataPartLabelEventHandler = null;
                  if ( getDataPartLabelEventHandler == null )
                  {
                    // The handler captures the current labelResult; it sets BarId from the bar
                    // label, or from the plate label when there is no bar label, and returns that
                    // result's own entity list.
                    getDataPartLabelEventHandler = ( sender, e ) =>
                    {
                      if ( labelResult.ProcessingBarLabel != null )
                      {
                        e.BarId = labelResult.ProcessingBarLabel.BarId;
                      }
                      else if ( labelResult.ProcessingPlateLabel != null )
                      {
                        e.BarId = labelResult.ProcessingPlateLabel.BarId;
                      }
                      e.Data = labelResult.LabelEntityList;
                    };
                  }
                  Log.WriteLog(LogEventType.Information, "Print barReportCrFullRow");
                  // A failed print is only logged, so the remaining copies and the remnant label
                  // are still tried.
                  try
                  {
                    CrystalReportManager.PrintDocument( barReportCrFullRow, reportContextInfoPart, null,
                      printerSettings, getDataPartLabelEventHandler );
                  }
                  catch ( Exception e )
                  {
                    Log.WriteLog( e );
                  }

                  Log.WriteLog(LogEventType.Information, "Print barReportCrFullRow Ok" );
                }
              }
            }

            #endregion

            #region remnants
            
            // CNC mode never prints remnant labels, whatever the workstation report settings are.
            if ( !_context.CncMode )
            {
              if ( remainReportCrFullRow != null )
              {
                if ( labelResult.RemainLabel )
                {
                  PcsStockInfo pcsStockInfo = labelResult.StockInfo;
                  StockInfo stockInfo = pcsStockInfo?.StockInfos?.FirstOrDefault();
                  if ( ( labelResult.ProcessingBarLabel != null ) || ( labelResult.ProcessingPlateLabel != null ) &&
                       (
                         ( ( ProcessingPlateLabel )labelResult.ProcessingPlateLabel ).Row != null &&
                         ( ( ProcessingPlateLabel )labelResult.ProcessingPlateLabel ).Row.NESTING_BAR_CHU_PLO_QTY
                           .ToInt32( 0 ) > 0 ) )
                  {
                    // A remnant label is printed when there is no stock info or when the expected
                    // remnant is at least RibMaxLength. Example: 1200 against a maximum of 1000
                    // prints; 800 against 1000 does not.
                    if ( stockInfo == null ||
                         stockInfo.ExpectedRemnantLength >= stockInfo.RibMaxLength )
                    {
                      ReportContext reportContextInfoRemains = null;
                      if ( RemainLabelReportContextRequired == null )
                      {
                        // Without a part report row the mode passed on is BarListOnly, otherwise
                        // BarWithParts.
                        BarsLabelMode barsLabelMode = BarsLabelMode.BarWithParts;
                        if ( barReportCrFullRow == null )
                        {
                          barsLabelMode = BarsLabelMode.BarListOnly;
                        }
                        Log.WriteLog( LogEventType.Information, "Print GetRemainReportContext" );

                        // The context is built from the bar label when there is one, otherwise
                        // from the plate label; if neither exists the context stays null and
                        // nothing is printed.
                        if ( labelResult.ProcessingBarLabel != null )
                        {
                          reportContextInfoRemains =
                            GetRemainReportContext( labelResult.ProcessingBarLabel, barsLabelMode );
                        }
                        else if ( labelResult.ProcessingPlateLabel != null )
                        {
                          reportContextInfoRemains =
                            GetRemainReportContext( labelResult.ProcessingPlateLabel, barsLabelMode );
                        }

                        Log.WriteLog( LogEventType.Information, "Print GetRemainReportContext Ok" );
                      }
                      // When a subscriber is attached, its context replaces the locally built one,
                      // and it receives the bar label, or the plate label when there is no bar label.
                      if ( RemainLabelReportContextRequired != null )
                      {
                        var reportContextRequiredEventArgs =
                          new ReportContextRequiredEventArgs( labelResult.ProcessingBarLabel != null
                            ? ( ProcessingEntityLabel )labelResult.ProcessingBarLabel
                            : labelResult.ProcessingPlateLabel );
                        RemainLabelReportContextRequired.Invoke( reportContextRequiredEventArgs );
                        reportContextInfoRemains = reportContextRequiredEventArgs.ReportContext;
                      }

                      //Only if no errors on previous steps.
                      if ( reportContextInfoRemains != null )
                      {
                        Log.WriteLog( LogEventType.Information, "Print barReportCrFullRow" );
                        try
                        {
                          ReportFilter filter = null;
                          // The report is narrowed to one PCS_ID through a Processing_Monitor_Man
                          // id-list criterion; with no positive id the filter stays null and the
                          // report runs unfiltered.
                          int PCS_ID = 0;
                          if ( labelResult.ProcessingBarLabel != null )
                          {
                            PCS_ID = labelResult.ProcessingBarLabel.PcsId;
                          }
                          else if ( labelResult.ProcessingPlateLabel != null )
                          {
                            PCS_ID = labelResult.ProcessingPlateLabel.PcsId;
                          }

                          if ( PCS_ID > 0 )
                          {
                            filter = new ReportFilter( CurrentCompany.ID, TradCombos.ReportModule.Undefined,
                              FilterDataType.None );
                            ReportFilterIdListCriteria plmReportFilterIdListCriteria =
                              new ReportFilterIdListCriteria( FilterDataType.ProcessingMonitorMan,
                                FilterData.GetTable( FilterDataType.ProcessingMonitorMan ) );
                            plmReportFilterIdListCriteria.Check = true;
                            plmReportFilterIdListCriteria.Values.Add( PCS_ID );
                            filter.CriteriaList.Add( plmReportFilterIdListCriteria.Type,
                              plmReportFilterIdListCriteria );
                          }

                          // Remnant printing errors are logged and swallowed, so the loop
                          // continues with the next copy and the next result.
                          CrystalReportManager.PrintDocument( remainReportCrFullRow, reportContextInfoRemains, null,
                            printerSettings, null, null, filter );
                        }
                        catch ( Exception e )
                        {
                          Log.WriteLog( e );
                        }
                        Log.WriteLog( LogEventType.Information, "Print barReportCrFullRow Ok" );
                      }
                    }
                  }
                }
              }
            }
            
            #endregion remnants

            // The loop counter is incremented inside this log call; removing the line would make
            // the while loop run forever.
            Log.WriteLog( LogEventType.Information,"index++" + ( index++ ) );
          }

          Log.WriteLog(LogEventType.Information, "Print OK");
        }
      }
    }

    private ReportContext GetPartReportContext( ProcessingEntityLabel processingEntityLabel )
    {
      // Builds a part label context for the current user with one integer document parameter; the
      // label argument is not read.
      ReportContext result = new ReportContext();
      result.ReportModule = TradCombos.ReportModule.PartLabel;
      result.UserId = CurrentUser.ID;
      result.AddParam( Labo.Culture.labels.label_DocumentID,
        ReportParamType.Integer ).Value = localizeReport.labelReports_PCS_ID;
      return result;
    }

    private ReportContext GetRemainReportContext( ProcessingEntityLabel processingEntityLabel,
      BarsLabelMode barsLabelMode )
    {
      // These keys name the parameters the remnant report reads; changing them breaks the match
      // with the report.
      const string PARAM_INFO_HEADERS_KEY = "InfoHeaders";
      const string PARAM_INFOS_KEY = "InfosList";
      const string PARAM_BAR_ID_HEADER_KEY = "BarIdHeader";
      const string PARAM_BAR_ID_KEY = "BarId";

      ReportContext result = new ReportContext();
      result.ReportModule = TradCombos.ReportModule.RemainLabel;
      result.UserId = CurrentUser.ID;
      // One (PcsId, Quantity) pair is sent both as the info list and, through SetStockInfos, as
      // the stock label copy count.
      var labelInfos = new List<Tuple<int, int>>{ new Tuple<int, int>( processingEntityLabel.PcsId
        , processingEntityLabel.Quantity ) };

      SetStockInfos( labelInfos, result );
      result.AddParam( PARAM_INFOS_KEY, PARAM_INFO_HEADERS_KEY, ReportParamType.IntegerList ).Value =
        labelInfos;

      // The caller must pass a bar or a plate label; any other ProcessingEntityLabel fails the
      // cast in the else branch.
      if ( processingEntityLabel is ProcessingBarLabel processingBarLabel )
      {
        result.AddParam( PARAM_BAR_ID_KEY, PARAM_BAR_ID_HEADER_KEY, ReportParamType.IntegerList ).Value =
          processingBarLabel.BarId;
      }
      else
      {
        result.AddParam( PARAM_BAR_ID_KEY, PARAM_BAR_ID_HEADER_KEY, ReportParamType.IntegerList ).Value =
          ( ( ProcessingPlateLabel )processingEntityLabel ).BarId;
      }
      return result;
    }

    /// <summary>
    /// Collects (PcsId, entity count) pairs from BAR results, or from PLATE results for a plate
    /// list, that have entities and a positive PcsId; with no pair the method returns null.
    /// </summary>
    private ReportContext GetRemainReportContext( LabelResultList labelResults )
    {
      ReportContext reportContextInfoRemains = null;
      List<Tuple<int, int>> l = new List<Tuple<int, int>>();

      if ( labelResults.IsBarLabelList() )
      {
        l =
          labelResults.Where( res =>
          {
            if ( ( res.LabelEntityList != null ) && ( res.LabelEntityList.Count > 0 ) )
            {
              if ( res.ProcessingTypeLabel() == "BAR" )
              {
                return ( ( ProcessingEntityLabel )res.ProcessingBarLabel ).PcsId > 0;
              }
            }
            return false;
          } ).Select( res => Tuple.Create( ( ( ProcessingEntityLabel )res.ProcessingBarLabel ).PcsId,
            res.LabelEntityList.Count ) ).ToList();
      }
      else
      {
        l =
          labelResults.Where( res =>
          {
            if ( ( res.LabelEntityList != null ) && ( res.LabelEntityList.Count > 0 ) )
            {
              if ( res.ProcessingTypeLabel() == "PLATE" )
              {
                return res.ProcessingPlateLabel != null &&
                       ( ( ProcessingEntityLabel )res.ProcessingPlateLabel ).PcsId > 0;
              }
            }
            return false;
          } ).Select( res => Tuple.Create( ( ( ProcessingEntityLabel )res.ProcessingPlateLabel ).PcsId,
            res.LabelEntityList.Count ) ).ToList();
      }

      if ( ( l != null ) && ( l.Count > 0 ) )
      {
        const string PARAM_INFO_HEADERS_KEY = "InfoHeaders";
        const string PARAM_INFOS_KEY = "InfosList";
        reportContextInfoRemains = new ReportContext();
        // One pair gives a single integer header parameter; several give an integer array of all
        // PcsIds under the InfosList key.
        if ( l.Count == 1 )
        {
          reportContextInfoRemains.AddParam( PARAM_INFO_HEADERS_KEY,
            localizeReport.labelReports_PCS_ID,
            ReportParamType.Integer ).Value
            = l[ 0 ].Item1;
        }
        else
        {
          reportContextInfoRemains.AddParam( PARAM_INFO_HEADERS_KEY, PARAM_INFOS_KEY, ReportParamType.IntegerList ).Value =
            l.Select( tpl => tpl.Item1 ).ToArray();
        }

        reportContextInfoRemains.UserId = CurrentUser.ID;
        reportContextInfoRemains.ReportModule = TradCombos.ReportModule.RemainLabel;

        // The same pairs supply the stock tracking labels, each pair's entity count being its copy
        // count.
        SetStockInfos( l, reportContextInfoRemains );
      }

      return reportContextInfoRemains;
    }

    private void SetStockInfos( List<Tuple<int, int>> pcsIdList, ReportContext reportContextInfoRemains )
    {
      const string PARAM_STOCK_LABELS_KEY = "StockLabels";

      // Without PLM stock, or with an empty id list, no StockLabels parameter is added to the
      // context.
      if ( StockInterfaceHelper.HasPlmStock() )
      {
        if ( ( pcsIdList != null ) && ( pcsIdList.Count > 0 ) )
        {
          List<TrackingLabelsInfoDto> trackingLabelsInfoDtos = new List<TrackingLabelsInfoDto>();
          IGenerateTrackingLabelsArgsDto generateTrackingLabelsArgsDto = new GenerateTrackingLabelsArgsDto();
          // Loads the monitor rows for all the given PcsIds in one query.
          var dt = Processing_Monitor_Man.Processing_Monitor_Man_Factory.GetForRemantLabelsNewStock( pcsIdList.Select( tpl => tpl.Item1 ).ToList());

          if ( ( dt != null ) && ( dt.Rows.Count > 0 ) )
          {
            foreach ( DataRow dr in dt.Rows )
            {
              var row = new Processing_Monitor_Man.Processing_Monitor_Man_Row( dr );

              // Rows with a null or DBNull PMM_CST produce no tracking label.
              if ( !row.PMM_CST.IsNullOrDbNull() )
              {
                var pcsId = -1;
                int copies = 1;

                pcsId = row.PCS_ID.ToInt32( 0 );

                // The copy count is taken from the first pair with this PcsId and falls back to 1
                // when none is found or its count is zero or less. Example: pair (42, 3) gives 3
                // copies; pair (42, 0) gives 1.
                var pcsCopies = pcsIdList.Find( tpl => tpl.Item1 == pcsId );
                if ( ( pcsCopies != null ) && ( pcsCopies.Item2 > 0 ) )
                {
                  copies = pcsCopies.Item2;
                }

                var item = new TrackingLabelsInfoDto();
                item.TrackingId = row[ nameof( row.PMM_ID ) ].ToInt32( 0 );

                // Length uses PMM_LENGTH when present, else PMM_CHU, else 0; width defaults to 0.
                item.Length = row[ nameof( row.PMM_LENGTH ) ].ToDoubleNullable() ??
                              row.PMM_CHU.ToDouble( 0 );
                item.Width = row[ nameof( row.PMM_WIDTH ) ].ToDoubleNullable() ?? 0;
                item.Copies = copies;
                // The remnant location LOC_ID_RMT is used when set; otherwise LOC_ID, or 0.
                item.LocationId = row.LOC_ID_RMT.ToInt32Nullable() ?? row.LOC_ID.ToInt32( 0 );

                item.PlateOffcutId = row[ nameof( row.PMM_PLO_ID_CHU ) ].ToInt32Nullable() ?? 0;

                trackingLabelsInfoDtos.Add( item );
              }
            }
          }
          // The args object is added even when no row qualified; the stock handler in PrintLabels
          // then skips the backend call because the list is empty.
          generateTrackingLabelsArgsDto.LabelsInfos = trackingLabelsInfoDtos;
          generateTrackingLabelsArgsDto.BarcodeType = TrackingLabelBarcodeType.Barcode;
          reportContextInfoRemains.AddParam( PARAM_STOCK_LABELS_KEY, ReportParamType.Object ).Value =
            generateTrackingLabelsArgsDto;
        }
      }
    }

    #endregion

    #endregion
  }
}
