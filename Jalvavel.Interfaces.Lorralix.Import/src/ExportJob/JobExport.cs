/*
 * Writes one text file per nesting of a fabrication job into the export folder, once a license
 * check passes. Run reads the job's nesting rows as a DataTable and fetches the structure names
 * and ids for all of them in one query. For each nesting id it walks every row, writes a [JOB]
 * header block whenever the project name changes, and writes a filter block for each row found in
 * the structure table. The thread culture is switched for the writing and restored in finally.
 * Errors are logged and handed to the threading manager instead of being thrown.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.PlateNesting;
using VelviLor;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;

#endregion

namespace Jalvavel.Interfaces.Lorralix.ExportJob
{
  public class JobExport : IFabricationJobExport
  {
    /// <summary>
    /// Set in the constructor only when Manager is initialized; while it is null, CheckLicense
    /// returns false and Run stops at the license check.
    /// </summary>
    private FeatureInfo softProtect;

    /// <summary>
    /// The export has no options, so the option methods below do nothing or return fixed values.
    /// </summary>
    public bool HasOptions
    {
      get
      {
        return false;
      }
    }

    public string Name
    {
      get
      {
        return string.Format( "Lorralix" );
      }
    }

    public JobExport()
    {
      if( Manager.Initialized )
      {
        this.softProtect = Manager.CompleteFeatureInfoList[ Features.CustomInterface ];
      }
    }

    public void Run( ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters )
    {
      // Saved so that the finally block can restore the caller's culture, whatever happens inside
      // the try block.
      CultureInfo originCulture = Thread.CurrentThread.CurrentCulture;

      try
      {
        #region Licensierung

        //
        // Licensspirit laden falls nicht vorhanden
        //
        if( !this.CheckLicense() )
        {
          // Caught by the catch block below, so a missing license is logged and reported rather
          // than passed to the caller.
          throw new ProtectException();
        }

        #endregion

        #region Globalization

        // These separators make numbers written through the thread culture come out as, for
        // example, 1234.5, with a dot and no grouping, whatever the locale is.
        CultureInfo culture = (CultureInfo)Variables.Culture;
        culture.NumberFormat.NumberDecimalSeparator = ".";
        culture.NumberFormat.NumberGroupSeparator = string.Empty;

        Thread.CurrentThread.CurrentCulture = (CultureInfo)culture.Clone();

        #endregion

        // The value stays -1 unless the parameters are FabricationJobExportParameters, so any
        // other parameter type ends at the check below.
        int fabJobId = -1;

        if( parameters is FabricationJobExportParameters )
        {
          fabJobId = ( (FabricationJobExportParameters)parameters ).MefId;
        }

        // Wenn es kein Fabjob übergeben wurde dann nichts machen
        if( fabJobId <= 0 )
        {
          Log.WriteLog( LogEventType.Warning, "No FabJob ID found", "", "" );
          return;
        }

        DataTable resultTableFabJobNestings = Fabjob_Factory.GetFabjobNestings( fabJobId, null );

        if( resultTableFabJobNestings == null || resultTableFabJobNestings.Rows.Count == 0 )
        {
          Log.WriteLog( LogEventType.Warning, "Keine Zuschnitte zum Fabjob", "", "" );
          return;
        }

        Profile_Factory.GetAll();

        // A value that cannot be converted becomes 0. Distinct gives one output file per nesting
        // id.
        List<int> nestIds = resultTableFabJobNestings.AsEnumerable().Select( fjNestRow => ValvoNia.Base.Extensions.ObjectExtensions.ToInt32( fjNestRow[ "NST_ID" ], 0 ) ).Distinct().ToList();

        // Every structure id in the job is fetched in one query; each row then filters this table
        // in memory.
        HashSet<int> projectStructureIds = resultTableFabJobNestings.AsEnumerable().Select( fjNestRow => ValvoNia.Base.Extensions.ObjectExtensions.ToInt32( fjNestRow[ "PST_ID" ], 0 ) ).ToHashSet();

        DataTable allStructureNameAndId = Project_Factory.GetAllStructureNameAndId( CurrentCompany.ID, projectStructureIds );

        foreach( int nestId in nestIds )
        {
          // The folder path is joined by plain concatenation, so it must end with a separator:
          // "out/" and 42 give "out/42.txt". StreamWriter overwrites any existing file.
          string path = exportFolderPath + nestId + ".txt";
          string lastProjectName = string.Empty;

          using( StreamWriter sw = new StreamWriter( path ) )
          {
            foreach( DataRow fjNestRow in resultTableFabJobNestings.Rows )
            {
              int positionInFile = fjNestRow[ "NST_QTY" ].ToInt32();
              // When FJ_NST_POSN has no value, the default passed to ToStringValue is used. For
              // nesting 42 and NST_QTY 3 it reads "JOB 42 POS 3".
              string projectName = fjNestRow[ "FJ_NST_POSN" ].ToStringValue( string.Format( "JOB {0} POS {1}", nestId, positionInFile ) );

              // Every nesting's file scans the whole table, so rows whose FJ_NST_KEY belongs to
              // another nesting are skipped here.
              if( nestId != ValvoNia.Base.Extensions.ObjectExtensions.ToInt32( fjNestRow[ "FJ_NST_KEY" ], 0 ) )
              {
                continue;
              }

              // Falls ein Projekt mehr Zuschnitt auf dem FJ hat diese zusammen fassen
              if( lastProjectName != projectName )
              {
                #region Variablen

                NestingType nestingType = fjNestRow[ "NST_TYP" ].ToEnumType<NestingType>();
                double profileLength;

                #endregion

                sw.Write( string.Format( "[JOB]\r\n" ) );
                sw.Write( string.Format( "[POSITION]\t\t{0}\r\n", nestId ) );
                sw.Write( string.Format( "[MENGE]\t\t\t{0}\r\n", positionInFile ) );
                sw.Write( string.Format( "[MENGE_PRO_ZUSCHNITT]\t{0}\r\n", fjNestRow[ "NST_TYP" ].ToInt32() - 1 ) );

                // Wraps the same row so its columns can be read as typed properties.
                Neststk_Row neststkRow = new Neststk_Row( fjNestRow );

                sw.Write( string.Format( "[QUALITAET]\t\t{0}\r\n", neststkRow.PRF_NAM.ToStringValue() ) );
                sw.Write( string.Format( "[MATERIALNUMMER]\t{0}\r\n", neststkRow.MAT_NAM.ToStringValue() ) );
                sw.Write( string.Format( "[ZUSATZ]\t\t\t{0}\r\n", "" ) );
                sw.Write( string.Format( "[LAENGE]\t\t{0}\r\n", neststkRow.NST_LEN.ToDouble() ) );
                sw.Write( string.Format( "[QUANTITY]\t\t{0}\r\n", fjNestRow[ "TOTAL_QTY" ].ToInt32() ) );

                if( nestingType != NestingType.Plate )
                {
                  // For a plate, the offcut is the nesting length minus SUG_LEN; for example 6000
                  // - 5200 gives 800.
                  profileLength = fjNestRow[ "FJ_PLOT_LEN" ].ToDouble();
                }
                else
                {
                  profileLength = neststkRow.NST_LEN.ToDouble() - fjNestRow[ "SUG_LEN" ].ToDouble();
                }

                // Formatted with the invariant culture directly rather than through the thread
                // culture.
                sw.Write( string.Format( CultureInfo.InvariantCulture, "[OFFCUTSIZE]\t\t{0}\r\n", profileLength ) );

                Profile_Category profileCategory = neststkRow.PRF_CAT.ToProfileCategory();
                // A missing density falls back to 7.85.
                double materialDensity = neststkRow.MAT_DENS.ToDouble( 7.85 );
                double weight = 0;

                // Beim IsPlate: bei der Production gehts bei uns überall um die ganze Platte im Panel somit muss diese auch schwerer sein
                if( profileCategory.IsPlate() || nestingType == NestingType.Plate )
                {
                  // The surface is length times width, for example 3000 × 1500 = 4500000. It is
                  // passed to the plate weight helper together with PRF_A.
                  double surface = neststkRow.NST_LEN.ToDouble() * neststkRow.NST_WDT.ToDouble();
                  weight = PlateNestingHelper.GetPlateWeight( materialDensity, neststkRow.PRF_A.ToDouble(), surface );
                }
                else
                {
                  weight = Profile_Factory.GetWeight( neststkRow.PRF_CAT.ToStringValue(), neststkRow.PRF_PDS.ToDouble(), neststkRow.NST_LEN.ToDouble(), neststkRow.NST_WDT.ToDouble(), materialDensity, true, new CCam() );
                }

                sw.Write( string.Format( "[GESAMTMASSE]\t\t{0}\r\n", weight ) );
                sw.Write( string.Format( "[WEITERE_ANGABE]\t\t{0}\r\n", fjNestRow[ "FAB_JOB_NES_ATT3" ].ToStringValue() ) );
                sw.Write( "[ENDE]\r\n" );

                // Later rows with the same project name skip the header. A name that returns after
                // a different one gets a new header.
                lastProjectName = projectName;
              }

              // The node name is inserted as a quoted string literal, with single quotes doubled,
              // into a DataTable filter expression.
              string condition = "PST_ID = " + fjNestRow[ "PST_ID" ].ToString() + " AND NODE_NAM = '" + fjNestRow[ "LableStrukturName" ].ToString().Replace( "'", "''" ) + "'";
              // The node name has its quotes doubled so that a name containing an apostrophe does
              // not break the filter expression.
              DataRow[] filterdRow = allStructureNameAndId.Select( condition );

              // Only the first matching structure row is written.
              if( filterdRow is
              {
                Length: not 0
              } )
              {
                sw.Write( string.Format( "[FILTER_KATEGORIE]\tARTIKELGRUPPEN\r\n" ) );
                sw.Write( "\r\n[FILTER_WERT]\t" + filterdRow[ 0 ][ "CUT_POS_NUM" ].ToStringValue() + "\r\n" );
                sw.Write( "\r\n[FILTER_ART]\t\t" + filterdRow[ 0 ][ "NODE_NAM" ].ToStringValue() + "\r\n" );
                sw.Write( string.Format( "[FILTER_LAENGE]\t\t{0}\r\n", filterdRow[ 0 ][ "NODE_LEN" ].ToDouble() ) );
                sw.Write( string.Format( "[MENGE_PRO_ZUSCHNITT]\t{0}\r\n", fjNestRow[ "SEQ_CNT" ].ToInt32() ) );
                sw.Write( "[ENDE]\r\n" );
              }
              else
              {
                // This aborts the whole export. The writer is disposed with what was already
                // written, later nestings get no file, and the catch below logs the error.
                throw new Exception( "ArgumentNullException structure Name" );
              }
            }
          }
        }
      }
      catch( Exception ex )
      {
        Log.WriteLog( ex );

        if( exportThreading != null )
        {
          exportThreading.AddLogMessage( ex );
        }
      }
      finally
      {
        if( originCulture != null )
        {
          // Restores the culture that was saved before any early return or exception.
          Thread.CurrentThread.CurrentCulture = originCulture;
        }

        if( exportThreading != null )
        {
          //
          // Wenn der Export Thread noch Nachrichten an den Fortschrittsbalken in der Oberfläche schickt,
          // SYNCHRON auf die Messages warten, da sonst eventuell der Export schon beendet ist,
          // und dann die Nachrichten immer noch da sind und im Fortschrittsbalken angezeigt werden !
          //
          exportThreading.ReportProgress( 100 );
          // Processes the pending window messages now, so the progress updates are handled before
          // Run returns.
          Application.DoEvents();
        }
      }
    }

    /// <summary>
    /// Returns false when no feature info was loaded; otherwise returns that feature's validity.
    /// </summary>
    public bool CheckLicense()
    {
      if( this.softProtect == null )
      {
        return false;
      }
      return this.softProtect.IsValid;
    }

    public void DeserializeOptions( string xml )
    {
    }

    public LinkOptions GetOptions()
    {
      return null;
    }

    public string SerializeOptions()
    {
      return null;
    }

    public void SetOptions( LinkOptions options )
    {
    }

    public DialogResult ShowDialogOptions()
    {
      return DialogResult.OK;
    }
  }
}
